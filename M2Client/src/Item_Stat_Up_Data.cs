using M2;

/// <summary>
/// One row of the Item_Stat_Up table. Each getter reads a fixed column index that must match Item_Stat_Up_Table.
/// </summary>
public class Item_Stat_Up_Data : M2TableRow<Item_Stat_Up_Table, Item_Stat_Up_Data> {
	public Item_Stat_Up_Data()
	{
	}

	M2Int[] mSTAT_G;
	M2Int[] mPOWER_G;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] STAT_G { get { return mSTAT_G ?? (mSTAT_G = GetIntArray( 2, 3, 4, 5, 6, 7 )); } }
	public M2Int[] POWER_G { get { return mPOWER_G ?? (mPOWER_G = GetIntArray( 8, 9, 10, 11, 12, 13 )); } }
}
