/*
 * Serves the Item_Stat table by key and by value. OnCreate readies ID and NAME for single-row
 * lookups, and every other listed column can be searched only through a SelectBy call that returns
 * all matching rows.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Stat" table. Column indices here must stay in step with the getters of Item_Stat_Data.
/// </summary>
public class Item_Stat_Table : M2TableView<Item_Stat_Table, Item_Stat_Data> {
	public Item_Stat_Table()
	{
	}

	public override string TableName { get { return "Item_Stat"; } }

	public M2IntColumn<Item_Stat_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Stat_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// Overrides the base view's creation hook, and GetDataByID and GetDataByNAME go through the
	/// columns readied here.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Stat_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Item_Stat_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Item_Stat_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Stat_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Columns 2 to 6 have no readied lookup, so these calls hand the value to the column's
	/// FindAllRows each time.
	/// </summary>
	public List<Item_Stat_Data> SelectByRARITY( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Item_Stat_Data> SelectBySTAT( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Stat_Data> SelectByVALUE_TYPE( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Item_Stat_Data> SelectBySTAT2( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Item_Stat_Data> SelectByVALUE_TYPE2( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
}
