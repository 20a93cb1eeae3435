using M2;

/// <summary>
/// One row of the Item_Grade_Up table. Each getter reads a fixed column index that must match Item_Grade_Up_Table.
/// </summary>
public class Item_Grade_Up_Data : M2TableRow<Item_Grade_Up_Table, Item_Grade_Up_Data> {
	public Item_Grade_Up_Data()
	{
	}

	string[] mGRADE_UP_STONE_G;
	M2Int[] mGRADE_UP_STONE_COUNT_G;
	M2Int[] mGRADE_UP_COST_G;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string EQUIP_TYPE { get { return GetStringValue( 1 ); } }
	public string[] GRADE_UP_STONE_G { get { return mGRADE_UP_STONE_G ?? (mGRADE_UP_STONE_G = GetStringArray( 2, 3, 4, 5, 6, 7 )); } }
	public M2Int[] GRADE_UP_STONE_COUNT_G { get { return mGRADE_UP_STONE_COUNT_G ?? (mGRADE_UP_STONE_COUNT_G = GetIntArray( 8, 9, 10, 11, 12, 13 )); } }
	public M2Int[] GRADE_UP_COST_G { get { return mGRADE_UP_COST_G ?? (mGRADE_UP_COST_G = GetIntArray( 14, 15, 16, 17, 18, 19 )); } }
}
