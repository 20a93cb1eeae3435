/*
 * Binds the Quest table with single-row lookups by ID and NAME, both prepared in OnCreate, and a
 * SelectBy list query for each scalar column from 0 to 14. The reward arrays in columns 15 to 26
 * have no query and are read from each returned Quest_Data.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest" table. Column indices here must stay in step with the getters of Quest_Data.
/// </summary>
public class Quest_Table : M2TableView<Quest_Table, Quest_Data> {
	public Quest_Table()
	{
	}

	public override string TableName { get { return "Quest"; } }

	public M2IntColumn<Quest_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Quest_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns one row through the ID column that OnCreate prepared; unlike SelectByID it builds no
	/// list.
	/// </summary>
	public Quest_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	/// <summary>
	/// The same single-row lookup on the NAME column, the other column OnCreate prepares.
	/// </summary>
	public Quest_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Quest_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// TYPE and SUB_TYPE are separate queries here; to match both, take the list from one and check
	/// the other field on each row.
	/// </summary>
	public List<Quest_Data> SelectByTYPE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Quest_Data> SelectBySUB_TYPE( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByINDEX( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<Quest_Data> SelectBySTRING( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Quest_Data> SelectBySTRING_TARGET( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Quest_Data> SelectBySTRING_DESC( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByOBJECTIVE_TYPE( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByOBJECTIVE_VALUE_TYPE( string val ) { return GetStringColumn( 9 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByOBJECTIVE_STRING_VALUE( string val ) { return GetStringColumn( 10 ).FindAllRows( val ); }
	/// <summary>
	/// Integer columns take an int argument and string columns a string, following the type of the
	/// Quest_Data getter at the same index.
	/// </summary>
	public List<Quest_Data> SelectByOBJECTIVE_COUNT( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByMINI_QUEST_VISIBLE( string val ) { return GetStringColumn( 12 ).FindAllRows( val ); }
	public List<Quest_Data> SelectBySHORTCUT( string val ) { return GetStringColumn( 13 ).FindAllRows( val ); }
	public List<Quest_Data> SelectByTOWN_EXP( int val ) { return GetIntColumn( 14 ).FindAllRows( val ); }
}
