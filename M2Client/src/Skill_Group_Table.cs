/*
 * Names the Skill_Group table and exposes its ID and NAME columns, which OnCreate prepares for
 * lookup. The GetDataBy methods return one row for a key, while the SelectBy methods return a list
 * of every row matching a value.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Skill_Group" table. Column indices here must stay in step with the getters of Skill_Group_Data.
/// </summary>
public class Skill_Group_Table : M2TableView<Skill_Group_Table, Skill_Group_Data> {
	public Skill_Group_Table()
	{
	}

	public override string TableName { get { return "Skill_Group"; } }

	public M2IntColumn<Skill_Group_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Skill_Group_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Skill_Group_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Skill_Group_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// Reads the column by index instead of through rowsByID, so index 0 here must match the
	/// property above.
	/// </summary>
	public List<Skill_Group_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Skill_Group_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
