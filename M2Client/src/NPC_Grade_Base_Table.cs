/*
 * Wraps the "NPC_Grade_Base" table as a view of NPC_Grade_Base_Data rows, keyed by GRADE in column
 * 0. OnCreate prepares the lookup that GetDataByGRADE uses. The SelectBy queries cover columns 0
 * to 10; the BREAK_LIMIT columns 11 to 15 have no query here.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "NPC_Grade_Base" table. Column indices here must stay in step with the getters of NPC_Grade_Base_Data.
/// </summary>
public class NPC_Grade_Base_Table : M2TableView<NPC_Grade_Base_Table, NPC_Grade_Base_Data> {
	public NPC_Grade_Base_Table()
	{
	}

	public override string TableName { get { return "NPC_Grade_Base"; } }

	public M2IntColumn<NPC_Grade_Base_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		// This prepares the GRADE lookup when the view is created, so GetDataByGRADE can use it
		// afterwards.
		rowsByGRADE.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns the single row for a grade through the lookup, while SelectByGRADE scans column 0
	/// for all matching rows.
	/// </summary>
	public NPC_Grade_Base_Data GetDataByGRADE( int key ) { return rowsByGRADE.FindRowOrDefault( key ); }

	public List<NPC_Grade_Base_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByMAIN( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectBySUB( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByARMOR( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByNECKLACE( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByBELT( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByRING( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByEARRING( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByHARVEST( int val ) { return GetIntColumn( 8 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByBREAK_LIMIT_EXP( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<NPC_Grade_Base_Data> SelectByBREAK_LIMIT_COST( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
}
