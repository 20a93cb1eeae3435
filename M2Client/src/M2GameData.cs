/*
 * Defines typed access to four named data tables: PC_Class_Stat, PC_Preview, Personality and
 * Player_Name. Each table is a pair of classes: a table class built on M2TableView that queries
 * columns by position, and a row class built on M2TableRow whose properties read one cell by the
 * same position. Each table's OnCreate prepares a lookup on one or two columns, and its GetDataBy
 * methods then fetch one row through that column. Its SelectBy methods ask a column for all rows
 * holding a value and return them as a list. Because column positions are written out in both
 * classes of a pair, a layout change must be mirrored in both.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// Table view for the PC_Class_Stat table. It has 57 columns, numbered 0 through 56. Column 1
/// (CLASS) is read as a string and every other column as an integer.
/// </summary>
public class PC_Class_Stat_Table : M2TableView<PC_Class_Stat_Table, PC_Class_Stat_Data>
{
	public PC_Class_Stat_Table()
	{
	}

	/// <summary>
	/// This name is the only thing in the class that ties it to a particular table. Changing it
	/// points every column position below at a different table.
	/// </summary>
	public override string TableName { get { return "PC_Class_Stat"; } }

	/// <summary>
	/// Column 0 holds ID. The property fetches the column anew from GetIntColumn(0) on each read,
	/// so OnCreate and GetDataByID work on the column at the same position.
	/// </summary>
	public M2IntColumn<PC_Class_Stat_Data> rowsByID { get { return GetIntColumn(0); } }

	/// <summary>
	/// Only column 0 gets a lookup here. CLASS, GRADE and the other columns are reached only
	/// through the SelectBy methods.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns the single row found through rowsByID. The int key is converted to M2Int first so
	/// that it matches the column's value type. Use SelectByID instead when every row sharing an ID
	/// is wanted.
	/// </summary>
	public PC_Class_Stat_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault((M2Int)key);
	}
	/// <summary>
	/// Unlike GetDataByID, this returns every row whose column 0 equals val, as a list.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// Column 1 is the only string column in this table, so this is the only selector here that
	/// takes a string and does not convert its argument.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectByCLASS(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// Each int selector from here to the end follows the same pattern: it converts val to M2Int
	/// and matches it against one column. The column number passed to GetIntColumn must equal the
	/// one used by the like-named property in PC_Class_Stat_Data. For example, SelectByATK and ATK
	/// both use column 5.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectByGRADE(int val)
	{
		return GetIntColumn(2).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByMAX_HP(int val)
	{
		return GetIntColumn(3).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByMAX_HP_LV(int val)
	{
		return GetIntColumn(4).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByATK(int val)
	{
		return GetIntColumn(5).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByATK_LV(int val)
	{
		return GetIntColumn(6).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByDEF(int val)
	{
		return GetIntColumn(7).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByDEF_LV(int val)
	{
		return GetIntColumn(8).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI(int val)
	{
		return GetIntColumn(9).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_DMG_RATE(int val)
	{
		return GetIntColumn(10).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByEVA(int val)
	{
		return GetIntColumn(11).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPARRY(int val)
	{
		return GetIntColumn(12).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByBLK(int val)
	{
		return GetIntColumn(13).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByACC(int val)
	{
		return GetIntColumn(14).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByRESISTANCE(int val)
	{
		return GetIntColumn(15).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByATK_SPEED(int val)
	{
		return GetIntColumn(16).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByMV_SPEED(int val)
	{
		return GetIntColumn(17).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_RESISTANCE(int val)
	{
		return GetIntColumn(18).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_LV(int val)
	{
		return GetIntColumn(19).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_RESISTANCE_LV(int val)
	{
		return GetIntColumn(20).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_DMG_RATE_LV(int val)
	{
		return GetIntColumn(21).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByEVA_LV(int val)
	{
		return GetIntColumn(22).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPARRY_LV(int val)
	{
		return GetIntColumn(23).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByBLK_LV(int val)
	{
		return GetIntColumn(24).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByACC_LV(int val)
	{
		return GetIntColumn(25).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByRESISTANCE_LV(int val)
	{
		return GetIntColumn(26).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByDEF_PENETRATION(int val)
	{
		return GetIntColumn(27).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByDEF_PENETRATION_LV(int val)
	{
		return GetIntColumn(28).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySKILL_ACC(int val)
	{
		return GetIntColumn(29).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySKILL_ACC_LV(int val)
	{
		return GetIntColumn(30).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// ADJUST_ATK_SPEED is at column 31, separate from ATK_SPEED at column 16. The two are matched
	/// independently.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectByADJUST_ATK_SPEED(int val)
	{
		return GetIntColumn(31).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// LEVEL_MIN (column 32) and LEVEL_MAX (column 33) are matched by exact value only. Finding the
	/// rows whose range contains a given level has to be done by the caller.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectByLEVEL_MIN(int val)
	{
		return GetIntColumn(32).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByLEVEL_MAX(int val)
	{
		return GetIntColumn(33).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPOWER(int val)
	{
		return GetIntColumn(34).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPOWER_LV(int val)
	{
		return GetIntColumn(35).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByHATE_RATE(int val)
	{
		return GetIntColumn(36).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByHATE_RATE_LV(int val)
	{
		return GetIntColumn(37).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySUB_MAX_HP_REGEN(int val)
	{
		return GetIntColumn(38).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySUB_MAX_HP_REGEN_LV(int val)
	{
		return GetIntColumn(39).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPOWER_BREAK_LIMIT(int val)
	{
		return GetIntColumn(40).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByMAX_HP_BREAK_LIMIT(int val)
	{
		return GetIntColumn(41).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByATK_BREAK_LIMIT(int val)
	{
		return GetIntColumn(42).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByDEF_BREAK_LIMIT(int val)
	{
		return GetIntColumn(43).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_BREAK_LIMIT(int val)
	{
		return GetIntColumn(44).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_RESISTANCE_BREAK_LIMIT(int val)
	{
		return GetIntColumn(45).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByCRI_DMG_RATE_BREAK_LIMIT(int val)
	{
		return GetIntColumn(46).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByEVA_BREAK_LIMIT(int val)
	{
		return GetIntColumn(47).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByPARRY_BREAK_LIMIT(int val)
	{
		return GetIntColumn(48).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByBLK_BREAK_LIMIT(int val)
	{
		return GetIntColumn(49).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByACC_BREAK_LIMIT(int val)
	{
		return GetIntColumn(50).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySKILL_ACC_BREAK_LIMIT(int val)
	{
		return GetIntColumn(51).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByRESISTANCE_BREAK_LIMIT(int val)
	{
		return GetIntColumn(52).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// The last four columns alternate: a _MIN_COUNT column is followed by its matching value
	/// column, at positions 53/54 and 55/56.
	/// </summary>
	public List<PC_Class_Stat_Data> SelectBySKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT(int val)
	{
		return GetIntColumn(53).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectBySKILL_DMG_RATE_BREAK_LIMIT(int val)
	{
		return GetIntColumn(54).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByHEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT(int val)
	{
		return GetIntColumn(55).FindAllRows((M2Int)val);
	}
	public List<PC_Class_Stat_Data> SelectByHEAL_BONUS_RATE_BREAK_LIMIT(int val)
	{
		return GetIntColumn(56).FindAllRows((M2Int)val);
	}
}

/// <summary>
/// Row type for PC_Class_Stat. Each property reads one cell at the position written in it, so
/// property order and Select method numbering must stay in step with the table layout.
/// </summary>
public class PC_Class_Stat_Data : M2TableRow<PC_Class_Stat_Table, PC_Class_Stat_Data>
{
	public PC_Class_Stat_Data()
	{
	}

	/// <summary>
	/// ID sits at column 0, the same column that PC_Class_Stat_Table prepares for lookup.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
	/// <summary>
	/// CLASS uses GetStringValue, not GetIntValue, matching the string column used by
	/// SelectByCLASS.
	/// </summary>
	public string CLASS { get { return GetStringValue(1); } }
	public M2Int GRADE { get { return GetIntValue(2); } }
	public M2Int MAX_HP { get { return GetIntValue(3); } }
	public M2Int MAX_HP_LV { get { return GetIntValue(4); } }
	public M2Int ATK { get { return GetIntValue(5); } }
	public M2Int ATK_LV { get { return GetIntValue(6); } }
	public M2Int DEF { get { return GetIntValue(7); } }
	public M2Int DEF_LV { get { return GetIntValue(8); } }
	public M2Int CRI { get { return GetIntValue(9); } }
	public M2Int CRI_DMG_RATE { get { return GetIntValue(10); } }
	public M2Int EVA { get { return GetIntValue(11); } }
	public M2Int PARRY { get { return GetIntValue(12); } }
	public M2Int BLK { get { return GetIntValue(13); } }
	public M2Int ACC { get { return GetIntValue(14); } }
	public M2Int RESISTANCE { get { return GetIntValue(15); } }
	public M2Int ATK_SPEED { get { return GetIntValue(16); } }
	public M2Int MV_SPEED { get { return GetIntValue(17); } }
	public M2Int CRI_RESISTANCE { get { return GetIntValue(18); } }
	public M2Int CRI_LV { get { return GetIntValue(19); } }
	public M2Int CRI_RESISTANCE_LV { get { return GetIntValue(20); } }
	public M2Int CRI_DMG_RATE_LV { get { return GetIntValue(21); } }
	public M2Int EVA_LV { get { return GetIntValue(22); } }
	public M2Int PARRY_LV { get { return GetIntValue(23); } }
	public M2Int BLK_LV { get { return GetIntValue(24); } }
	public M2Int ACC_LV { get { return GetIntValue(25); } }
	public M2Int RESISTANCE_LV { get { return GetIntValue(26); } }
	public M2Int DEF_PENETRATION { get { return GetIntValue(27); } }
	public M2Int DEF_PENETRATION_LV { get { return GetIntValue(28); } }
	public M2Int SKILL_ACC { get { return GetIntValue(29); } }
	public M2Int SKILL_ACC_LV { get { return GetIntValue(30); } }
	public M2Int ADJUST_ATK_SPEED { get { return GetIntValue(31); } }
	/// <summary>
	/// LEVEL_MIN and LEVEL_MAX are plain cells read independently. Nothing in this class checks
	/// that the one is not above the other.
	/// </summary>
	public M2Int LEVEL_MIN { get { return GetIntValue(32); } }
	public M2Int LEVEL_MAX { get { return GetIntValue(33); } }
	public M2Int POWER { get { return GetIntValue(34); } }
	public M2Int POWER_LV { get { return GetIntValue(35); } }
	public M2Int HATE_RATE { get { return GetIntValue(36); } }
	public M2Int HATE_RATE_LV { get { return GetIntValue(37); } }
	public M2Int SUB_MAX_HP_REGEN { get { return GetIntValue(38); } }
	public M2Int SUB_MAX_HP_REGEN_LV { get { return GetIntValue(39); } }
	public M2Int POWER_BREAK_LIMIT { get { return GetIntValue(40); } }
	public M2Int MAX_HP_BREAK_LIMIT { get { return GetIntValue(41); } }
	public M2Int ATK_BREAK_LIMIT { get { return GetIntValue(42); } }
	public M2Int DEF_BREAK_LIMIT { get { return GetIntValue(43); } }
	public M2Int CRI_BREAK_LIMIT { get { return GetIntValue(44); } }
	public M2Int CRI_RESISTANCE_BREAK_LIMIT { get { return GetIntValue(45); } }
	public M2Int CRI_DMG_RATE_BREAK_LIMIT { get { return GetIntValue(46); } }
	public M2Int EVA_BREAK_LIMIT { get { return GetIntValue(47); } }
	public M2Int PARRY_BREAK_LIMIT { get { return GetIntValue(48); } }
	public M2Int BLK_BREAK_LIMIT { get { return GetIntValue(49); } }
	public M2Int ACC_BREAK_LIMIT { get { return GetIntValue(50); } }
	public M2Int SKILL_ACC_BREAK_LIMIT { get { return GetIntValue(51); } }
	public M2Int RESISTANCE_BREAK_LIMIT { get { return GetIntValue(52); } }
	public M2Int SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT { get { return GetIntValue(53); } }
	public M2Int SKILL_DMG_RATE_BREAK_LIMIT { get { return GetIntValue(54); } }
	public M2Int HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT { get { return GetIntValue(55); } }
	/// <summary>
	/// HEAL_BONUS_RATE_BREAK_LIMIT is the highest column, 56. A new column would start at 57 in
	/// both this class and the table.
	/// </summary>
	public M2Int HEAL_BONUS_RATE_BREAK_LIMIT { get { return GetIntValue(56); } }

}

/// <summary>
/// Table view for PC_Preview. Its columns are interleaved: ID is at 0, CELESTIAL_PREVIEW entries at
/// the odd positions 1 to 9, DEMONIC_PREVIEW entries at the even positions 2 to 10, and CLASS last
/// at 11.
/// </summary>
public class PC_Preview_Table : M2TableView<PC_Preview_Table, PC_Preview_Data>
{
	public PC_Preview_Table()
	{
	}

	public override string TableName { get { return "PC_Preview"; } }

	/// <summary>
	/// The key column is 11, not 1. Column 1 is the first CELESTIAL_PREVIEW cell.
	/// </summary>
	public M2StringColumn<PC_Preview_Data> rowsByCLASS { get { return GetStringColumn(11); } }

	/// <summary>
	/// Only CLASS gets a lookup. ID is reachable only through SelectByID.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByCLASS.PrepareLookUp(true);
	}

	/// <summary>
	/// Looks up one row by its CLASS string through the column prepared in OnCreate. No ID-based
	/// single-row lookup exists for this table.
	/// </summary>
	public PC_Preview_Data GetDataByCLASS(string key)
	{
		return rowsByCLASS.FindRowOrDefault(key);
	}
	public List<PC_Preview_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	public List<PC_Preview_Data> SelectByCLASS(string val)
	{
		return GetStringColumn(11).FindAllRows(val);
	}
	/// <summary>
	/// The five CELESTIAL selectors map 01 to 05 onto columns 1, 3, 5, 7 and 9. For example, _03 is
	/// 1 + 2×2 = 5.
	/// </summary>
	public List<PC_Preview_Data> SelectByCELESTIAL_PREVIEW_01(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByCELESTIAL_PREVIEW_02(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByCELESTIAL_PREVIEW_03(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByCELESTIAL_PREVIEW_04(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByCELESTIAL_PREVIEW_05(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}
	/// <summary>
	/// The five DEMONIC selectors map 01 to 05 onto columns 2, 4, 6, 8 and 10. For example, _04 is
	/// 2 + 2×3 = 8.
	/// </summary>
	public List<PC_Preview_Data> SelectByDEMONIC_PREVIEW_01(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByDEMONIC_PREVIEW_02(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByDEMONIC_PREVIEW_03(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByDEMONIC_PREVIEW_04(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public List<PC_Preview_Data> SelectByDEMONIC_PREVIEW_05(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
}

/// <summary>
/// Row type for PC_Preview. It exposes the ten preview cells as two five-entry string arrays rather
/// than ten separate properties.
/// </summary>
public class PC_Preview_Data : M2TableRow<PC_Preview_Table, PC_Preview_Data>
{
	/// <summary>
	/// Caches for the two arrays. Each stays null until its property is first read.
	/// </summary>
	string[] mCELESTIAL_PREVIEW_;
	string[] mDEMONIC_PREVIEW_;
	public PC_Preview_Data()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string CLASS { get { return GetStringValue(11); } }
	/// <summary>
	/// Built on first read from columns 1, 3, 5, 7 and 9, the same columns as
	/// SelectByCELESTIAL_PREVIEW_01 to _05. Later reads return the same cached array, so a caller
	/// that writes into it changes what every later reader of this row sees.
	/// </summary>
	public string[] CELESTIAL_PREVIEW_ { get { return mCELESTIAL_PREVIEW_ ?? (mCELESTIAL_PREVIEW_ = GetStringArray(new int[] { 1, 3, 5, 7, 9 })); } }
	/// <summary>
	/// Same caching as CELESTIAL_PREVIEW_, but over the even columns 2, 4, 6, 8 and 10. Once built,
	/// the array is not rebuilt from the row.
	/// </summary>
	public string[] DEMONIC_PREVIEW_ { get { return mDEMONIC_PREVIEW_ ?? (mDEMONIC_PREVIEW_ = GetStringArray(new int[] { 2, 4, 6, 8, 10 })); } }

}

/// <summary>
/// Table view for Personality. This is the only table here with lookups prepared on two columns.
/// </summary>
public class Personality_Table : M2TableView<Personality_Table, Personality_Data>
{
	public Personality_Table()
	{
	}

	public override string TableName { get { return "Personality"; } }

	/// <summary>
	/// ID (column 0) and NAME (column 1) each back their own single-row lookup.
	/// </summary>
	public M2IntColumn<Personality_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Personality_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Both lookups are prepared here. GetDataByID and GetDataByNAME each go through the column
	/// prepared for them.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row by integer ID, converted to M2Int for matching.
	/// </summary>
	public Personality_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault((M2Int)key);
	}
	/// <summary>
	/// Returns one row by NAME string, which is passed to the column unchanged.
	/// </summary>
	public Personality_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}
	public List<Personality_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	public List<Personality_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// Columns 2 through 6 are all strings with no prepared lookup, so they are reachable only
	/// through these list-returning selectors.
	/// </summary>
	public List<Personality_Data> SelectByGENDER(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Personality_Data> SelectByPERSONALITY(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public List<Personality_Data> SelectByPC_BALLOON_DIALOG(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<Personality_Data> SelectByNPC_BALLOON_DIALOG(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public List<Personality_Data> SelectByUSE_PC(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
}

/// <summary>
/// Row type for Personality. Column 0 is an integer and columns 1 to 6 are strings, matching the
/// table's selectors position for position.
/// </summary>
public class Personality_Data : M2TableRow<Personality_Table, Personality_Data>
{
	public Personality_Data()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string GENDER { get { return GetStringValue(2); } }
	public string PERSONALITY { get { return GetStringValue(3); } }
	public string PC_BALLOON_DIALOG { get { return GetStringValue(4); } }
	public string NPC_BALLOON_DIALOG { get { return GetStringValue(5); } }
	public string USE_PC { get { return GetStringValue(6); } }

}

/// <summary>
/// Table view for Player_Name, which has four columns: ID, NICKNAME, GENDER and NAME.
/// </summary>
public class Player_Name_Table : M2TableView<Player_Name_Table, Player_Name_Data>
{
	public Player_Name_Table()
	{
	}

	public override string TableName { get { return "Player_Name"; } }

	/// <summary>
	/// Only ID has a prepared lookup. Unlike Personality, NAME here is at column 3 and has none.
	/// </summary>
	public M2IntColumn<Player_Name_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row by ID through the column OnCreate prepares.
	/// </summary>
	public Player_Name_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault((M2Int)key);
	}
	public List<Player_Name_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// NICKNAME (column 1) and NAME (column 3) are separate columns. A value matched in one is not
	/// searched for in the other.
	/// </summary>
	public List<Player_Name_Data> SelectByNICKNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Player_Name_Data> SelectByGENDER(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Player_Name_Data> SelectByNAME(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
}

/// <summary>
/// Row type for Player_Name. Its four properties read columns 0 to 3 in the same positions the
/// table's selectors use.
/// </summary>
public class Player_Name_Data : M2TableRow<Player_Name_Table, Player_Name_Data>
{
	public Player_Name_Data()
	{
	}

	/// <summary>
	/// ID is the only integer cell. The three string cells follow at columns 1, 2 and 3.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
	public string NICKNAME { get { return GetStringValue(1); } }
	public string GENDER { get { return GetStringValue(2); } }
	public string NAME { get { return GetStringValue(3); } }

}
