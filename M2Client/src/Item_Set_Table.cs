/*
 * Exposes the Item_Set table: ID and NAME get single-row look-ups prepared in OnCreate, and each
 * of the eight columns the row type reads has its own all-rows search, with int columns searched
 * by int and text columns by string.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Set" table. Column indices here must stay in step with the getters of Item_Set_Data.
/// </summary>
public class Item_Set_Table : M2TableView<Item_Set_Table, Item_Set_Data> {
	public Item_Set_Table()
	{
	}

	public override string TableName { get { return "Item_Set"; } }

	public M2IntColumn<Item_Set_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Set_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Set_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Item_Set_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// Indices 0 to 7 follow the row getters in order; a column added to Item_Set_Data is
	/// searchable only once it gets its own Select method here.
	/// </summary>
	public List<Item_Set_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectBySTRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectByICON( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectByREQUIRE_PARTS( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectBySKILL( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectBySELL_RATE( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<Item_Set_Data> SelectByPOWER_ADJ( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
}
