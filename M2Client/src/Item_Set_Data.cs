using M2;

/// <summary>
/// One row of the Item_Set table. Each getter reads a fixed column index that must match Item_Set_Table.
/// </summary>
public class Item_Set_Data : M2TableRow<Item_Set_Table, Item_Set_Data> {
	public Item_Set_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string STRING { get { return GetStringValue( 2 ); } }
	public string ICON { get { return GetStringValue( 3 ); } }
	public M2Int REQUIRE_PARTS { get { return GetIntValue( 4 ); } }
	public string SKILL { get { return GetStringValue( 5 ); } }
	public M2Int SELL_RATE { get { return GetIntValue( 6 ); } }
	public M2Int POWER_ADJ { get { return GetIntValue( 7 ); } }
}
