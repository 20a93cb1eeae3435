/*
 * Exposes the Achievement rows keyed by ID and by NAME, with select methods for columns 0 to 2
 * only.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Achievement" table. Column indices here must stay in step with the getters of Achievement_Data.
/// </summary>
public class Achievement_Table : M2TableView<Achievement_Table, Achievement_Data> {
	public Achievement_Table()
	{
	}

	public override string TableName { get { return "Achievement"; } }

	public M2IntColumn<Achievement_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Achievement_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	/// <summary>
	/// Both keyed getters use the columns prepared in OnCreate, so an int key searches column 0 and
	/// a string key column 1.
	/// </summary>
	public Achievement_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Achievement_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Achievement_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Achievement_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Columns 3 to 7, read by the row type as a five-element string array, have no select method.
	/// </summary>
	public List<Achievement_Data> SelectByCOMPLETE_STRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
}
