/*
 * Looks up Land_Income rows by ID or NAME, both readied in OnCreate. The LEVEL_ array that
 * Land_Income_Data reads from columns 2 to 6 has no lookup or select here.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Land_Income" table. Column indices here must stay in step with the getters of Land_Income_Data.
/// </summary>
public class Land_Income_Table : M2TableView<Land_Income_Table, Land_Income_Data> {
	public Land_Income_Table()
	{
	}

	public override string TableName { get { return "Land_Income"; } }

	public M2IntColumn<Land_Income_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Land_Income_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	/// <summary>
	/// Goes through the ID column readied in OnCreate, while SelectByID below fetches the same
	/// column afresh and returns every match as a list.
	/// </summary>
	public Land_Income_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Land_Income_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Land_Income_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Land_Income_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
