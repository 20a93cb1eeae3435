/*
 * Gives keyed access to rows of the Power_Level table by ID (column 0) or NAME (column 1).
 * OnCreate prepares lookups on both columns, GetDataBy methods return one row, and SelectBy
 * methods return every matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Power_Level" table. Column indices here must stay in step with the getters of Power_Level_Data.
/// </summary>
public class Power_Level_Table : M2TableView<Power_Level_Table, Power_Level_Data> {
	public Power_Level_Table()
	{
	}

	public override string TableName { get { return "Power_Level"; } }

	public M2IntColumn<Power_Level_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Power_Level_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Power_Level_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Power_Level_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// Reads column 0 directly, the same column that rowsByID returns.
	/// </summary>
	public List<Power_Level_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Power_Level_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
