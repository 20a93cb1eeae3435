/*
 * Wraps one Item_Grade_Base row as three integer properties, read by column indexes 0, 1 and 2.
 */
using M2;

public class Item_Grade_Base_Data : M2TableRow<Item_Grade_Base_Table, Item_Grade_Base_Data> {
	public Item_Grade_Base_Data()
	{
	}

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public M2Int MAX_BREAK_LIMIT_COUNT { get { return GetIntValue( 1 ); } }
	public M2Int BREAK_LIMIT_COST { get { return GetIntValue( 2 ); } }
}
