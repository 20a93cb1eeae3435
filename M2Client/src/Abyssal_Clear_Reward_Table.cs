/*
 * Exposes the Abyssal_Clear_Reward rows through one keyed getter on the stage column and select
 * methods that return every row matching one column value. The keyed getter reads column 1, the
 * column OnCreate prepares, while each select method fetches its column by index on each call.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Abyssal_Clear_Reward" table. Column indices here must stay in step with the getters of Abyssal_Clear_Reward_Data.
/// </summary>
public class Abyssal_Clear_Reward_Table : M2TableView<Abyssal_Clear_Reward_Table, Abyssal_Clear_Reward_Data> {
	public Abyssal_Clear_Reward_Table()
	{
	}

	public override string TableName { get { return "Abyssal_Clear_Reward"; } }

	public M2IntColumn<Abyssal_Clear_Reward_Data> rowsBySTAGE { get { return GetIntColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsBySTAGE.PrepareLookUp( true );
	}

	public Abyssal_Clear_Reward_Data GetDataBySTAGE( int key ) { return rowsBySTAGE.FindRowOrDefault( key ); }

	/// <summary>
	/// Columns 4 to 11, which the row type reads as two four-element arrays, have no select method
	/// here.
	/// </summary>
	public List<Abyssal_Clear_Reward_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Abyssal_Clear_Reward_Data> SelectBySTAGE( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Abyssal_Clear_Reward_Data> SelectByFIRST_CLEAR_REWARD( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Abyssal_Clear_Reward_Data> SelectByFIRST_CLEAR_REWARD_COUNT( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
