/*
 * Looks up Language rows by ID or NAME, both readied in OnCreate, and selects rows by any of the
 * five columns that Language_Data reads.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Language" table. Column indices here must stay in step with the getters of Language_Data.
/// </summary>
public class Language_Table : M2TableView<Language_Table, Language_Data> {
	public Language_Table()
	{
	}

	public override string TableName { get { return "Language"; } }

	public M2IntColumn<Language_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Language_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// Readies the ID and NAME columns that GetDataByID and GetDataByNAME search.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Language_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Language_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Language_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Language_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// ENABLE is a string column, so it is matched by string value. ALIGN in column 4 is the only
	/// int column besides ID.
	/// </summary>
	public List<Language_Data> SelectByENABLE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Language_Data> SelectByIMAGE( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Language_Data> SelectByALIGN( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
}
