/*
 * Wraps one Item_Combine row as typed properties. Each getter reads its cell by a fixed column
 * index from 0 to 13, returning integer columns as M2Int and text columns as string.
 */
using M2;

public class Item_Combine_Data : M2TableRow<Item_Combine_Table, Item_Combine_Data> {
	public Item_Combine_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string REQUIRE_TYPE { get { return GetStringValue( 1 ); } }
	public string REQUIRE_ITEM { get { return GetStringValue( 2 ); } }
	public M2Int REQUIRE_ITEM_GRADE { get { return GetIntValue( 3 ); } }
	public M2Int REQUIRE_ITEM_NUM { get { return GetIntValue( 4 ); } }
	public M2Int COST_RUBIT { get { return GetIntValue( 5 ); } }
	public string UI_CATEGORY { get { return GetStringValue( 6 ); } }
	public string REWARD_CATEGORY { get { return GetStringValue( 7 ); } }
	public string REWARD { get { return GetStringValue( 8 ); } }
	public M2Int REWARD_GRADE { get { return GetIntValue( 9 ); } }
	public M2Int REWARD_VALUE { get { return GetIntValue( 10 ); } }
	public string REWARD_ICON { get { return GetStringValue( 11 ); } }
	public string REWARD_STRING { get { return GetStringValue( 12 ); } }
	/// <summary>
	/// INDEX is the last column, 13, and is distinct from ID at column 0, which is the only column
	/// Item_Combine_Table prepares a lookup on.
	/// </summary>
	public M2Int INDEX { get { return GetIntValue( 13 ); } }
}
