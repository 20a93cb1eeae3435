using M2;

/// <summary>
/// One row of the Item_Stat_Up_Count table. Each getter reads a fixed column index that must match Item_Stat_Up_Count_Table.
/// </summary>
public class Item_Stat_Up_Count_Data : M2TableRow<Item_Stat_Up_Count_Table, Item_Stat_Up_Count_Data> {
	public Item_Stat_Up_Count_Data()
	{
	}

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public M2Int MAX_COUNT_MAGIC { get { return GetIntValue( 1 ); } }
	public M2Int MAX_COUNT_RARE { get { return GetIntValue( 2 ); } }
	public M2Int MAX_COUNT_UNIQUE { get { return GetIntValue( 3 ); } }
	public M2Int MAX_COUNT_LEGEND { get { return GetIntValue( 4 ); } }
}
