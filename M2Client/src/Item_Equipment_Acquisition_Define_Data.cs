/*
 * Wraps one Item_Equipment_Acquisition_Define row as typed properties: an integer ID at column 0
 * followed by eleven string columns, 1 through 11. Each getter reads its cell by that fixed index.
 */
using M2;

public class Item_Equipment_Acquisition_Define_Data : M2TableRow<Item_Equipment_Acquisition_Define_Table, Item_Equipment_Acquisition_Define_Data> {
	public Item_Equipment_Acquisition_Define_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	/// <summary>
	/// CLASS is the second column that Item_Equipment_Acquisition_Define_Table prepares a lookup
	/// on, alongside ID.
	/// </summary>
	public string CLASS { get { return GetStringValue( 1 ); } }
	public string MAIN { get { return GetStringValue( 2 ); } }
	public string SUB { get { return GetStringValue( 3 ); } }
	public string ARMOR { get { return GetStringValue( 4 ); } }
	public string NECKLACE { get { return GetStringValue( 5 ); } }
	public string EARRING { get { return GetStringValue( 6 ); } }
	public string RING { get { return GetStringValue( 7 ); } }
	public string BELT { get { return GetStringValue( 8 ); } }
	public string HARVEST { get { return GetStringValue( 9 ); } }
	public string LOOK_ARMOR { get { return GetStringValue( 10 ); } }
	public string LOOK_WING { get { return GetStringValue( 11 ); } }
}
