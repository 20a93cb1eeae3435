using M2;

/// <summary>
/// One row of the Skill_Group table. Each getter reads a fixed column index that must match Skill_Group_Table.
/// </summary>
public class Skill_Group_Data : M2TableRow<Skill_Group_Table, Skill_Group_Data> {
	public Skill_Group_Data()
	{
	}

	string[] mSKILL;
	string[] mSKILL_TYPE;
	M2Int[] mREQUIRE_LEVEL;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string[] SKILL { get { return mSKILL ?? (mSKILL = GetStringArray( 2, 3, 4, 5, 6, 7, 8, 9 )); } }
	public string[] SKILL_TYPE { get { return mSKILL_TYPE ?? (mSKILL_TYPE = GetStringArray( 10, 11, 12, 13, 14, 15, 16, 17 )); } }
	public M2Int[] REQUIRE_LEVEL { get { return mREQUIRE_LEVEL ?? (mREQUIRE_LEVEL = GetIntArray( 18, 19, 20, 21, 22, 23, 24, 25 )); } }
}
