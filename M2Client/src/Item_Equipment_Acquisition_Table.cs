/*
 * Names the Item_Equipment_Acquisition table. OnCreate prepares a lookup on its ID column for
 * GetDataByID's single-row fetch, and one SelectBy method per column fetches that column by index
 * and returns the FindAllRows list.
 */
using System.Collections.Generic;
using M2;

public class Item_Equipment_Acquisition_Table : M2TableView<Item_Equipment_Acquisition_Table, Item_Equipment_Acquisition_Data> {
	public Item_Equipment_Acquisition_Table()
	{
	}

	public override string TableName { get { return "Item_Equipment_Acquisition"; } }

	public M2IntColumn<Item_Equipment_Acquisition_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	public Item_Equipment_Acquisition_Data GetDataByID( int key ) 
	{ 
		return rowsByID.FindRowOrDefault( key );
	}

	public List<Item_Equipment_Acquisition_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Data> SelectByEQUIP_TYPE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Data> SelectByITEM_DROP_SHORTCUT( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	/// <summary>
	/// VALUE and VALUE_INT are separate columns, 3 and 4, so a string search on one and an integer
	/// search on the other are independent of each other.
	/// </summary>
	public List<Item_Equipment_Acquisition_Data> SelectByVALUE( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Equipment_Acquisition_Data> SelectByVALUE_INT( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
}
