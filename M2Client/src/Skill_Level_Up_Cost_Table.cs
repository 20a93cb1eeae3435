/*
 * Names the Skill_Level_Up_Cost table and exposes its ID and NAME columns, which OnCreate prepares
 * for lookup. Rows can be fetched singly by ID or NAME, or listed by ID, NAME or COST_ITEM.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Skill_Level_Up_Cost" table. Column indices here must stay in step with the getters of Skill_Level_Up_Cost_Data.
/// </summary>
public class Skill_Level_Up_Cost_Table : M2TableView<Skill_Level_Up_Cost_Table, Skill_Level_Up_Cost_Data> {
	public Skill_Level_Up_Cost_Table()
	{
	}

	public override string TableName { get { return "Skill_Level_Up_Cost"; } }

	public M2IntColumn<Skill_Level_Up_Cost_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Skill_Level_Up_Cost_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Skill_Level_Up_Cost_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Skill_Level_Up_Cost_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Skill_Level_Up_Cost_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Skill_Level_Up_Cost_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// COST_ITEM, column 2, has no lookup prepared in OnCreate and no GetDataBy method, so it can
	/// be searched only through this list query.
	/// </summary>
	public List<Skill_Level_Up_Cost_Data> SelectByCOST_ITEM( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
}
