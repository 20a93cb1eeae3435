/*
 * Wraps the "NPC_Exchange" table as a view of NPC_Exchange_Data rows, keyed by GRADE in column 0.
 * OnCreate prepares the lookup that GetDataByGRADE uses, and each SelectBy method returns all rows
 * matching one column.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "NPC_Exchange" table. Column indices here must stay in step with the getters of NPC_Exchange_Data.
/// </summary>
public class NPC_Exchange_Table : M2TableView<NPC_Exchange_Table, NPC_Exchange_Data> {
	public NPC_Exchange_Table()
	{
	}

	public override string TableName { get { return "NPC_Exchange"; } }

	public M2IntColumn<NPC_Exchange_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByGRADE.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns the single row found through the GRADE lookup prepared in OnCreate.
	/// </summary>
	public NPC_Exchange_Data GetDataByGRADE( int key ) { return rowsByGRADE.FindRowOrDefault( key ); }

	public List<NPC_Exchange_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	/// <summary>
	/// Columns 1, 2 and 5 are text columns, so their queries use GetStringColumn and take a string
	/// argument.
	/// </summary>
	public List<NPC_Exchange_Data> SelectByEXCHANGEENABLE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<NPC_Exchange_Data> SelectByEXCHANGE_COST( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<NPC_Exchange_Data> SelectByEXCHANGE_COST_NUM( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<NPC_Exchange_Data> SelectByEXCHANGE_RUBIT_COST( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<NPC_Exchange_Data> SelectByEXCHANGE_REWARD( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<NPC_Exchange_Data> SelectByEXCHANGE_REWARD_COUNT( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
}
