/*
 * Maps the weekly 1vs1 win-rate reward table by name: OnCreate prepares the ID column, GetDataByID
 * reads through that same column object, and each SelectBy method fetches its column by index on
 * every call and returns all rows matching the value.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "PvP_Winning_Rate_1vs1_Reward_Weekly" table. Column indices here must stay in step with the getters of PvP_Winning_Rate_1vs1_Reward_Weekly_Data.
/// </summary>
public class PvP_Winning_Rate_1vs1_Reward_Weekly_Table : M2TableView<PvP_Winning_Rate_1vs1_Reward_Weekly_Table, PvP_Winning_Rate_1vs1_Reward_Weekly_Data> {
	public PvP_Winning_Rate_1vs1_Reward_Weekly_Table()
	{
	}

	public override string TableName { get { return "PvP_Winning_Rate_1vs1_Reward_Weekly"; } }

	public M2IntColumn<PvP_Winning_Rate_1vs1_Reward_Weekly_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns a single row through the ID column prepared in OnCreate; SelectByID is the call that
	/// gives every row with that ID.
	/// </summary>
	public PvP_Winning_Rate_1vs1_Reward_Weekly_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	public List<PvP_Winning_Rate_1vs1_Reward_Weekly_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<PvP_Winning_Rate_1vs1_Reward_Weekly_Data> SelectByRANK( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<PvP_Winning_Rate_1vs1_Reward_Weekly_Data> SelectByREWARD( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<PvP_Winning_Rate_1vs1_Reward_Weekly_Data> SelectByREWARD_COUNT( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
