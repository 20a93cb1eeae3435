/*
 * Exposes the Abyssal_Ranking_Reward rows through a keyed getter on the ID column, prepared in
 * OnCreate, and select methods that return every row matching one column value. Unlike the two
 * stage-keyed views, the key here is column 0.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Abyssal_Ranking_Reward" table. Column indices here must stay in step with the getters of Abyssal_Ranking_Reward_Data.
/// </summary>
public class Abyssal_Ranking_Reward_Table : M2TableView<Abyssal_Ranking_Reward_Table, Abyssal_Ranking_Reward_Data> {
	public Abyssal_Ranking_Reward_Table()
	{
	}

	public override string TableName { get { return "Abyssal_Ranking_Reward"; } }

	public M2IntColumn<Abyssal_Ranking_Reward_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	public Abyssal_Ranking_Reward_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	/// <summary>
	/// SelectByID and GetDataByID both search column 0; the select form returns a list of all
	/// matches, the keyed form a single row.
	/// </summary>
	public List<Abyssal_Ranking_Reward_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Abyssal_Ranking_Reward_Data> SelectBySET( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Abyssal_Ranking_Reward_Data> SelectByRANK( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Abyssal_Ranking_Reward_Data> SelectByREWARD( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Abyssal_Ranking_Reward_Data> SelectByREWARD_COUNT( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
}
