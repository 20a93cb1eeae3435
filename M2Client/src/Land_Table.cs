/*
 * Looks up Land rows by ID or NAME, the two columns readied in OnCreate, and gives a SelectBy
 * method for each of the fourteen columns that Land_Data reads. Each SelectBy fetches its column
 * by index from the base view, so the indices must match the Land_Data getters one for one.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Land" table. Column indices here must stay in step with the getters of Land_Data.
/// </summary>
public class Land_Table : M2TableView<Land_Table, Land_Data> {
	public Land_Table()
	{
	}

	public override string TableName { get { return "Land"; } }

	public M2IntColumn<Land_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Land_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// Overrides the base view's creation hook. Only ID and NAME get a lookup here, so the
	/// GetDataBy methods cover just these two columns.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Land_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Land_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Land_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Land_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Land_Data> SelectBySTRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Land_Data> SelectByICON( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Land_Data> SelectBySKYISLE_MESH( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	/// <summary>
	/// GRADE, PRODUCE_AMOUNT1, PRODUCE_MAX1, COOL_TIME and MAGICSTONE_COST are the int columns
	/// besides ID. Their SelectBy methods take an int, and the rest take a string.
	/// </summary>
	public List<Land_Data> SelectByGRADE( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<Land_Data> SelectBySTAGE( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Land_Data> SelectByPRODUCE_ITEM1( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Land_Data> SelectByPRODUCE_AMOUNT1( int val ) { return GetIntColumn( 8 ).FindAllRows( val ); }
	public List<Land_Data> SelectByPRODUCE_MAX1( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<Land_Data> SelectByCOOL_TIME( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
	public List<Land_Data> SelectByMAGICSTONE_COST( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<Land_Data> SelectByDISASSEMBLE_REWARD_ICON( string val ) { return GetStringColumn( 12 ).FindAllRows( val ); }
	public List<Land_Data> SelectByDISASSEMBLE_REWARD_STRING( string val ) { return GetStringColumn( 13 ).FindAllRows( val ); }
}
