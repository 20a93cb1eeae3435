/*
 * Exposes one row of the Item table as named read-only properties. Each property reads a fixed
 * zero-based column through the inherited GetIntValue or GetStringValue. Item_Table hands these
 * rows out from GetDataByID, GetDataByNAME and its Select methods, and those methods filter by the
 * same column indices.
 */
using M2;

/// <summary>
/// One row of the Item table. Each getter reads a fixed column index, and these indices must match
/// the ones in Item_Table.
/// </summary>
public class Item_Data : M2TableRow<Item_Table, Item_Data> {
	/// <summary>
	/// The constructor sets nothing, and every value comes from the inherited getters each time a
	/// property is read.
	/// </summary>
	public Item_Data()
	{
	}

	/// <summary>
	/// Numeric columns come back as M2Int, and text columns as plain strings.
	/// </summary>
	public M2Int ID { get { return GetIntValue( 0 ); } }
	/// <summary>
	/// NAME in column 1 is the text key that Item_Table prepares a lookup for and GetDataByNAME
	/// searches. STRING in column 2 is a separate column.
	/// </summary>
	public string NAME { get { return GetStringValue( 1 ); } }
	public string STRING { get { return GetStringValue( 2 ); } }
	public string STRING_DESC { get { return GetStringValue( 3 ); } }
	public string ICON { get { return GetStringValue( 4 ); } }
	public string MESH { get { return GetStringValue( 5 ); } }
	public string MESH_COLOR { get { return GetStringValue( 6 ); } }
	public string MESH_COLOR2 { get { return GetStringValue( 7 ); } }
	public string CARRYABLE { get { return GetStringValue( 8 ); } }
	/// <summary>
	/// MAX_STACK is a numeric column between text columns 8 and 10. Changing a column's kind means
	/// switching both this getter and the GetIntColumn or GetStringColumn call in the matching
	/// Item_Table Select method.
	/// </summary>
	public M2Int MAX_STACK { get { return GetIntValue( 9 ); } }
	public string CLASS { get { return GetStringValue( 10 ); } }
	public M2Int POINT { get { return GetIntValue( 11 ); } }
	public M2Int POINT_COST { get { return GetIntValue( 12 ); } }
	public string CATEGORY { get { return GetStringValue( 13 ); } }
	public string EQUIP_TYPE { get { return GetStringValue( 14 ); } }
	public string UI_CATEGORY_DESC { get { return GetStringValue( 15 ); } }
	public string RARITY { get { return GetStringValue( 16 ); } }
	/// <summary>
	/// GRADE is numeric, while DISPLAY_GRADE in column 18 is text. Filter on them with
	/// SelectByGRADE and SelectByDISPLAY_GRADE respectively.
	/// </summary>
	public M2Int GRADE { get { return GetIntValue( 17 ); } }
	public string DISPLAY_GRADE { get { return GetStringValue( 18 ); } }
	public M2Int SELL_PRICE { get { return GetIntValue( 19 ); } }
	public string REPLACE_ITEM_SET { get { return GetStringValue( 20 ); } }
	public string FORCE_CHEST { get { return GetStringValue( 21 ); } }
	public string MONSTER_NAME { get { return GetStringValue( 22 ); } }
	public string SKILL { get { return GetStringValue( 23 ); } }
	public string BROADCAST { get { return GetStringValue( 24 ); } }
	public string TOWN_SET { get { return GetStringValue( 25 ); } }
	public string BREAK_LIMIT_GROUP { get { return GetStringValue( 26 ); } }
	public string WEAPON_FX { get { return GetStringValue( 27 ); } }
	public string REGISTER_ALBUM { get { return GetStringValue( 28 ); } }
	public M2Int ALBUM_INDEX { get { return GetIntValue( 29 ); } }
	public string MAIN_STAT_GROUP { get { return GetStringValue( 30 ); } }
	public string SUB_STAT_GROUP_U { get { return GetStringValue( 31 ); } }
	public string EQUIP_LIMIT_TYPE { get { return GetStringValue( 32 ); } }
	public string EQUIP_LIMIT_NPC_GROUP { get { return GetStringValue( 33 ); } }
	public string BOOST_ITEM_SET { get { return GetStringValue( 34 ); } }
	public M2Int BOOST_ITEM_SET_LEVEL { get { return GetIntValue( 35 ); } }
	public string BOOST_ITEM_SET_STRING_DESC { get { return GetStringValue( 36 ); } }
	public string AUTO_LOCK { get { return GetStringValue( 37 ); } }
	public M2Int DURATION { get { return GetIntValue( 38 ); } }
	/// <summary>
	/// HONOR_TITLE in column 39 is the last column read. A new column would take index 40 here and
	/// need a Select method with the same index in Item_Table.
	/// </summary>
	public string HONOR_TITLE { get { return GetStringValue( 39 ); } }
}
