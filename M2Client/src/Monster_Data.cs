/*
 * Maps the "Monster" table onto a view class and a row class built on the M2 base types, using 45
 * columns indexed 0 to 44. Creating the table prepares lookups on ID and NAME only, and
 * GetDataByID and GetDataByNAME then read those two columns for single-row queries. Every other
 * column is searched only through its SelectBy method, which fetches the column by index and
 * returns all matching rows. Monster_Data exposes one property per column at the same index, so
 * both classes must keep their index lists in step.
 */
using M2;
public class Monster_Table : M2TableView<Monster_Table, Monster_Data>
{
	public Monster_Table()
	{
	}

	public override string TableName
	{
		get { return "Monster"; }
	}

	/// <summary>
	/// These are the only two columns with named accessors, and both are used by OnCreate and the
	/// GetDataBy methods.
	/// </summary>
	public M2IntColumn<Monster_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Monster_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Prepares lookups on column 0 and column 1 only, the two columns the GetDataBy methods read.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns the row for an ID through FindRowOrDefault on the column prepared in OnCreate.
	/// </summary>
	public Monster_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}

	/// <summary>
	/// The NAME lookup works the same way on string column 1.
	/// </summary>
	public Monster_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}

	/// <summary>
	/// Each SelectBy call requests its column by index again and returns a list of every row whose
	/// cell equals the argument. An int parameter goes with GetIntColumn and a string parameter
	/// with GetStringColumn, matching the row property's type at the same index.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySTRING(string val) { return GetStringColumn(2).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByICON(string val) { return GetStringColumn(3).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByGRADE(int val) { return GetIntColumn(4).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByLEVEL(int val) { return GetIntColumn(5).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByATTRIBUTE(string val) { return GetStringColumn(6).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByCLASS_TYPE(string val) { return GetStringColumn(7).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByRACE(string val) { return GetStringColumn(8).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySIGHT_RANGE(int val) { return GetIntColumn(9).FindAllRows(val); }
	/// <summary>
	/// Flag-like columns such as ATTACKABLE_ON_HIT_MOTION are stored as strings, so a search must
	/// pass the exact stored text.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectByATTACKABLE_ON_HIT_MOTION(string val) { return GetStringColumn(10).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySTIFF_RESIST(int val) { return GetIntColumn(11).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySKILL_STIFF_RESIST(int val) { return GetIntColumn(12).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBURST_STIFF_RESIST(int val) { return GetIntColumn(13).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByGIANT_MONSTER(string val) { return GetStringColumn(14).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByIGNORE_HEIGHT(string val) { return GetStringColumn(15).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByNO_PUSH(string val) { return GetStringColumn(16).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByNO_ROTATE(string val) { return GetStringColumn(17).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySIGHT_ANGLE(int val) { return GetIntColumn(18).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByTARGET_CHANGE_TYPE(string val) { return GetStringColumn(19).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByTARGET_CHANGE_RATE(int val) { return GetIntColumn(20).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByATK_RND(int val) { return GetIntColumn(21).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMESH(string val) { return GetStringColumn(22).FindAllRows(val); }
	/// <summary>
	/// The three mesh color channels are separate string columns 23, 24 and 25, and they are
	/// searched as text rather than as numbers.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectByMESH_COLORR(string val) { return GetStringColumn(23).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMESH_COLORG(string val) { return GetStringColumn(24).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMESH_COLORB(string val) { return GetStringColumn(25).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBOUNDSIZE(int val) { return GetIntColumn(26).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBASE_SPEED(int val) { return GetIntColumn(27).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMV_SPEED(int val) { return GetIntColumn(28).FindAllRows(val); }
	/// <summary>
	/// POWER is integer column 29, and BLOCKABLE through SUB (30 to 33) are string columns.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectByPOWER(int val) { return GetIntColumn(29).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBLOCKABLE(string val) { return GetStringColumn(30).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByCHARACTER(string val) { return GetStringColumn(31).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMAIN(string val) { return GetStringColumn(32).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySUB(string val) { return GetStringColumn(33).FindAllRows(val); }
	/// <summary>
	/// SCALE, MAIN_SCALE and SUB_SCALE are integer columns 34 to 36, kept apart from the string
	/// MAIN and SUB columns 32 and 33.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectBySCALE(int val) { return GetIntColumn(34).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByMAIN_SCALE(int val) { return GetIntColumn(35).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySUB_SCALE(int val) { return GetIntColumn(36).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByGAUGE_UPPER(int val) { return GetIntColumn(37).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByHP_GAUGE_COUNT(int val) { return GetIntColumn(38).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySTAT_GROUP(string val) { return GetStringColumn(39).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectBySKILL_GROUP(string val) { return GetStringColumn(40).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBALLOON_DIALOG(string val) { return GetStringColumn(41).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByNAME_TAG(string val) { return GetStringColumn(42).FindAllRows(val); }
	public System.Collections.Generic.List<Monster_Data> SelectByBOSS_INTRO_TAG_NAME(string val) { return GetStringColumn(43).FindAllRows(val); }
	/// <summary>
	/// Column 44 is the highest index either class reads.
	/// </summary>
	public System.Collections.Generic.List<Monster_Data> SelectByIGNORE_STATE_SKILL(string val) { return GetStringColumn(44).FindAllRows(val); }
}

/// <summary>
/// Row type paired with Monster_Table through the shared generic arguments. Each property reads its
/// cell on every access, with no caching.
/// </summary>
public class Monster_Data : M2TableRow<Monster_Table, Monster_Data>
{
	public Monster_Data()
	{
	}

	/// <summary>
	/// Integer cells come back as M2Int, while the matching SelectBy methods take plain int values.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	/// <summary>
	/// STRING names a column; it reads the string cell at index 2.
	/// </summary>
	public string STRING { get { return GetStringValue(2); } }
	public string ICON { get { return GetStringValue(3); } }
	public M2Int GRADE { get { return GetIntValue(4); } }
	public M2Int LEVEL { get { return GetIntValue(5); } }
	public string ATTRIBUTE { get { return GetStringValue(6); } }
	public string CLASS_TYPE { get { return GetStringValue(7); } }
	public string RACE { get { return GetStringValue(8); } }
	public M2Int SIGHT_RANGE { get { return GetIntValue(9); } }
	public string ATTACKABLE_ON_HIT_MOTION { get { return GetStringValue(10); } }
	public M2Int STIFF_RESIST { get { return GetIntValue(11); } }
	public M2Int SKILL_STIFF_RESIST { get { return GetIntValue(12); } }
	public M2Int BURST_STIFF_RESIST { get { return GetIntValue(13); } }
	public string GIANT_MONSTER { get { return GetStringValue(14); } }
	public string IGNORE_HEIGHT { get { return GetStringValue(15); } }
	public string NO_PUSH { get { return GetStringValue(16); } }
	public string NO_ROTATE { get { return GetStringValue(17); } }
	public M2Int SIGHT_ANGLE { get { return GetIntValue(18); } }
	/// <summary>
	/// TARGET_CHANGE_TYPE is text, while the paired TARGET_CHANGE_RATE at the next index, 20, is an
	/// integer.
	/// </summary>
	public string TARGET_CHANGE_TYPE { get { return GetStringValue(19); } }
	public M2Int TARGET_CHANGE_RATE { get { return GetIntValue(20); } }
	public M2Int ATK_RND { get { return GetIntValue(21); } }
	public string MESH { get { return GetStringValue(22); } }
	/// <summary>
	/// Colors come back as three strings, so any numeric use must parse them.
	/// </summary>
	public string MESH_COLORR { get { return GetStringValue(23); } }
	public string MESH_COLORG { get { return GetStringValue(24); } }
	public string MESH_COLORB { get { return GetStringValue(25); } }
	public M2Int BOUNDSIZE { get { return GetIntValue(26); } }
	public M2Int BASE_SPEED { get { return GetIntValue(27); } }
	public M2Int MV_SPEED { get { return GetIntValue(28); } }
	public M2Int POWER { get { return GetIntValue(29); } }
	public string BLOCKABLE { get { return GetStringValue(30); } }
	public string CHARACTER { get { return GetStringValue(31); } }
	public string MAIN { get { return GetStringValue(32); } }
	public string SUB { get { return GetStringValue(33); } }
	/// <summary>
	/// SCALE (34) through HP_GAUGE_COUNT (38) are integers, and from STAT_GROUP (39) to the end
	/// every column is a string.
	/// </summary>
	public M2Int SCALE { get { return GetIntValue(34); } }
	public M2Int MAIN_SCALE { get { return GetIntValue(35); } }
	public M2Int SUB_SCALE { get { return GetIntValue(36); } }
	public M2Int GAUGE_UPPER { get { return GetIntValue(37); } }
	public M2Int HP_GAUGE_COUNT { get { return GetIntValue(38); } }
	public string STAT_GROUP { get { return GetStringValue(39); } }
	public string SKILL_GROUP { get { return GetStringValue(40); } }
	public string BALLOON_DIALOG { get { return GetStringValue(41); } }
	public string NAME_TAG { get { return GetStringValue(42); } }
	public string BOSS_INTRO_TAG_NAME { get { return GetStringValue(43); } }
	/// <summary>
	/// The last property reads column 44, the same cell SelectByIGNORE_STATE_SKILL searches.
	/// </summary>
	public string IGNORE_STATE_SKILL { get { return GetStringValue(44); } }
}
