/*
 * Looks up rows of the Skill_Power table by ID or NAME. OnCreate prepares lookups on both columns,
 * and GetDataBy returns one row through them. SelectBy fetches the column by index and returns
 * every matching row as a list.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Skill_Power" table. Column indices here must stay in step with the getters of Skill_Power_Data.
/// </summary>
public class Skill_Power_Table : M2TableView<Skill_Power_Table, Skill_Power_Data> {
	public Skill_Power_Table()
	{
	}

	public override string TableName { get { return "Skill_Power"; } }

	public M2IntColumn<Skill_Power_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Skill_Power_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Skill_Power_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Skill_Power_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// The POWER_LV columns 2 to 11 have no lookup or select method here.
	/// </summary>
	public List<Skill_Power_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Skill_Power_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
