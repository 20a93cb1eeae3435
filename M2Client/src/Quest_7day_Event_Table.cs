/*
 * Binds the Quest_7day_Event table with two single-row lookups, by ID in column 0 and by NAME in
 * column 1, both prepared in OnCreate, plus SelectBy queries over columns 0 to 4 that return every
 * matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest_7day_Event" table. Column indices here must stay in step with the getters of Quest_7day_Event_Data.
/// </summary>
public class Quest_7day_Event_Table : M2TableView<Quest_7day_Event_Table, Quest_7day_Event_Data> {
	public Quest_7day_Event_Table()
	{
	}

	public override string TableName { get { return "Quest_7day_Event"; } }

	public M2IntColumn<Quest_7day_Event_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Quest_7day_Event_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		// NAME is prepared next to ID so that GetDataByNAME can find a row by its name as well as
		// by its number.
		rowsByNAME.PrepareLookUp( true );
	}

	public Quest_7day_Event_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Quest_7day_Event_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Quest_7day_Event_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Quest_7day_Event_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// The EVENT_QUEST array in columns 5 to 9 has no query here; select by DAY and read the array
	/// from each returned row.
	/// </summary>
	public List<Quest_7day_Event_Data> SelectByDAY( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Quest_7day_Event_Data> SelectBySTR_EVENT( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Quest_7day_Event_Data> SelectBySTR_EVENT_DESC( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
}
