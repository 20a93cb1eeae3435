/*
 * Wraps one Item_Equipment_Acquisition row as typed properties read by column index. VALUE, a
 * string at column 3, and VALUE_INT, an integer at column 4, are separate cells.
 */
using M2;

public class Item_Equipment_Acquisition_Data : M2TableRow<Item_Equipment_Acquisition_Table, Item_Equipment_Acquisition_Data> {
	public Item_Equipment_Acquisition_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string EQUIP_TYPE { get { return GetStringValue( 1 ); } }
	public string ITEM_DROP_SHORTCUT { get { return GetStringValue( 2 ); } }
	public string VALUE { get { return GetStringValue( 3 ); } }
	public M2Int VALUE_INT { get { return GetIntValue( 4 ); } }
}
