/*
 * Exposes Quest_Accumulate with a prepared ID lookup, a TYPE and SUB_TYPE pair column built in
 * OnCreate, and list queries over columns 0 to 3.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Quest_Accumulate" table. Column indices here must stay in step with the getters of Quest_Accumulate_Data.
/// </summary>
public class Quest_Accumulate_Table : M2TableView<Quest_Accumulate_Table, Quest_Accumulate_Data> {
	public Quest_Accumulate_Table()
	{
	}

	public override string TableName { get { return "Quest_Accumulate"; } }

	public M2IntColumn<Quest_Accumulate_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	/// <summary>
	/// Stays null until OnCreate assigns it, since the setter is private and only OnCreate sets it.
	/// </summary>
	public M2PairColumn<string, string, Quest_Accumulate_Data> rowsByTYPESUB_TYPEPair { get; private set; }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByTYPESUB_TYPEPair = CreatePairColumn<string, string>( GetStringColumn( 2 ), GetStringColumn( 3 ) );
	}

	public Quest_Accumulate_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	/// <summary>
	/// Matches key against TYPE in column 2 and value against SUB_TYPE in column 3 through the
	/// columns themselves, not through rowsByTYPESUB_TYPEPair; key A with value B finds a row whose
	/// TYPE is A and SUB_TYPE is B.
	/// </summary>
	public Quest_Accumulate_Data GetDataByTYPESUB_TYPEPair( string key, string value ) { return GetStringColumn( 2 ).FindRowOrDefaultJoined<string>( key, GetStringColumn( 3 ), value ); }

	public List<Quest_Accumulate_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Quest_Accumulate_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Quest_Accumulate_Data> SelectByTYPE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Quest_Accumulate_Data> SelectBySUB_TYPE( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
}
