/*
 * Looks up rows of the Skill_Switch table by ID or NAME. OnCreate prepares lookups on columns 0
 * and 1, which GetDataByID and GetDataByNAME use for single rows. SelectByID and SelectByNAME call
 * GetIntColumn or GetStringColumn again and gather all matching rows.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Skill_Switch" table. Column indices here must stay in step with the getters of Skill_Switch_Data.
/// </summary>
public class Skill_Switch_Table : M2TableView<Skill_Switch_Table, Skill_Switch_Data> {
	public Skill_Switch_Table()
	{
	}

	public override string TableName { get { return "Skill_Switch"; } }

	public M2IntColumn<Skill_Switch_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Skill_Switch_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Skill_Switch_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Skill_Switch_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// REQUIRE_LEVEL and SKILL, in columns 2 to 7, have no select method here.
	/// </summary>
	public List<Skill_Switch_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Skill_Switch_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
