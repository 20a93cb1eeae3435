using M2;

/// <summary>
/// One row of the Skill_Level_Up_Cost table. Each getter reads a fixed column index that must match Skill_Level_Up_Cost_Table.
/// </summary>
public class Skill_Level_Up_Cost_Data : M2TableRow<Skill_Level_Up_Cost_Table, Skill_Level_Up_Cost_Data> {
	public Skill_Level_Up_Cost_Data()
	{
	}

	M2Int[] mCOST_LV;
	M2Int[] mRUBIT_LV;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string COST_ITEM { get { return GetStringValue( 2 ); } }
	public M2Int[] COST_LV { get { return mCOST_LV ?? (mCOST_LV = GetIntArray( 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 )); } }
	public M2Int[] RUBIT_LV { get { return mRUBIT_LV ?? (mRUBIT_LV = GetIntArray( 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 )); } }
}
