/*
 * Exposes the Quest_7day_Event_Group table by name; OnCreate prepares the ID column so GetDataByID
 * returns one row through it, and the SelectBy methods return every row matching a value in
 * columns 0 to 3.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest_7day_Event_Group" table. Column indices here must stay in step with the getters of Quest_7day_Event_Group_Data.
/// </summary>
public class Quest_7day_Event_Group_Table : M2TableView<Quest_7day_Event_Group_Table, Quest_7day_Event_Group_Data> {
	public Quest_7day_Event_Group_Table()
	{
	}

	public override string TableName { get { return "Quest_7day_Event_Group"; } }

	public M2IntColumn<Quest_7day_Event_Group_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	public Quest_7day_Event_Group_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	public List<Quest_7day_Event_Group_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	/// <summary>
	/// Column 1 has no prepared lookup, so a DAY query goes through FindAllRows and returns the
	/// whole list of matching rows.
	/// </summary>
	public List<Quest_7day_Event_Group_Data> SelectByDAY( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Quest_7day_Event_Group_Data> SelectBySTRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Quest_7day_Event_Group_Data> SelectBySHOW_SALE_EVENT_COST( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
