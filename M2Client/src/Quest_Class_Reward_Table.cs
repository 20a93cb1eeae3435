/*
 * Binds the Quest_Class_Reward table, one string column per class from WARRIOR in column 2 to
 * TRACKER in column 11, with single-row lookups by ID and NAME prepared in OnCreate and a SelectBy
 * list query for each of the twelve columns.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest_Class_Reward" table. Column indices here must stay in step with the getters of Quest_Class_Reward_Data.
/// </summary>
public class Quest_Class_Reward_Table : M2TableView<Quest_Class_Reward_Table, Quest_Class_Reward_Data> {
	public Quest_Class_Reward_Table()
	{
	}

	public override string TableName { get { return "Quest_Class_Reward"; } }

	public M2IntColumn<Quest_Class_Reward_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Quest_Class_Reward_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		// Only columns 0 and 1 get a prepared lookup; the class columns are searched through
		// FindAllRows on each SelectBy call.
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Quest_Class_Reward_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	/// <summary>
	/// Goes through rowsByNAME, prepared in OnCreate, and yields one row even where several share a
	/// name; SelectByNAME returns all of them.
	/// </summary>
	public Quest_Class_Reward_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Quest_Class_Reward_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Each class query takes a string and matches it against that class's column, so
	/// SelectByKNIGHT(x) returns the rows whose column 6 equals x.
	/// </summary>
	public List<Quest_Class_Reward_Data> SelectByWARRIOR( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByTHIEF( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByPRIEST( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByEXPLORER( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByKNIGHT( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectBySNIPER( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByASSASSIN( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectBySAGE( string val ) { return GetStringColumn( 9 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByEXCAVATOR( string val ) { return GetStringColumn( 10 ).FindAllRows( val ); }
	public List<Quest_Class_Reward_Data> SelectByTRACKER( string val ) { return GetStringColumn( 11 ).FindAllRows( val ); }
}
