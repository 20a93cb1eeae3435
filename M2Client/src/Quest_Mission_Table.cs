/*
 * Reads rows of a mission table with seventeen cells laid out one field per column from 0 to 16,
 * with no grouped slots. The table class prepares lookups on column 0 (ID) and column 1 (NAME), so
 * a row can be fetched singly by either. It also offers a list search for every column. The row
 * class returns each cell through GetIntValue or GetStringValue at a fixed position on each
 * access, with nothing cached. ID, REWARD_VALUE (9) and INDEX (10) are the only integer columns.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_Mission]

    // 라빈 임무 데이터	2015-09-17

	Quest_Mission_Table(M2TableView<Quest_Mission_Table, Quest_Mission_Data>)

	Quest_Mission_Data(M2TableRow<Quest_Mission_Table, Quest_Mission_Data>)
		.ID(M2Int)
		.NAME(String)
		.SUB_TYPE(String)
		.STRING_TITLE(String)
		.STRING_START(String)
		.STRING_END(String)
		.OBJECTIVE_STAGE(String)
		.QUEST_CONDITION_STAGE(String)
		.REWARD(String)
		.REWARD_VALUE(M2Int)
		.INDEX(M2Int)
		.STRING_NAME(String)
		.STRING_TARGET(String)
		.OBJECTIVE_SCENARIO(String)
		.REWARD_TYPE(String)
		.UNLOCK_NOTICE(String)
		.SHORTCUT(String)

*/

////////////////////////////////////////////////////////////////
public class Quest_Mission_Table : M2TableView<Quest_Mission_Table, Quest_Mission_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// The positional indices below assume this table keeps its columns in the order ID, NAME,
		// SUB_TYPE and so on through SHORTCUT at 16.
		return "Quest_Mission";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2IntColumn<Quest_Mission_Data>] @rowsByID
	public M2IntColumn<Quest_Mission_Data> rowsByID {
		// Integer column 0, used as the ID key by GetDataByID.
		get {return GetIntColumn(0);}
	}
	#endregion
	#region [public] [M2StringColumn<Quest_Mission_Data>] @rowsByNAME
	public M2StringColumn<Quest_Mission_Data> rowsByNAME {
		// String column 1, the second single-row key beside ID.
		get {return GetStringColumn(1);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// Each GetDataBy method reads through a column prepared here: ID first, then NAME.
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_Mission_Data] @GetDataByID(int key)
	public Quest_Mission_Data GetDataByID(int key) {
		// Single-row lookup by ID; SelectByID returns the list form for the same column.
		return rowsByID.FindRowOrDefault(key);		
	}
	#endregion
	#region [public] [Quest_Mission_Data] @GetDataByNAME(string key)
	public Quest_Mission_Data GetDataByNAME(string key) {
		// Single-row lookup by NAME through the column prepared in OnCreate. SelectByNAME searches
		// the same column 1 but returns every match as a list.
		return rowsByNAME.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_Mission_Data>] @SelectByID(int val)
	public List<Quest_Mission_Data> SelectByID(int val) {
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByNAME(string val)
	public List<Quest_Mission_Data> SelectByNAME(string val) {
		return GetStringColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySUB_TYPE(string val)
	public List<Quest_Mission_Data> SelectBySUB_TYPE(string val) {
		return GetStringColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySTRING_TITLE(string val)
	public List<Quest_Mission_Data> SelectBySTRING_TITLE(string val) {
		return GetStringColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySTRING_START(string val)
	public List<Quest_Mission_Data> SelectBySTRING_START(string val) {
		return GetStringColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySTRING_END(string val)
	public List<Quest_Mission_Data> SelectBySTRING_END(string val) {
		return GetStringColumn(5).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByOBJECTIVE_STAGE(string val)
	public List<Quest_Mission_Data> SelectByOBJECTIVE_STAGE(string val) {
		return GetStringColumn(6).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByQUEST_CONDITION_STAGE(string val)
	public List<Quest_Mission_Data> SelectByQUEST_CONDITION_STAGE(string val) {
		return GetStringColumn(7).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByREWARD(string val)
	public List<Quest_Mission_Data> SelectByREWARD(string val) {
		// REWARD at column 8 is a string, while the REWARD_VALUE searched next is an integer
		// column at 9.
		return GetStringColumn(8).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByREWARD_VALUE(int val)
	public List<Quest_Mission_Data> SelectByREWARD_VALUE(int val) {
		// REWARD_VALUE is an integer column, so this search takes an int while the neighbouring
		// REWARD search takes a string.
		return GetIntColumn(9).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByINDEX(int val)
	public List<Quest_Mission_Data> SelectByINDEX(int val) {
		// INDEX is read from column 10 like any other cell; nothing in this class uses it as a
		// key.
		return GetIntColumn(10).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySTRING_NAME(string val)
	public List<Quest_Mission_Data> SelectBySTRING_NAME(string val) {
		return GetStringColumn(11).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySTRING_TARGET(string val)
	public List<Quest_Mission_Data> SelectBySTRING_TARGET(string val) {
		return GetStringColumn(12).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByOBJECTIVE_SCENARIO(string val)
	public List<Quest_Mission_Data> SelectByOBJECTIVE_SCENARIO(string val) {
		return GetStringColumn(13).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByREWARD_TYPE(string val)
	public List<Quest_Mission_Data> SelectByREWARD_TYPE(string val) {
		// REWARD_TYPE sits at 14, apart from REWARD at 8 and REWARD_VALUE at 9, so these three are
		// not adjacent columns.
		return GetStringColumn(14).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectByUNLOCK_NOTICE(string val)
	public List<Quest_Mission_Data> SelectByUNLOCK_NOTICE(string val) {
		return GetStringColumn(15).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Mission_Data>] @SelectBySHORTCUT(string val)
	public List<Quest_Mission_Data> SelectBySHORTCUT(string val) {
		// SHORTCUT at column 16 is the highest column this class reads.
		return GetStringColumn(16).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_Mission_Data : M2TableRow<Quest_Mission_Table, Quest_Mission_Data> {
	#region [public] [M2Int] @ID
	public M2Int ID {
		// Each row getter reads its cell on every call; this class holds no fields.
		get { return GetIntValue(0); }
	}
	#endregion

	#region [public] [string] @NAME
	public string NAME {
		get { return GetStringValue(1); }
	}
	#endregion

	#region [public] [string] @SUB_TYPE
	public string SUB_TYPE {
		get { return GetStringValue(2); }
	}
	#endregion

	#region [public] [string] @STRING_TITLE
	public string STRING_TITLE {
		get { return GetStringValue(3); }
	}
	#endregion

	#region [public] [string] @STRING_START
	public string STRING_START {
		get { return GetStringValue(4); }
	}
	#endregion

	#region [public] [string] @STRING_END
	public string STRING_END {
		get { return GetStringValue(5); }
	}
	#endregion

	#region [public] [string] @OBJECTIVE_STAGE
	public string OBJECTIVE_STAGE {
		get { return GetStringValue(6); }
	}
	#endregion

	#region [public] [string] @QUEST_CONDITION_STAGE
	public string QUEST_CONDITION_STAGE {
		get { return GetStringValue(7); }
	}
	#endregion

	#region [public] [string] @REWARD
	public string REWARD {
		get { return GetStringValue(8); }
	}
	#endregion

	#region [public] [M2Int] @REWARD_VALUE
	public M2Int REWARD_VALUE {
		// Read through GetIntValue(9), the same integer column that SelectByREWARD_VALUE searches.
		get { return GetIntValue(9); }
	}
	#endregion

	#region [public] [M2Int] @INDEX
	public M2Int INDEX {
		// Column 10, the only other integer cell besides ID and REWARD_VALUE.
		get { return GetIntValue(10); }
	}
	#endregion

	#region [public] [string] @STRING_NAME
	public string STRING_NAME {
		get { return GetStringValue(11); }
	}
	#endregion

	#region [public] [string] @STRING_TARGET
	public string STRING_TARGET {
		get { return GetStringValue(12); }
	}
	#endregion

	#region [public] [string] @OBJECTIVE_SCENARIO
	public string OBJECTIVE_SCENARIO {
		get { return GetStringValue(13); }
	}
	#endregion

	#region [public] [string] @REWARD_TYPE
	public string REWARD_TYPE {
		// Column 14, read separately from REWARD at 8 even though the names are related.
		get { return GetStringValue(14); }
	}
	#endregion

	#region [public] [string] @UNLOCK_NOTICE
	public string UNLOCK_NOTICE {
		get { return GetStringValue(15); }
	}
	#endregion

	#region [public] [string] @SHORTCUT
	public string SHORTCUT {
		// Column 16 is the last cell in the row.
		get { return GetStringValue(16); }
	}
	#endregion
}
#endregion
