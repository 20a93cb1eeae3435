/*
 * Gives typed, read-only access to three tables built on the M2 table framework: SharedConfig,
 * Shop_Bonus and Skill. Each table class names its table and prepares a lookup on its key column
 * or columns in OnCreate. GetDataBy methods then use that lookup to return one row, while SelectBy
 * methods return every row whose given column equals a value. Each row class reads its cells by
 * fixed column index, and groups of repeated columns are gathered into arrays that are built on
 * first read and then cached. The table class and its row class agree only through these hardcoded
 * indexes, so a column change must be made in both.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// Name-keyed view of SharedConfig, where column 0 is NAME, column 1 a string value and column 2 an
/// int value.
/// </summary>
public class SharedConfig_Table : M2TableView<SharedConfig_Table, SharedConfig_Data>
{
	public SharedConfig_Table() { }

	public override string TableName
	{
		get { return "SharedConfig"; }
	}

	/// <summary>
	/// Builds a typed handle to column 0 on each access instead of storing it. OnCreate and
	/// GetDataByNAME both go through this property.
	/// </summary>
	public M2StringColumn<SharedConfig_Data> rowsByNAME
	{
		get { return GetStringColumn(0); }
	}


	/// <summary>
	/// GetDataByNAME depends on the lookup prepared here on column 0. Another key column would need
	/// its own PrepareLookUp call in this override, as Skill_Table does for two columns.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns FindRowOrDefault's single result for the key from the prepared column-0 lookup. When
	/// several rows share a name, only SelectByNAME returns all of them.
	/// </summary>
	public SharedConfig_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}

	/// <summary>
	/// Searches the same column as rowsByNAME, but fetches it by index and returns every matching
	/// row in a List.
	/// </summary>
	public List<SharedConfig_Data> SelectByNAME(string val)
	{
		return GetStringColumn(0).FindAllRows(val);
	}

	public List<SharedConfig_Data> SelectBySTRINGVALUE(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	/// <summary>
	/// The int argument is cast to M2Int, the type the int columns hold. Every int selector below
	/// converts its argument the same way before calling FindAllRows.
	/// </summary>
	public List<SharedConfig_Data> SelectByINTVALUE(int val)
	{
		return GetIntColumn(2).FindAllRows((M2Int)val);
	}
}

/// <summary>
/// One SharedConfig row. Each property reads its cell at the same column index that the matching
/// SelectBy method in SharedConfig_Table searches.
/// </summary>
public class SharedConfig_Data : M2TableRow<SharedConfig_Table, SharedConfig_Data>
{
	public SharedConfig_Data() {}

	public string NAME
	{
		get { return GetStringValue(0); }
	}

	public string STRINGVALUE
	{
		get { return GetStringValue(1); }
	}

	public M2Int INTVALUE
	{
		get { return GetIntValue(2); }
	}

}

/// <summary>
/// ID-keyed view of Shop_Bonus. Columns 3 to 8 hold two slots of three fields each (point value,
/// reward, reward value), stored slot by slot: slot 1 uses columns 3, 4 and 5, and slot 2 uses 6, 7
/// and 8.
/// </summary>
public class Shop_Bonus_Table : M2TableView<Shop_Bonus_Table, Shop_Bonus_Data>
{
	public Shop_Bonus_Table() { }

	public override string TableName
	{
		get { return "Shop_Bonus"; }
	}

	public M2IntColumn<Shop_Bonus_Data> rowsByID
	{
		get { return GetIntColumn(0); }
	}


	/// <summary>
	/// Only ID gets a prepared lookup, so GetDataByID is the only keyed search. Every other column
	/// is reached through a SelectBy method.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Casts the key to M2Int, then asks the ID lookup prepared in OnCreate for one row.
	/// </summary>
	public Shop_Bonus_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault((M2Int)key);
	}

	public List<Shop_Bonus_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}

	public List<Shop_Bonus_Data> SelectBySHOP_CATEGORY(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_POINT(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_POINT_VALUE_1(int val)
	{
		return GetIntColumn(3).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// Slot 2's point value sits at column 6, three past slot 1's column 3, because each slot keeps
	/// its three columns together.
	/// </summary>
	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_POINT_VALUE_2(int val)
	{
		return GetIntColumn(6).FindAllRows((M2Int)val);
	}

	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_REWARD_1(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	/// <summary>
	/// Reward slot 2 is column 7, which is 4 + 3, following the same three-column step as the point
	/// values.
	/// </summary>
	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_REWARD_2(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}

	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_REWARD_VALUE_1(int val)
	{
		return GetIntColumn(5).FindAllRows((M2Int)val);
	}
	public List<Shop_Bonus_Data> SelectByOBJECT_BONUS_REWARD_VALUE_2(int val)
	{
		return GetIntColumn(8).FindAllRows((M2Int)val);
	}
}

/// <summary>
/// One Shop_Bonus row. The two bonus slots are exposed as parallel two-element arrays instead of
/// separate properties.
/// </summary>
public class Shop_Bonus_Data : M2TableRow<Shop_Bonus_Table, Shop_Bonus_Data>
{
	public Shop_Bonus_Data() {}

	public  M2Int ID
	{
		get { return GetIntValue(0); }
	}

	public string SHOP_CATEGORY
	{
		get { return GetStringValue(1); }
	}

	public string OBJECT_BONUS_POINT
	{
		get { return GetStringValue(2); }
	}

	/// <summary>
	/// Cache for the slot array. It stays null until the property is first read.
	/// </summary>
	private M2Int[] mOBJECT_BONUS_POINT_VALUE_;
	public M2Int[] OBJECT_BONUS_POINT_VALUE_
	{
		// On first read, GetIntArray gathers columns 3 and 6 into an array, with index 0 for slot
		// 1 and index 1 for slot 2. Later reads return the same cached array, so an element a
		// caller changes is seen by every later reader of this row.
		get { return mOBJECT_BONUS_POINT_VALUE_ ?? (mOBJECT_BONUS_POINT_VALUE_ = GetIntArray(new int[] { 3, 6 })); }
	}

	private string[] mOBJECT_BONUS_REWARD_;
	public string[] OBJECT_BONUS_REWARD_
	{
		// Built the same way from columns 4 and 7, so OBJECT_BONUS_REWARD_[1] is the cell in
		// column 7.
		get { return mOBJECT_BONUS_REWARD_ ?? (mOBJECT_BONUS_REWARD_ = GetStringArray(new int[] { 4, 7 })); }
	}

	private M2Int[] mOBJECT_BONUS_REWARD_VALUE_;
	public M2Int[] OBJECT_BONUS_REWARD_VALUE_
	{
		// Uses columns 5 and 8. Index i means the same slot across all three arrays, so slot 2's
		// point value, reward and reward value are element 1 of each.
		get { return mOBJECT_BONUS_REWARD_VALUE_ ?? (mOBJECT_BONUS_REWARD_VALUE_ = GetIntArray(new int[] { 5, 8 })); }
	}

}

/// <summary>
/// View of the Skill table, with lookups on two keys, ID in column 0 and NAME in column 1. Its
/// selectors cover every column from 0 to 84. Repeated effect fields come in three slots laid out
/// at fixed strides, which the Array Selector region follows.
/// </summary>
public class Skill_Table : M2TableView<Skill_Table, Skill_Data>
{
	public Skill_Table() { }

	public override string TableName
	{
		get { return "Skill"; }
	}

	public M2IntColumn<Skill_Data> rowsByID
	{
		get { return GetIntColumn(0); }
	}
	public M2StringColumn<Skill_Data> rowsByNAME
	{
		get { return GetStringColumn(1); }
	}


	/// <summary>
	/// Both key columns get a lookup here. GetDataByID and GetDataByNAME each rely on their own, so
	/// removing either line affects only that one method.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Casts the key to M2Int before using the column-0 lookup, like the other int-keyed tables.
	/// </summary>
	public Skill_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault((M2Int)key);
	}
	/// <summary>
	/// Uses the column-1 lookup. When several rows share a name, SelectByNAME returns all of them.
	/// </summary>
	public Skill_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}

	public List<Skill_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySTRING_DESC(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<Skill_Data> SelectByICON(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}

	public List<Skill_Data> SelectByGRADE(int val)
	{
		return GetIntColumn(5).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByTYPE(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_GROUP(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}

	public List<Skill_Data> SelectByPRE_SKILL_GROUP(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_ACC(int val)
	{
		return GetIntColumn(9).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByAI_TYPE(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}

	public List<Skill_Data> SelectByTARGET_CHANGE_ADJ(int val)
	{
		return GetIntColumn(11).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectBySKILL_COND(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_COND_OBJECT(string val)
	{
		return GetStringColumn(13).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_RATE(int val)
	{
		return GetIntColumn(14).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByCOOLTIME(int val)
	{
		return GetIntColumn(15).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByDURATION(int val)
	{
		return GetIntColumn(16).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByCHECKTIME(int val)
	{
		return GetIntColumn(17).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByTARGET(string val)
	{
		return GetStringColumn(18).FindAllRows(val);
	}

	public List<Skill_Data> SelectByMAX_COUNT(int val)
	{
		return GetIntColumn(19).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectBySKILL_HATE(int val)
	{
		return GetIntColumn(20).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectBySKILL_FX(string val)
	{
		return GetStringColumn(21).FindAllRows(val);
	}

	public List<Skill_Data> SelectByCRI_ADJ(int val)
	{
		return GetIntColumn(22).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByNO_DEF_RATE(int val)
	{
		return GetIntColumn(23).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectBySTACK_CHECK(string val)
	{
		return GetStringColumn(24).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_LEVEL_UP_TYPE(string val)
	{
		return GetStringColumn(25).FindAllRows(val);
	}

	/// <summary>
	/// Columns 50 to 58 are single fields placed after the three effect slots in columns 26 to 49,
	/// which is why the indexes jump from 25 to 50 here.
	/// </summary>
	public List<Skill_Data> SelectBySUB_SKILL_COND(string val)
	{
		return GetStringColumn(50).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySUB_SKILL(string val)
	{
		return GetStringColumn(51).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySUB_SKILL_COND2(string val)
	{
		return GetStringColumn(52).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySUB_SKILL2(string val)
	{
		return GetStringColumn(53).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_LEVEL_UP_COST(string val)
	{
		return GetStringColumn(54).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySKILL_POWER(string val)
	{
		return GetStringColumn(55).FindAllRows(val);
	}

	public List<Skill_Data> SelectByATTRIBUTE(string val)
	{
		return GetStringColumn(56).FindAllRows(val);
	}

	public List<Skill_Data> SelectByTARGET_COND(string val)
	{
		return GetStringColumn(57).FindAllRows(val);
	}

	public List<Skill_Data> SelectByTARGET_COND_TYPE(string val)
	{
		return GetStringColumn(58).FindAllRows(val);
	}

	/// <summary>
	/// Columns 71 to 73 sit between the stat and count condition slots (59 to 70) and the count
	/// min/max pairs (74 to 79).
	/// </summary>
	public List<Skill_Data> SelectBySLOWMOTION(string val)
	{
		return GetStringColumn(71).FindAllRows(val);
	}

	public List<Skill_Data> SelectByFADEOUT(string val)
	{
		return GetStringColumn(72).FindAllRows(val);
	}

	public List<Skill_Data> SelectByCAMERASHAKE(string val)
	{
		return GetStringColumn(73).FindAllRows(val);
	}

	/// <summary>
	/// Columns 80 to 84 are the last single fields, after every slot group.
	/// </summary>
	public List<Skill_Data> SelectByTARGET_SEARCH_TYPE(string val)
	{
		return GetStringColumn(80).FindAllRows(val);
	}

	public List<Skill_Data> SelectByFLY_DEATH(string val)
	{
		return GetStringColumn(81).FindAllRows(val);
	}

	public List<Skill_Data> SelectBySTIFFEN_RATE_ADJ(int val)
	{
		return GetIntColumn(82).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByPASSIVE_ACTIVE_CONTENTS(string val)
	{
		return GetStringColumn(83).FindAllRows(val);
	}

	public List<Skill_Data> SelectByBASE_STATS_ICON(string val)
	{
		return GetStringColumn(84).FindAllRows(val);
	}

	#region Array Selector
	/// <summary>
	/// Each set of three selectors searches one field across the three effect slots. In columns 26
	/// to 49 a slot spans 8 columns, so EFFECT_COND1 is 26, EFFECT_COND2 is 26 + 8 = 34 and
	/// EFFECT_COND3 is 34 + 8 = 42.
	/// </summary>
	public List<Skill_Data> SelectByEFFECT_COND1(string val)
	{
		return GetStringColumn(26).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COND2(string val)
	{
		return GetStringColumn(34).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COND3(string val)
	{
		return GetStringColumn(42).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_RATE1(int val)
	{
		return GetIntColumn(27).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_RATE2(int val)
	{
		return GetIntColumn(35).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_RATE3(int val)
	{
		return GetIntColumn(43).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByEFFECT1(string val)
	{
		return GetStringColumn(28).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT2(string val)
	{
		return GetStringColumn(36).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT3(string val)
	{
		return GetStringColumn(44).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_BASE_STAT1(string val)
	{
		return GetStringColumn(29).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_BASE_STAT2(string val)
	{
		return GetStringColumn(37).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_BASE_STAT3(string val)
	{
		return GetStringColumn(45).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_STAT1(string val)
	{
		return GetStringColumn(30).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT2(string val)
	{
		return GetStringColumn(38).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT3(string val)
	{
		return GetStringColumn(46).FindAllRows(val);
	}

	/// <summary>
	/// EFFECT_BASE holds ints, so its selectors cast to M2Int, unlike the string fields of the same
	/// slots. Its columns are 31, 39 and 47, stepping by 8.
	/// </summary>
	public List<Skill_Data> SelectByEFFECT_BASE1(int val)
	{
		return GetIntColumn(31).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_BASE2(int val)
	{
		return GetIntColumn(39).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_BASE3(int val)
	{
		return GetIntColumn(47).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByEFFECT_TYPE1(string val)
	{
		return GetStringColumn(32).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_TYPE2(string val)
	{
		return GetStringColumn(40).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_TYPE3(string val)
	{
		return GetStringColumn(48).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_OBJECT1(string val)
	{
		return GetStringColumn(33).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_OBJECT2(string val)
	{
		return GetStringColumn(41).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_OBJECT3(string val)
	{
		return GetStringColumn(49).FindAllRows(val);
	}

	/// <summary>
	/// The stat and count condition slots in columns 59 to 70 step by 4: STAT_COND, STAT_TYPE,
	/// COUNT_COND and COUNT_TYPE for slot 1 are 59 to 62, and slot 2 starts at 63.
	/// </summary>
	public List<Skill_Data> SelectByEFFECT_STAT_COND1(string val)
	{
		return GetStringColumn(59).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT_COND2(string val)
	{
		return GetStringColumn(63).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT_COND3(string val)
	{
		return GetStringColumn(67).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_STAT_TYPE1(string val)
	{
		return GetStringColumn(60).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT_TYPE2(string val)
	{
		return GetStringColumn(64).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_STAT_TYPE3(string val)
	{
		return GetStringColumn(68).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_COUNT_COND1(string val)
	{
		return GetStringColumn(61).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_COND2(string val)
	{
		return GetStringColumn(65).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_COND3(string val)
	{
		return GetStringColumn(69).FindAllRows(val);
	}

	public List<Skill_Data> SelectByEFFECT_COUNT_TYPE1(string val)
	{
		return GetStringColumn(62).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_TYPE2(string val)
	{
		return GetStringColumn(66).FindAllRows(val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_TYPE3(string val)
	{
		return GetStringColumn(70).FindAllRows(val);
	}

	/// <summary>
	/// MIN_MEMBER and MAX alternate with a step of 2: MIN_MEMBER is 74, 76 and 78, and MAX is 75,
	/// 77 and 79.
	/// </summary>
	public List<Skill_Data> SelectByEFFECT_COUNT_MIN_MEMBER1(int val)
	{
		return GetIntColumn(74).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_MIN_MEMBER2(int val)
	{
		return GetIntColumn(76).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_MIN_MEMBER3(int val)
	{
		return GetIntColumn(78).FindAllRows((M2Int)val);
	}

	public List<Skill_Data> SelectByEFFECT_COUNT_MAX1(int val)
	{
		return GetIntColumn(75).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_MAX2(int val)
	{
		return GetIntColumn(77).FindAllRows((M2Int)val);
	}
	public List<Skill_Data> SelectByEFFECT_COUNT_MAX3(int val)
	{
		return GetIntColumn(79).FindAllRows((M2Int)val);
	}
	#endregion
}

/// <summary>
/// One Skill row. Its single fields are properties, and each slot field is a three-element array
/// whose index 0 matches the selectors' suffix 1.
/// </summary>
public class Skill_Data : M2TableRow<Skill_Table, Skill_Data>
{
	public Skill_Data() {}

	/// <summary>
	/// Read from column 0, the same column the ID lookup in Skill_Table uses.
	/// </summary>
	public  M2Int ID
	{
		get { return GetIntValue(0); }
	}

	public string NAME
	{
		get { return GetStringValue(1); }
	}

	public string STRING
	{
		get { return GetStringValue(2); }
	}

	public string STRING_DESC
	{
		get { return GetStringValue(3); }
	}

	public string ICON
	{
		get { return GetStringValue(4); }
	}

	public M2Int GRADE
	{
		get { return GetIntValue(5); }
	}

	public string TYPE
	{
		get { return GetStringValue(6); }
	}

	public string SKILL_GROUP
	{
		get { return GetStringValue(7); }
	}

	public string PRE_SKILL_GROUP
	{
		get { return GetStringValue(8); }
	}

	public M2Int SKILL_ACC
	{
		get { return GetIntValue(9); }
	}

	public string AI_TYPE
	{
		get { return GetStringValue(10); }
	}

	public M2Int TARGET_CHANGE_ADJ
	{
		get { return GetIntValue(11); }
	}

	public string SKILL_COND
	{
		get { return GetStringValue(12); }
	}

	public string SKILL_COND_OBJECT
	{
		get { return GetStringValue(13); }
	}

	public M2Int SKILL_RATE
	{
		get { return GetIntValue(14); }
	}

	public M2Int COOLTIME
	{
		get { return GetIntValue(15); }
	}

	public M2Int DURATION
	{
		get { return GetIntValue(16); }
	}

	public M2Int CHECKTIME
	{
		get { return GetIntValue(17); }
	}

	public string TARGET
	{
		get { return GetStringValue(18); }
	}

	public M2Int MAX_COUNT
	{
		get { return GetIntValue(19); }
	}

	public M2Int SKILL_HATE
	{
		get { return GetIntValue(20); }
	}

	public string SKILL_FX
	{
		get { return GetStringValue(21); }
	}

	public M2Int CRI_ADJ
	{
		get { return GetIntValue(22); }
	}

	public M2Int NO_DEF_RATE
	{
		get { return GetIntValue(23); }
	}

	public string STACK_CHECK
	{
		get { return GetStringValue(24); }
	}

	public string SKILL_LEVEL_UP_TYPE
	{
		get { return GetStringValue(25); }
	}

	/// <summary>
	/// SUB_SKILL_COND and SUB_SKILL (50, 51) form a pair, and SUB_SKILL_COND2 and SUB_SKILL2 (52,
	/// 53) a second one. They are plain properties, not an array.
	/// </summary>
	public string SUB_SKILL_COND
	{
		get { return GetStringValue(50); }
	}

	public string SUB_SKILL
	{
		get { return GetStringValue(51); }
	}

	public string SUB_SKILL_COND2
	{
		get { return GetStringValue(52); }
	}

	public string SUB_SKILL2
	{
		get { return GetStringValue(53); }
	}

	public string SKILL_LEVEL_UP_COST
	{
		get { return GetStringValue(54); }
	}

	public string SKILL_POWER
	{
		get { return GetStringValue(55); }
	}

	public string ATTRIBUTE
	{
		get { return GetStringValue(56); }
	}

	public string TARGET_COND
	{
		get { return GetStringValue(57); }
	}

	public string TARGET_COND_TYPE
	{
		get { return GetStringValue(58); }
	}

	public string SLOWMOTION
	{
		get { return GetStringValue(71); }
	}

	public string FADEOUT
	{
		get { return GetStringValue(72); }
	}

	public string CAMERASHAKE
	{
		get { return GetStringValue(73); }
	}

	public string TARGET_SEARCH_TYPE
	{
		get { return GetStringValue(80); }
	}

	public string FLY_DEATH
	{
		get { return GetStringValue(81); }
	}

	public M2Int STIFFEN_RATE_ADJ
	{
		get { return GetIntValue(82); }
	}

	public string PASSIVE_ACTIVE_CONTENTS
	{
		get { return GetStringValue(83); }
	}

	public string BASE_STATS_ICON
	{
		get { return GetStringValue(84); }
	}

	#region Array
	/// <summary>
	/// Each field below is null until its property is first read. It then holds the array built
	/// from that property's three columns, and every later read returns that same instance.
	/// </summary>
	private string[] mEFFECT_COND;
	public string[] EFFECT_COND
	{
		// EFFECT_COND[2] is the cell in column 42, which is 26 + 2 × 8.
		get { return mEFFECT_COND ?? (mEFFECT_COND = GetStringArray(new int[] { 26, 34, 42 })); }
	}

	private M2Int[] mEFFECT_RATE;
	public M2Int[] EFFECT_RATE
	{
		get { return mEFFECT_RATE ?? (mEFFECT_RATE = GetIntArray(new int[] { 27, 35, 43 })); }
	}

	private string[] mEFFECT;
	public string[] EFFECT
	{
		// Uses columns 28, 36 and 44. Index i across EFFECT_COND through EFFECT_OBJECT describes
		// the same effect slot, so any new slot field must also step by 8.
		get { return mEFFECT ?? (mEFFECT = GetStringArray(new int[] { 28, 36, 44 })); }
	}

	private string[] mEFFECT_BASE_STAT;
	public string[] EFFECT_BASE_STAT
	{
		get { return mEFFECT_BASE_STAT ?? (mEFFECT_BASE_STAT = GetStringArray(new int[] { 29, 37, 45 })); }
	}

	private string[] mEFFECT_STAT;
	public string[] EFFECT_STAT
	{
		get { return mEFFECT_STAT ?? (mEFFECT_STAT = GetStringArray(new int[] { 30, 38, 46 })); }
	}

	private M2Int[] mEFFECT_BASE;
	public M2Int[] EFFECT_BASE
	{
		get { return mEFFECT_BASE ?? (mEFFECT_BASE = GetIntArray(new int[] { 31, 39, 47 })); }
	}

	private string[] mEFFECT_TYPE;
	public string[] EFFECT_TYPE
	{
		// EFFECT_TYPE[1] reads column 32 + 8 = 40, the second slot's type.
		get { return mEFFECT_TYPE ?? (mEFFECT_TYPE = GetStringArray(new int[] { 32, 40, 48 })); }
	}

	private string[] mEFFECT_OBJECT;
	public string[] EFFECT_OBJECT
	{
		get { return mEFFECT_OBJECT ?? (mEFFECT_OBJECT = GetStringArray(new int[] { 33, 41, 49 })); }
	}

	private string[] mEFFECT_STAT_COND;
	public string[] EFFECT_STAT_COND
	{
		// This group steps by 4 instead of 8, so EFFECT_STAT_COND[1] reads column 63. Its index
		// still lines up with the effect arrays above.
		get { return mEFFECT_STAT_COND ?? (mEFFECT_STAT_COND = GetStringArray(new int[] { 59, 63, 67 })); }
	}

	private string[] mEFFECT_STAT_TYPE;
	public string[] EFFECT_STAT_TYPE
	{
		get { return mEFFECT_STAT_TYPE ?? (mEFFECT_STAT_TYPE = GetStringArray(new int[] { 60, 64, 68 })); }
	}

	private string[] mEFFECT_COUNT_COND;
	public string[] EFFECT_COUNT_COND
	{
		get { return mEFFECT_COUNT_COND ?? (mEFFECT_COUNT_COND = GetStringArray(new int[] { 61, 65, 69 })); }
	}

	private string[] mEFFECT_COUNT_TYPE;
	public string[] EFFECT_COUNT_TYPE
	{
		get { return mEFFECT_COUNT_TYPE ?? (mEFFECT_COUNT_TYPE = GetStringArray(new int[] { 62, 66, 70 })); }
	}

	private M2Int[] mEFFECT_COUNT_MIN_MEMBER;
	public M2Int[] EFFECT_COUNT_MIN_MEMBER
	{
		// EFFECT_COUNT_MIN_MEMBER[i] and EFFECT_COUNT_MAX[i] are adjacent columns, 74 + 2i and 75
		// + 2i. For i = 2 that gives 78 and 79.
		get { return mEFFECT_COUNT_MIN_MEMBER ?? (mEFFECT_COUNT_MIN_MEMBER = GetIntArray(new int[] { 74, 76, 78 })); }
	}

	private M2Int[] mEFFECT_COUNT_MAX;
	public M2Int[] EFFECT_COUNT_MAX
	{
		get { return mEFFECT_COUNT_MAX ?? (mEFFECT_COUNT_MAX = GetIntArray(new int[] { 75, 77, 79 })); }
	}

	#endregion
}
