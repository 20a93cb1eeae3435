/*
 * Exposes one row of the NPC class stat table as typed properties; each getter asks the base
 * M2TableRow for its column by index every time it is read, and this class caches nothing. There
 * are 54 columns, numbered 0 to 53 without gaps: the ID key, the NAME text, stat columns each
 * paired with a _LV column, a run of _BREAK_LIMIT columns, and two MIN_COUNT/value pairs.
 * NPC_Class_Stat_Table indexes column 0 for lookups and returns these rows from its queries.
 */
using M2;

/// <summary>
/// One row of the NPC_Class_Stat table. Each getter reads a fixed column index that must match NPC_Class_Stat_Table.
/// </summary>
public class NPC_Class_Stat_Data : M2TableRow<NPC_Class_Stat_Table, NPC_Class_Stat_Data> {
	/// <summary>
	/// The constructor does no work; all data comes from the base row through the index-based
	/// getters.
	/// </summary>
	public NPC_Class_Stat_Data()
	{
	}

	/// <summary>
	/// Column 0 is the key that NPC_Class_Stat_Table.rowsByID and GetDataByID look up, so IDs must
	/// be unique for one-row lookups to be meaningful.
	/// </summary>
	public M2Int ID { get { return GetIntValue( 0 ); } }
	/// <summary>
	/// Column 1 is the only text column and is read with GetStringValue; the table's SelectByNAME
	/// uses GetStringColumn(1), so a change of type here must be matched there.
	/// </summary>
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int LEVEL_MIN { get { return GetIntValue( 2 ); } }
	public M2Int LEVEL_MAX { get { return GetIntValue( 3 ); } }
	/// <summary>
	/// Columns 4 to 36 alternate between a stat and its _LV partner, so any stat's partner sits at
	/// the next index (for example MAX_HP 4, MAX_HP_LV 5).
	/// </summary>
	public M2Int MAX_HP { get { return GetIntValue( 4 ); } }
	public M2Int MAX_HP_LV { get { return GetIntValue( 5 ); } }
	public M2Int ATK { get { return GetIntValue( 6 ); } }
	public M2Int ATK_LV { get { return GetIntValue( 7 ); } }
	public M2Int DEF { get { return GetIntValue( 8 ); } }
	public M2Int DEF_LV { get { return GetIntValue( 9 ); } }
	public M2Int CRI { get { return GetIntValue( 10 ); } }
	public M2Int CRI_LV { get { return GetIntValue( 11 ); } }
	public M2Int CRI_DMG_RATE { get { return GetIntValue( 12 ); } }
	public M2Int CRI_DMG_RATE_LV { get { return GetIntValue( 13 ); } }
	public M2Int EVA { get { return GetIntValue( 14 ); } }
	public M2Int EVA_LV { get { return GetIntValue( 15 ); } }
	public M2Int PARRY { get { return GetIntValue( 16 ); } }
	public M2Int PARRY_LV { get { return GetIntValue( 17 ); } }
	public M2Int BLK { get { return GetIntValue( 18 ); } }
	public M2Int BLK_LV { get { return GetIntValue( 19 ); } }
	public M2Int ACC { get { return GetIntValue( 20 ); } }
	public M2Int ACC_LV { get { return GetIntValue( 21 ); } }
	public M2Int RESISTANCE { get { return GetIntValue( 22 ); } }
	public M2Int RESISTANCE_LV { get { return GetIntValue( 23 ); } }
	public M2Int CRI_RESISTANCE { get { return GetIntValue( 24 ); } }
	public M2Int CRI_RESISTANCE_LV { get { return GetIntValue( 25 ); } }
	public M2Int DEF_PENETRATION { get { return GetIntValue( 26 ); } }
	public M2Int DEF_PENETRATION_LV { get { return GetIntValue( 27 ); } }
	public M2Int SKILL_ACC { get { return GetIntValue( 28 ); } }
	public M2Int SKILL_ACC_LV { get { return GetIntValue( 29 ); } }
	public M2Int ATK_SPEED { get { return GetIntValue( 30 ); } }
	public M2Int ADJUST_ATK_SPEED { get { return GetIntValue( 31 ); } }
	public M2Int MV_SPEED { get { return GetIntValue( 32 ); } }
	public M2Int HATE_RATE { get { return GetIntValue( 33 ); } }
	public M2Int HATE_RATE_LV { get { return GetIntValue( 34 ); } }
	public M2Int POWER { get { return GetIntValue( 35 ); } }
	public M2Int POWER_LV { get { return GetIntValue( 36 ); } }
	/// <summary>
	/// From column 37 the stats are no longer paired; columns 37 to 49 each hold one break-limit
	/// value.
	/// </summary>
	public M2Int POWER_BREAK_LIMIT { get { return GetIntValue( 37 ); } }
	public M2Int MAX_HP_BREAK_LIMIT { get { return GetIntValue( 38 ); } }
	public M2Int ATK_BREAK_LIMIT { get { return GetIntValue( 39 ); } }
	public M2Int DEF_BREAK_LIMIT { get { return GetIntValue( 40 ); } }
	public M2Int CRI_BREAK_LIMIT { get { return GetIntValue( 41 ); } }
	public M2Int CRI_RESISTANCE_BREAK_LIMIT { get { return GetIntValue( 42 ); } }
	public M2Int CRI_DMG_RATE_BREAK_LIMIT { get { return GetIntValue( 43 ); } }
	public M2Int EVA_BREAK_LIMIT { get { return GetIntValue( 44 ); } }
	public M2Int PARRY_BREAK_LIMIT { get { return GetIntValue( 45 ); } }
	public M2Int BLK_BREAK_LIMIT { get { return GetIntValue( 46 ); } }
	public M2Int ACC_BREAK_LIMIT { get { return GetIntValue( 47 ); } }
	public M2Int SKILL_ACC_BREAK_LIMIT { get { return GetIntValue( 48 ); } }
	public M2Int RESISTANCE_BREAK_LIMIT { get { return GetIntValue( 49 ); } }
	/// <summary>
	/// Columns 50 to 53 form two MIN_COUNT/value pairs, and column 53 is the last; a new column
	/// goes at 54 in both this class and the table.
	/// </summary>
	public M2Int SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT { get { return GetIntValue( 50 ); } }
	public M2Int SKILL_DMG_RATE_BREAK_LIMIT { get { return GetIntValue( 51 ); } }
	public M2Int HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT { get { return GetIntValue( 52 ); } }
	public M2Int HEAL_BONUS_RATE_BREAK_LIMIT { get { return GetIntValue( 53 ); } }
}
