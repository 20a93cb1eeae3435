using M2;

/// <summary>
/// One row of the Item_Rarity_Change table. Each getter reads a fixed column index that must match Item_Rarity_Change_Table.
/// </summary>
public class Item_Rarity_Change_Data : M2TableRow<Item_Rarity_Change_Table, Item_Rarity_Change_Data> {
	public Item_Rarity_Change_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string FIXED_RARITY { get { return GetStringValue( 2 ); } }
}
