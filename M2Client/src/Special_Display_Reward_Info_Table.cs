/*
 * Looks up rows of the Special_Display_Reward_Info table by ID or STAGE_NAME. OnCreate prepares
 * lookups on both columns, and the GetDataBy methods use them to return one row. The SelectBy
 * methods fetch the columns by index and return every matching row as a list.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Special_Display_Reward_Info" table. Column indices here must stay in step with the getters of Special_Display_Reward_Info_Data.
/// </summary>
public class Special_Display_Reward_Info_Table : M2TableView<Special_Display_Reward_Info_Table, Special_Display_Reward_Info_Data> {
	public Special_Display_Reward_Info_Table()
	{
	}

	public override string TableName { get { return "Special_Display_Reward_Info"; } }

	public M2IntColumn<Special_Display_Reward_Info_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	/// <summary>
	/// Column 1 is STAGE_NAME here, matching the Data getter at index 1, so its column and lookup
	/// methods take that name.
	/// </summary>
	public M2StringColumn<Special_Display_Reward_Info_Data> rowsBySTAGE_NAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsBySTAGE_NAME.PrepareLookUp( true );
	}

	public Special_Display_Reward_Info_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Special_Display_Reward_Info_Data GetDataBySTAGE_NAME( string key ) { return rowsBySTAGE_NAME.FindRowOrDefault( key ); }

	public List<Special_Display_Reward_Info_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Special_Display_Reward_Info_Data> SelectBySTAGE_NAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
