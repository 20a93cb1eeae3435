using M2;

/// <summary>
/// One row of the Item_Title table. Each getter reads a fixed column index that must match Item_Title_Table.
/// </summary>
public class Item_Title_Data : M2TableRow<Item_Title_Table, Item_Title_Data> {
	public Item_Title_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int INDEX { get { return GetIntValue( 2 ); } }
	public string STRING { get { return GetStringValue( 3 ); } }
	public string STRING_TARGET { get { return GetStringValue( 4 ); } }
	public string TITLE_STRING { get { return GetStringValue( 5 ); } }
	public string TITLE_IMAGE { get { return GetStringValue( 6 ); } }
	public string SHORTCUT { get { return GetStringValue( 7 ); } }
	public string REWARD_BUFF_01 { get { return GetStringValue( 8 ); } }
}
