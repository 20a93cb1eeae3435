using M2;

/// <summary>
/// One row of the Skill_Level_Up_Type table. Each getter reads a fixed column index that must match Skill_Level_Up_Type_Table.
/// </summary>
public class Skill_Level_Up_Type_Data : M2TableRow<Skill_Level_Up_Type_Table, Skill_Level_Up_Type_Data> {
	public Skill_Level_Up_Type_Data()
	{
	}

	string[] mLV_EFFECT;
	M2Int[] mLV_VALUE;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int MAX_LEVEL { get { return GetIntValue( 2 ); } }
	public string[] LV_EFFECT { get { return mLV_EFFECT ?? (mLV_EFFECT = GetStringArray( 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 )); } }
	public M2Int[] LV_VALUE { get { return mLV_VALUE ?? (mLV_VALUE = GetIntArray( 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 )); } }
}
