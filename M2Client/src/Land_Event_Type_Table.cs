/*
 * Looks up Land_Event_Type rows by TYPE, the one column readied in OnCreate, and selects rows by
 * any of the four columns.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Land_Event_Type" table. Column indices here must stay in step with the getters of Land_Event_Type_Data.
/// </summary>
public class Land_Event_Type_Table : M2TableView<Land_Event_Type_Table, Land_Event_Type_Data> {
	public Land_Event_Type_Table()
	{
	}

	public override string TableName { get { return "Land_Event_Type"; } }

	/// <summary>
	/// Column 1 rather than column 0 is the key here. ID has no lookup property, so there is no
	/// GetDataByID, and ID can be searched only with SelectByID.
	/// </summary>
	public M2StringColumn<Land_Event_Type_Data> rowsByTYPE { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByTYPE.PrepareLookUp( true );
	}

	public Land_Event_Type_Data GetDataByTYPE( string key ) { return rowsByTYPE.FindRowOrDefault( key ); }

	public List<Land_Event_Type_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Land_Event_Type_Data> SelectByTYPE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Land_Event_Type_Data> SelectByCLEAR_COUNT( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Land_Event_Type_Data> SelectByEVENT_TIME( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
