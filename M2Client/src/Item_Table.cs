/*
 * Names the Item table and answers queries over its forty columns, 0 to 39. OnCreate prepares
 * lookups on two columns, the integer ID at 0 and the string NAME at 1, and GetDataByID and
 * GetDataByNAME return one row through them. Every other column is reached only through its
 * SelectBy method. Each SelectBy fetches its column by index from the base view and returns the
 * list FindAllRows gives for the value.
 */
using System.Collections.Generic;
using M2;

public class Item_Table : M2TableView<Item_Table, Item_Data> {
	public Item_Table()
	{
	}

	public override string TableName { get { return "Item"; } }

	/// <summary>
	/// These properties call the base view's column getter on each access; OnCreate and both
	/// GetDataBy methods go through them.
	/// </summary>
	public M2IntColumn<Item_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		// NAME gets a prepared lookup just as ID does, so a single row can be fetched by either
		// the integer key or the string key.
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Data GetDataByID( int key ) 
	{ 
		return rowsByID.FindRowOrDefault( key );
	}

	public Item_Data GetDataByNAME( string key ) 
	{ 
		// Takes a string key matched against column 1. SelectByNAME searches the same column but
		// returns a list.
		return rowsByNAME.FindRowOrDefault( key );
	}

	/// <summary>
	/// Each SelectBy must call GetIntColumn or GetStringColumn to match its column's type. The
	/// integer columns here are 0, 9, 11, 12, 17, 19, 29, 35 and 38, and all the others are
	/// strings.
	/// </summary>
	public List<Item_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Data> SelectBySTRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Item_Data> SelectBySTRING_DESC( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Data> SelectByICON( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMESH( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMESH_COLOR( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMESH_COLOR2( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Item_Data> SelectByCARRYABLE( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMAX_STACK( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<Item_Data> SelectByCLASS( string val ) { return GetStringColumn( 10 ).FindAllRows( val ); }
	public List<Item_Data> SelectByPOINT( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<Item_Data> SelectByPOINT_COST( int val ) { return GetIntColumn( 12 ).FindAllRows( val ); }
	public List<Item_Data> SelectByCATEGORY( string val ) { return GetStringColumn( 13 ).FindAllRows( val ); }
	public List<Item_Data> SelectByEQUIP_TYPE( string val ) { return GetStringColumn( 14 ).FindAllRows( val ); }
	public List<Item_Data> SelectByUI_CATEGORY_DESC( string val ) { return GetStringColumn( 15 ).FindAllRows( val ); }
	public List<Item_Data> SelectByRARITY( string val ) { return GetStringColumn( 16 ).FindAllRows( val ); }
	/// <summary>
	/// GRADE at 17 is searched as an integer, while DISPLAY_GRADE at 18 is a separate string
	/// column, so the two take different argument types.
	/// </summary>
	public List<Item_Data> SelectByGRADE( int val ) { return GetIntColumn( 17 ).FindAllRows( val ); }
	public List<Item_Data> SelectByDISPLAY_GRADE( string val ) { return GetStringColumn( 18 ).FindAllRows( val ); }
	public List<Item_Data> SelectBySELL_PRICE( int val ) { return GetIntColumn( 19 ).FindAllRows( val ); }
	public List<Item_Data> SelectByREPLACE_ITEM_SET( string val ) { return GetStringColumn( 20 ).FindAllRows( val ); }
	public List<Item_Data> SelectByFORCE_CHEST( string val ) { return GetStringColumn( 21 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMONSTER_NAME( string val ) { return GetStringColumn( 22 ).FindAllRows( val ); }
	public List<Item_Data> SelectBySKILL( string val ) { return GetStringColumn( 23 ).FindAllRows( val ); }
	public List<Item_Data> SelectByBROADCAST( string val ) { return GetStringColumn( 24 ).FindAllRows( val ); }
	public List<Item_Data> SelectByTOWN_SET( string val ) { return GetStringColumn( 25 ).FindAllRows( val ); }
	public List<Item_Data> SelectByBREAK_LIMIT_GROUP( string val ) { return GetStringColumn( 26 ).FindAllRows( val ); }
	public List<Item_Data> SelectByWEAPON_FX( string val ) { return GetStringColumn( 27 ).FindAllRows( val ); }
	public List<Item_Data> SelectByREGISTER_ALBUM( string val ) { return GetStringColumn( 28 ).FindAllRows( val ); }
	public List<Item_Data> SelectByALBUM_INDEX( int val ) { return GetIntColumn( 29 ).FindAllRows( val ); }
	public List<Item_Data> SelectByMAIN_STAT_GROUP( string val ) { return GetStringColumn( 30 ).FindAllRows( val ); }
	public List<Item_Data> SelectBySUB_STAT_GROUP_U( string val ) { return GetStringColumn( 31 ).FindAllRows( val ); }
	public List<Item_Data> SelectByEQUIP_LIMIT_TYPE( string val ) { return GetStringColumn( 32 ).FindAllRows( val ); }
	public List<Item_Data> SelectByEQUIP_LIMIT_NPC_GROUP( string val ) { return GetStringColumn( 33 ).FindAllRows( val ); }
	public List<Item_Data> SelectByBOOST_ITEM_SET( string val ) { return GetStringColumn( 34 ).FindAllRows( val ); }
	/// <summary>
	/// BOOST_ITEM_SET at 34 and BOOST_ITEM_SET_LEVEL at 35 are separate columns of different types.
	/// Filtering on both means intersecting the two returned lists.
	/// </summary>
	public List<Item_Data> SelectByBOOST_ITEM_SET_LEVEL( int val ) { return GetIntColumn( 35 ).FindAllRows( val ); }
	public List<Item_Data> SelectByBOOST_ITEM_SET_STRING_DESC( string val ) { return GetStringColumn( 36 ).FindAllRows( val ); }
	public List<Item_Data> SelectByAUTO_LOCK( string val ) { return GetStringColumn( 37 ).FindAllRows( val ); }
	public List<Item_Data> SelectByDURATION( int val ) { return GetIntColumn( 38 ).FindAllRows( val ); }
	/// <summary>
	/// HONOR_TITLE is the last column, 39. A column after it would need its own SelectBy method
	/// using index 40.
	/// </summary>
	public List<Item_Data> SelectByHONOR_TITLE( string val ) { return GetStringColumn( 39 ).FindAllRows( val ); }
}
