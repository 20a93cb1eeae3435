/*
 * Wraps one Item_Break_Limit row as typed properties: each getter reads its cell by a fixed column
 * index, with integers at 0, 2 and 3 and a string at 1.
 */
using M2;

public class Item_Break_Limit_Data : M2TableRow<Item_Break_Limit_Table, Item_Break_Limit_Data> {
	public Item_Break_Limit_Data()
	{
	}

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public string GRADE_TYPE { get { return GetStringValue( 1 ); } }
	public M2Int MAX_BREAK_LIMIT_COUNT { get { return GetIntValue( 2 ); } }
	public M2Int BREAK_LIMIT_COST { get { return GetIntValue( 3 ); } }
}
