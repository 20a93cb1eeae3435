/*
 * Names the Item_Equipment_Acquisition_Define table and answers queries over its rows. OnCreate
 * prepares lookups on two columns, the integer ID and the string CLASS. GetDataByID and
 * GetDataByCLASS each return one row through the matching prepared column. The SelectBy methods
 * cover all twelve columns, fetching each column by index and returning the list FindAllRows gives
 * for the value.
 */
using System.Collections.Generic;
using M2;

public class Item_Equipment_Acquisition_Define_Table : M2TableView<Item_Equipment_Acquisition_Define_Table, Item_Equipment_Acquisition_Define_Data> {
	public Item_Equipment_Acquisition_Define_Table()
	{
	}

	public override string TableName { get { return "Item_Equipment_Acquisition_Define"; } }

	public M2IntColumn<Item_Equipment_Acquisition_Define_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	/// <summary>
	/// Both rowsBy properties call the base view's column getter on each access, using the same
	/// indexes (0 and 1) as SelectByID and SelectByCLASS.
	/// </summary>
	public M2StringColumn<Item_Equipment_Acquisition_Define_Data> rowsByCLASS { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		// Both lookups are prepared in this one hook. A further keyed column would need its own
		// rowsBy property and a PrepareLookUp call here.
		rowsByCLASS.PrepareLookUp( true );
	}

	public Item_Equipment_Acquisition_Define_Data GetDataByID( int key ) 
	{ 
		return rowsByID.FindRowOrDefault( key );
	}

	public Item_Equipment_Acquisition_Define_Data GetDataByCLASS( string key ) 
	{ 
		// Takes a string key and returns a single row. SelectByCLASS, given the same key, returns
		// a list instead.
		return rowsByCLASS.FindRowOrDefault( key );
	}

	public List<Item_Equipment_Acquisition_Define_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByCLASS( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByMAIN( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectBySUB( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByARMOR( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByNECKLACE( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByEARRING( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByRING( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByBELT( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByHARVEST( string val ) { return GetStringColumn( 9 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByLOOK_ARMOR( string val ) { return GetStringColumn( 10 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Define_Data> SelectByLOOK_WING( string val ) { return GetStringColumn( 11 ).FindAllRows( val ); }
}
