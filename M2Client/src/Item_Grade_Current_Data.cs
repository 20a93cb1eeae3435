/*
 * Wraps one Item_Grade_Current row as ten integer properties. Each getter reads its cell by a
 * fixed column index from 0 to 9, and Item_Grade_Current_Table's SelectBy methods use the same
 * indexes.
 */
using M2;

public class Item_Grade_Current_Data : M2TableRow<Item_Grade_Current_Table, Item_Grade_Current_Data> {
	public Item_Grade_Current_Data()
	{
	}

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public M2Int MAX_LEVEL { get { return GetIntValue( 1 ); } }
	public M2Int LEVEL_UP_COST { get { return GetIntValue( 2 ); } }
	public M2Int REQUIRE_EXP { get { return GetIntValue( 3 ); } }
	public M2Int FEED_EXP { get { return GetIntValue( 4 ); } }
	public M2Int SUB_STAT_UP_LV { get { return GetIntValue( 5 ); } }
	public M2Int COMPOSE_COST { get { return GetIntValue( 6 ); } }
	public M2Int STAT_UP_COST { get { return GetIntValue( 7 ); } }
	public M2Int STAT_UP_COST_POWERSTONE { get { return GetIntValue( 8 ); } }
	public M2Int LEVEL_UP_FEED_EXP_ADJ { get { return GetIntValue( 9 ); } }
}
