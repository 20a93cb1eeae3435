using M2;

/// <summary>
/// One row of the Item_Stat_Group table. Each getter reads a fixed column index that must match Item_Stat_Group_Table.
/// </summary>
public class Item_Stat_Group_Data : M2TableRow<Item_Stat_Group_Table, Item_Stat_Group_Data> {
	public Item_Stat_Group_Data()
	{
	}

	string[] mSTAT_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string[] STAT_ { get { return mSTAT_ ?? (mSTAT_ = GetStringArray( 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 )); } }
}
