using M2;

/// <summary>
/// One row of the Skill_Switch table. Each getter reads a fixed column index that must match Skill_Switch_Table.
/// </summary>
public class Skill_Switch_Data : M2TableRow<Skill_Switch_Table, Skill_Switch_Data> {
	public Skill_Switch_Data()
	{
	}

	M2Int[] mREQUIRE_LEVEL;
	string[] mSKILL;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] REQUIRE_LEVEL { get { return mREQUIRE_LEVEL ?? (mREQUIRE_LEVEL = GetIntArray( 2, 3, 4 )); } }
	public string[] SKILL { get { return mSKILL ?? (mSKILL = GetStringArray( 5, 6, 7 )); } }
}
