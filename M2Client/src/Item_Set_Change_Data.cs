using M2;

/// <summary>
/// One row of the Item_Set_Change table. Each getter reads a fixed column index that must match Item_Set_Change_Table.
/// </summary>
public class Item_Set_Change_Data : M2TableRow<Item_Set_Change_Table, Item_Set_Change_Data> {
	public Item_Set_Change_Data()
	{
	}

	string[] mSET_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string RANDOM { get { return GetStringValue( 2 ); } }
	public string[] SET_ { get { return mSET_ ?? (mSET_ = GetStringArray( 3, 4, 5, 6, 7 )); } }
}
