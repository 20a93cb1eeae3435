/*
 * Looks up rows of the Skill_Passive_Active_Contents table by ID, NAME, contents string or icon.
 * OnCreate prepares lookups on the ID and NAME columns, and the single-row GetDataBy methods read
 * through them. The SelectBy methods fetch a column by index and return every row holding the
 * value as a list.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Skill_Passive_Active_Contents" table. Column indices here must stay in step with the getters of Skill_Passive_Active_Contents_Data.
/// </summary>
public class Skill_Passive_Active_Contents_Table : M2TableView<Skill_Passive_Active_Contents_Table, Skill_Passive_Active_Contents_Data> {
	public Skill_Passive_Active_Contents_Table()
	{
	}

	public override string TableName { get { return "Skill_Passive_Active_Contents"; } }

	public M2IntColumn<Skill_Passive_Active_Contents_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Skill_Passive_Active_Contents_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// Only columns 0 and 1 get a prepared lookup, so columns 2 and 3 are searched only through
	/// FindAllRows in SelectByCONTENTS_STRING and SelectByICON.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Skill_Passive_Active_Contents_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Skill_Passive_Active_Contents_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Skill_Passive_Active_Contents_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Skill_Passive_Active_Contents_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Skill_Passive_Active_Contents_Data> SelectByCONTENTS_STRING( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Skill_Passive_Active_Contents_Data> SelectByICON( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
}
