/*
 * Binds the Quest_7day_Cash_Charge table to typed queries: OnCreate prepares a lookup on the ID
 * column, GetDataByID reads one row through that column, and each SelectBy method searches one
 * scalar column, 0 to 5, and returns the list of all matching rows.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest_7day_Cash_Charge" table. Column indices here must stay in step with the getters of Quest_7day_Cash_Charge_Data.
/// </summary>
public class Quest_7day_Cash_Charge_Table : M2TableView<Quest_7day_Cash_Charge_Table, Quest_7day_Cash_Charge_Data> {
	public Quest_7day_Cash_Charge_Table()
	{
	}

	public override string TableName { get { return "Quest_7day_Cash_Charge"; } }

	public M2IntColumn<Quest_7day_Cash_Charge_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	/// <summary>
	/// Answers through rowsByID, the column object OnCreate prepared, and gives one row rather than
	/// a list; rows that share an ID are reached with SelectByID.
	/// </summary>
	public Quest_7day_Cash_Charge_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	public List<Quest_7day_Cash_Charge_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Quest_7day_Cash_Charge_Data> SelectByEVENT_STRAIGHT_CLEAR_COUNT( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Quest_7day_Cash_Charge_Data> SelectByEVENT_STRAIGHT_CLEAR_REWARD( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Quest_7day_Cash_Charge_Data> SelectByEVENT_STRAIGHT_CLEAR_REWARD_VALUE( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<Quest_7day_Cash_Charge_Data> SelectBySTR_MAIL_STRAIGHT_CLEAR_REWARD( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Quest_7day_Cash_Charge_Data> SelectBySTR_MAIL_EVENT_REWARD( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
}
