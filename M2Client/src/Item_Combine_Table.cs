/*
 * Names the Item_Combine table and answers queries over its rows. OnCreate prepares a lookup on
 * the ID column only, and GetDataByID returns one row through that prepared column. The SelectBy
 * methods cover all fourteen columns. Each one asks the base view for its column by index, using
 * GetIntColumn or GetStringColumn to match the row type's getter, and returns the list from
 * FindAllRows.
 */
using System.Collections.Generic;
using M2;

public class Item_Combine_Table : M2TableView<Item_Combine_Table, Item_Combine_Data> {
	public Item_Combine_Table()
	{
	}

	public override string TableName { get { return "Item_Combine"; } }

	public M2IntColumn<Item_Combine_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		// Only column 0 is prepared here; the other thirteen columns are reached solely through
		// their SelectBy methods.
		rowsByID.PrepareLookUp( true );
	}

	public Item_Combine_Data GetDataByID( int key ) 
	{ 
		return rowsByID.FindRowOrDefault( key );
	}

	/// <summary>
	/// Searches the same column 0 as rowsByID, but returns a list of rows instead of a single row.
	/// </summary>
	public List<Item_Combine_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREQUIRE_TYPE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREQUIRE_ITEM( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREQUIRE_ITEM_GRADE( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREQUIRE_ITEM_NUM( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByCOST_RUBIT( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByUI_CATEGORY( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD_CATEGORY( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD_GRADE( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD_VALUE( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD_ICON( string val ) { return GetStringColumn( 11 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByREWARD_STRING( string val ) { return GetStringColumn( 12 ).FindAllRows( val ); }
	public List<Item_Combine_Data> SelectByINDEX( int val ) { return GetIntColumn( 13 ).FindAllRows( val ); }
}
