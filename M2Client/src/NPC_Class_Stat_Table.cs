/*
 * Wraps the "NPC_Class_Stat" table as a view of NPC_Class_Stat_Data rows. OnCreate prepares a
 * lookup on column 0, and GetDataByID answers single-key queries through it. Each SelectBy method
 * fetches its column by index on every call and returns all rows holding the given value as a
 * List. Int columns take a plain int argument, and NAME takes a string.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "NPC_Class_Stat" table. Column indices here must stay in step with the getters of NPC_Class_Stat_Data.
/// </summary>
public class NPC_Class_Stat_Table : M2TableView<NPC_Class_Stat_Table, NPC_Class_Stat_Data> {
	/// <summary>
	/// The constructor does no work; column setup happens in OnCreate.
	/// </summary>
	public NPC_Class_Stat_Table()
	{
	}

	/// <summary>
	/// The base view finds the table by this name, so it must match the data table's name exactly.
	/// </summary>
	public override string TableName { get { return "NPC_Class_Stat"; } }

	/// <summary>
	/// The getter calls GetIntColumn(0) on every read, so OnCreate and GetDataByID work on whatever
	/// the base returns for column 0 at each call.
	/// </summary>
	public M2IntColumn<NPC_Class_Stat_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		// The lookup on the ID column is prepared here, when the view is created, before
		// GetDataByID can query it; the meaning of the true flag lies in M2IntColumn.
		rowsByID.PrepareLookUp( true );
	}

	/// <summary>
	/// Goes through rowsByID and FindRowOrDefault for the single row with this ID; use it when at
	/// most one row is expected.
	/// </summary>
	public NPC_Class_Stat_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	/// <summary>
	/// Calls GetIntColumn(0) directly rather than rowsByID, and FindAllRows returns a List of every
	/// row whose ID equals val.
	/// </summary>
	public List<NPC_Class_Stat_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	/// <summary>
	/// The only query on a string column; it matches rows against the NAME text with FindAllRows.
	/// </summary>
	public List<NPC_Class_Stat_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Indices in these SelectBy methods mirror the data getters one for one, for example LEVEL_MIN
	/// at 2 in both files.
	/// </summary>
	public List<NPC_Class_Stat_Data> SelectByLEVEL_MIN( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByLEVEL_MAX( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByMAX_HP( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByMAX_HP_LV( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByATK( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByATK_LV( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByDEF( int val ) { return GetIntColumn( 8 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByDEF_LV( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_LV( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_DMG_RATE( int val ) { return GetIntColumn( 12 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_DMG_RATE_LV( int val ) { return GetIntColumn( 13 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByEVA( int val ) { return GetIntColumn( 14 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByEVA_LV( int val ) { return GetIntColumn( 15 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByPARRY( int val ) { return GetIntColumn( 16 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByPARRY_LV( int val ) { return GetIntColumn( 17 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByBLK( int val ) { return GetIntColumn( 18 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByBLK_LV( int val ) { return GetIntColumn( 19 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByACC( int val ) { return GetIntColumn( 20 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByACC_LV( int val ) { return GetIntColumn( 21 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByRESISTANCE( int val ) { return GetIntColumn( 22 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByRESISTANCE_LV( int val ) { return GetIntColumn( 23 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_RESISTANCE( int val ) { return GetIntColumn( 24 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_RESISTANCE_LV( int val ) { return GetIntColumn( 25 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByDEF_PENETRATION( int val ) { return GetIntColumn( 26 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByDEF_PENETRATION_LV( int val ) { return GetIntColumn( 27 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectBySKILL_ACC( int val ) { return GetIntColumn( 28 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectBySKILL_ACC_LV( int val ) { return GetIntColumn( 29 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByATK_SPEED( int val ) { return GetIntColumn( 30 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByADJUST_ATK_SPEED( int val ) { return GetIntColumn( 31 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByMV_SPEED( int val ) { return GetIntColumn( 32 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByHATE_RATE( int val ) { return GetIntColumn( 33 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByHATE_RATE_LV( int val ) { return GetIntColumn( 34 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByPOWER( int val ) { return GetIntColumn( 35 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByPOWER_LV( int val ) { return GetIntColumn( 36 ).FindAllRows( val ); }
	/// <summary>
	/// The break-limit queries cover columns 37 to 49, the same block the data class reads.
	/// </summary>
	public List<NPC_Class_Stat_Data> SelectByPOWER_BREAK_LIMIT( int val ) { return GetIntColumn( 37 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByMAX_HP_BREAK_LIMIT( int val ) { return GetIntColumn( 38 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByATK_BREAK_LIMIT( int val ) { return GetIntColumn( 39 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByDEF_BREAK_LIMIT( int val ) { return GetIntColumn( 40 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_BREAK_LIMIT( int val ) { return GetIntColumn( 41 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_RESISTANCE_BREAK_LIMIT( int val ) { return GetIntColumn( 42 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByCRI_DMG_RATE_BREAK_LIMIT( int val ) { return GetIntColumn( 43 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByEVA_BREAK_LIMIT( int val ) { return GetIntColumn( 44 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByPARRY_BREAK_LIMIT( int val ) { return GetIntColumn( 45 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByBLK_BREAK_LIMIT( int val ) { return GetIntColumn( 46 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByACC_BREAK_LIMIT( int val ) { return GetIntColumn( 47 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectBySKILL_ACC_BREAK_LIMIT( int val ) { return GetIntColumn( 48 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByRESISTANCE_BREAK_LIMIT( int val ) { return GetIntColumn( 49 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectBySKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT( int val ) { return GetIntColumn( 50 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectBySKILL_DMG_RATE_BREAK_LIMIT( int val ) { return GetIntColumn( 51 ).FindAllRows( val ); }
	public List<NPC_Class_Stat_Data> SelectByHEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT( int val ) { return GetIntColumn( 52 ).FindAllRows( val ); }
	/// <summary>
	/// Column 53 is the last column and the last query; a new column needs a getter and a SelectBy
	/// at the same index.
	/// </summary>
	public List<NPC_Class_Stat_Data> SelectByHEAL_BONUS_RATE_BREAK_LIMIT( int val ) { return GetIntColumn( 53 ).FindAllRows( val ); }
}
