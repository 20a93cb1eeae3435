/*
 * Gives lookups into the NPC_Grade_Current table. Column 0, the grade, gets a lookup prepared in
 * OnCreate, and GetDataByGRADE reads a single row through it. Each Select method instead scans one
 * column by fixed index and returns a list of the matching rows. Columns 5, 8, 11, 13 and 15 are
 * read as strings and all the others as integers.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "NPC_Grade_Current" table. Column indices here must stay in step with the getters of NPC_Grade_Current_Data.
/// </summary>
public class NPC_Grade_Current_Table : M2TableView<NPC_Grade_Current_Table, NPC_Grade_Current_Data> {
	public NPC_Grade_Current_Table()
	{
	}

	/// <summary>
	/// Binds this view to its stored table by name.
	/// </summary>
	public override string TableName { get { return "NPC_Grade_Current"; } }

	public M2IntColumn<NPC_Grade_Current_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		// Must run before GetDataByGRADE is used, since that method reads through this same
		// column's lookup.
		rowsByGRADE.PrepareLookUp( true );
	}

	/// <summary>
	/// Unlike SelectByGRADE, this yields one row or the default rather than a list.
	/// </summary>
	public NPC_Grade_Current_Data GetDataByGRADE( int key ) { return rowsByGRADE.FindRowOrDefault( key ); }

	/// <summary>
	/// Reads the same column as rowsByGRADE but returns every matching row, so an unknown grade
	/// gives an empty list.
	/// </summary>
	public List<NPC_Grade_Current_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectBySELL_PRICE( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByMAX_BREAK_LIMIT_COUNT( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByMAX_LEVEL( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByMAX_SKILL_LEVEL( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	/// <summary>
	/// The compose cost item at column 5 is matched as a string, while its count at column 6 is
	/// matched as an integer.
	/// </summary>
	public List<NPC_Grade_Current_Data> SelectByCOMPOSE_COST( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByCOMPOSE_COST_NUM( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByCOMPOSE_RUBIT_COST( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByEXCHANGE_COST( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByEXCHANGE_COST_NUM( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByEXCHANGE_RUBIT_COST( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByEXCHANGE_REWARD( string val ) { return GetStringColumn( 11 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByEXCHANGE_REWARD_COUNT( int val ) { return GetIntColumn( 12 ).FindAllRows( val ); }
	/// <summary>
	/// Retire entries come in pairs, with the item at column 13 or 15 and its count in the next
	/// column.
	/// </summary>
	public List<NPC_Grade_Current_Data> SelectByRETIRE_ITEM_01( string val ) { return GetStringColumn( 13 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByRETIRE_ITEM_NUM_01( int val ) { return GetIntColumn( 14 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByRETIRE_ITEM_02( string val ) { return GetStringColumn( 15 ).FindAllRows( val ); }
	public List<NPC_Grade_Current_Data> SelectByRETIRE_ITEM_NUM_02( int val ) { return GetIntColumn( 16 ).FindAllRows( val ); }
}
