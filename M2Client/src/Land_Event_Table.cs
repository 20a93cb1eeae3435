/*
 * Looks up Land_Event rows by ID, or by LEVEL and TYPE together, and selects rows by any of the
 * first eleven columns. OnCreate readies the ID column and builds a pair column that joins LEVEL
 * in column 1 with TYPE in column 2. The POWER columns 11 to 13 have no select.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Land_Event" table. Column indices here must stay in step with the getters of Land_Event_Data.
/// </summary>
public class Land_Event_Table : M2TableView<Land_Event_Table, Land_Event_Data> {
	public Land_Event_Table()
	{
	}

	public override string TableName { get { return "Land_Event"; } }

	public M2IntColumn<Land_Event_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	/// <summary>
	/// Unlike the other column properties, this one is stored. It is set only in OnCreate through
	/// CreatePairColumn and is null before OnCreate runs.
	/// </summary>
	public M2PairColumn<M2Int, string, Land_Event_Data> rowsByLEVELTYPEPair { get; private set; }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByLEVELTYPEPair = CreatePairColumn<M2Int, string>( GetIntColumn( 1 ), GetStringColumn( 2 ) );
	}

	public Land_Event_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	/// <summary>
	/// Does not read rowsByLEVELTYPEPair. It searches the LEVEL column for the key, joined with the
	/// TYPE column for the value, so for level 3 and a given type it returns the row that matches
	/// both.
	/// </summary>
	public Land_Event_Data GetDataByLEVELTYPEPair( int key, string value ) { return GetIntColumn( 1 ).FindRowOrDefaultJoined<string>( key, GetStringColumn( 2 ), value ); }

	public List<Land_Event_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByLEVEL( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByTYPE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByMONSTER_LEVEL( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByITEM_REWARD( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByEXP_STAR3( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByRUBIT_STAR3( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectBySILVER_CHEST( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByGOLD_CHEST( int val ) { return GetIntColumn( 8 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectBySILVER_CHEST_RUBIT( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<Land_Event_Data> SelectByGOLD_CHEST_RUBIT( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
}
