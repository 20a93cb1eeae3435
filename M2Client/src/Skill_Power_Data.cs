using M2;

/// <summary>
/// One row of the Skill_Power table. Each getter reads a fixed column index that must match Skill_Power_Table.
/// </summary>
public class Skill_Power_Data : M2TableRow<Skill_Power_Table, Skill_Power_Data> {
	public Skill_Power_Data()
	{
	}

	M2Int[] mPOWER_LV;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] POWER_LV { get { return mPOWER_LV ?? (mPOWER_LV = GetIntArray( 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 )); } }
}
