/*
 * Reads rows of an outpost mission group table. Each row has five header cells, three check slots
 * and ten accumulation steps spread over columns 0 to 40. The table class keys single-row lookups
 * on TYPE at column 4 rather than on ID, and gives list searches for every column. Check slot k (1
 * to 3) uses a type at 2k+3 and an objective at 2k+4, so slot 3 is columns 9 and 10. Step k (1 to
 * 10) uses a count at 3k+8, a reward at 3k+9 and a value at 3k+10, so step 10 is columns 38, 39
 * and 40.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_Outpost_Group]

    // 산하 도시 임무 그룹 테이블	2016-02-03 / 산하 도시 임무 그룹 테이블 추가

	Quest_Outpost_Group_Table(M2TableView<Quest_Outpost_Group_Table, Quest_Outpost_Group_Data>)

	Quest_Outpost_Group_Data(M2TableRow<Quest_Outpost_Group_Table, Quest_Outpost_Group_Data>)
		.ID(M2Int)
		.NAME(String)
		.STRING(String)
		.STRING_DESC(String)
		.TYPE(String)
		.CHECK_TYPE_A[](String[3])
			.CHECK_TYPE_A[](String[3])
			.CHECK_TYPE_1(String)
			.CHECK_TYPE_2(String)
			.CHECK_TYPE_3(String)
		.CHECK_OBJECTIVE_B[](String[3])
			.CHECK_OBJECTIVE_B[](String[3])
			.CHECK_OBJECTIVE_1(String)
			.CHECK_OBJECTIVE_2(String)
			.CHECK_OBJECTIVE_3(String)
		.OBJECTIVE_COUNT_C[](M2Int[10])
			.OBJECTIVE_COUNT_C[](M2Int[10])
			.OBJECTIVE_COUNT_1(M2Int)
			.OBJECTIVE_COUNT_2(M2Int)
			.OBJECTIVE_COUNT_3(M2Int)
			.OBJECTIVE_COUNT_4(M2Int)
			.OBJECTIVE_COUNT_5(M2Int)
			.OBJECTIVE_COUNT_6(M2Int)
			.OBJECTIVE_COUNT_7(M2Int)
			.OBJECTIVE_COUNT_8(M2Int)
			.OBJECTIVE_COUNT_9(M2Int)
			.OBJECTIVE_COUNT_10(M2Int)
		.ACCUMULATE_REWARD_D[](String[10])
			.ACCUMULATE_REWARD_D[](String[10])
			.ACCUMULATE_REWARD_1(String)
			.ACCUMULATE_REWARD_2(String)
			.ACCUMULATE_REWARD_3(String)
			.ACCUMULATE_REWARD_4(String)
			.ACCUMULATE_REWARD_5(String)
			.ACCUMULATE_REWARD_6(String)
			.ACCUMULATE_REWARD_7(String)
			.ACCUMULATE_REWARD_8(String)
			.ACCUMULATE_REWARD_9(String)
			.ACCUMULATE_REWARD_10(String)
		.ACCUMULATE_REWARD_VALUE_E[](M2Int[10])
			.ACCUMULATE_REWARD_VALUE_E[](M2Int[10])
			.ACCUMULATE_REWARD_VALUE_1(M2Int)
			.ACCUMULATE_REWARD_VALUE_2(M2Int)
			.ACCUMULATE_REWARD_VALUE_3(M2Int)
			.ACCUMULATE_REWARD_VALUE_4(M2Int)
			.ACCUMULATE_REWARD_VALUE_5(M2Int)
			.ACCUMULATE_REWARD_VALUE_6(M2Int)
			.ACCUMULATE_REWARD_VALUE_7(M2Int)
			.ACCUMULATE_REWARD_VALUE_8(M2Int)
			.ACCUMULATE_REWARD_VALUE_9(M2Int)
			.ACCUMULATE_REWARD_VALUE_10(M2Int)

*/

////////////////////////////////////////////////////////////////
public class Quest_Outpost_Group_Table : M2TableView<Quest_Outpost_Group_Table, Quest_Outpost_Group_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// All indices below are positions in the table this name selects, so inserting or moving a
		// column anywhere in the layout shifts the formulas used in both the table and row
		// classes.
		return "Quest_Outpost_Group";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2StringColumn<Quest_Outpost_Group_Data>] @rowsByTYPE
	public M2StringColumn<Quest_Outpost_Group_Data> rowsByTYPE {
		// TYPE at column 4 is the only column exposed as a named column property, and it backs
		// GetDataByTYPE.
		get {return GetStringColumn(4);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// Only TYPE is prepared. There is no single-row lookup by ID here, so ID is reachable only
		// through SelectByID's list.
		rowsByTYPE.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_Outpost_Group_Data] @GetDataByTYPE(string key)
	public Quest_Outpost_Group_Data GetDataByTYPE(string key) {
		// Returns one row for the TYPE string, while SelectByTYPE returns every row whose column 4
		// equals it.
		return rowsByTYPE.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByID(int val)
	public List<Quest_Outpost_Group_Data> SelectByID(int val) {
		// ID at column 0 is searchable here only as a list.
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByNAME(string val)
	public List<Quest_Outpost_Group_Data> SelectByNAME(string val) {
		return GetStringColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectBySTRING(string val)
	public List<Quest_Outpost_Group_Data> SelectBySTRING(string val) {
		return GetStringColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectBySTRING_DESC(string val)
	public List<Quest_Outpost_Group_Data> SelectBySTRING_DESC(string val) {
		return GetStringColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByTYPE(string val)
	public List<Quest_Outpost_Group_Data> SelectByTYPE(string val) {
		// Searches the same column 4 that GetDataByTYPE uses, but returns all matches.
		return GetStringColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_TYPE_1(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_TYPE_1(string val) {
		// Check types step by 2 from column 5 (5, 7, 9) because each check slot pairs a type with
		// its objective.
		return GetStringColumn(5).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_TYPE_2(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_TYPE_2(string val) {
		// Check type 2 is at 2*2+3 = 7, with its objective right after at 8.
		return GetStringColumn(7).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_TYPE_3(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_TYPE_3(string val) {
		return GetStringColumn(9).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_OBJECTIVE_1(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_OBJECTIVE_1(string val) {
		// Objectives sit one column past their type, at 6, 8 and 10.
		return GetStringColumn(6).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_OBJECTIVE_2(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_OBJECTIVE_2(string val) {
		return GetStringColumn(8).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByCHECK_OBJECTIVE_3(string val)
	public List<Quest_Outpost_Group_Data> SelectByCHECK_OBJECTIVE_3(string val) {
		return GetStringColumn(10).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_1(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_1(int val) {
		// Accumulation counts start at 11, right after the last objective at 10, and step by 3.
		// Step k is at 3k+8, so OBJECTIVE_COUNT_4 reads column 20.
		return GetIntColumn(11).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_2(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_2(int val) {
		return GetIntColumn(14).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_3(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_3(int val) {
		return GetIntColumn(17).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_4(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_4(int val) {
		return GetIntColumn(20).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_5(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_5(int val) {
		return GetIntColumn(23).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_6(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_6(int val) {
		// Step 6 count: 3*6+8 = 26.
		return GetIntColumn(26).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_7(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_7(int val) {
		return GetIntColumn(29).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_8(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_8(int val) {
		return GetIntColumn(32).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_9(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_9(int val) {
		return GetIntColumn(35).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByOBJECTIVE_COUNT_10(int val)
	public List<Quest_Outpost_Group_Data> SelectByOBJECTIVE_COUNT_10(int val) {
		// The step 10 count at 38 is the last count column.
		return GetIntColumn(38).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_1(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_1(string val) {
		// Accumulation rewards sit one column past each count, at 3k+9, so step 5 is at 24.
		return GetStringColumn(12).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_2(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_2(string val) {
		return GetStringColumn(15).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_3(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_3(string val) {
		return GetStringColumn(18).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_4(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_4(string val) {
		return GetStringColumn(21).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_5(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_5(string val) {
		return GetStringColumn(24).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_6(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_6(string val) {
		// Step 6 reward: 3*6+9 = 27, just after the count at 26.
		return GetStringColumn(27).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_7(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_7(string val) {
		return GetStringColumn(30).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_8(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_8(string val) {
		return GetStringColumn(33).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_9(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_9(string val) {
		return GetStringColumn(36).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_10(string val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_10(string val) {
		// The step 10 reward is at 39.
		return GetStringColumn(39).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_1(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_1(int val) {
		// Accumulation values sit two columns past each count, at 3k+10, so step 7 is at 31.
		return GetIntColumn(13).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_2(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_2(int val) {
		return GetIntColumn(16).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_3(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_3(int val) {
		return GetIntColumn(19).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_4(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_4(int val) {
		return GetIntColumn(22).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_5(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_5(int val) {
		return GetIntColumn(25).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_6(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_6(int val) {
		// Step 6 value: 3*6+10 = 28, completing the triple 26, 27, 28.
		return GetIntColumn(28).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_7(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_7(int val) {
		return GetIntColumn(31).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_8(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_8(int val) {
		return GetIntColumn(34).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_9(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_9(int val) {
		return GetIntColumn(37).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Outpost_Group_Data>] @SelectByACCUMULATE_REWARD_VALUE_10(int val)
	public List<Quest_Outpost_Group_Data> SelectByACCUMULATE_REWARD_VALUE_10(int val) {
		// The step 10 value at 40 is the highest column any method here reads.
		return GetIntColumn(40).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_Outpost_Group_Data : M2TableRow<Quest_Outpost_Group_Table, Quest_Outpost_Group_Data> {
	#region [public] [M2Int] @ID
	public M2Int ID {
		// Header cells 0 to 4 are read through GetIntValue or GetStringValue on every call, with
		// no caching.
		get { return GetIntValue(0); }
	}
	#endregion

	#region [public] [string] @NAME
	public string NAME {
		get { return GetStringValue(1); }
	}
	#endregion

	#region [public] [string] @STRING
	public string STRING {
		// Column 2, distinct from NAME at 1 and STRING_DESC at 3.
		get { return GetStringValue(2); }
	}
	#endregion

	#region [public] [string] @STRING_DESC
	public string STRING_DESC {
		get { return GetStringValue(3); }
	}
	#endregion

	#region [public] [string] @TYPE
	public string TYPE {
		// The same column 4 on which the table class keys GetDataByTYPE.
		get { return GetStringValue(4); }
	}
	#endregion

	#region [private] [Vars]
	/// <summary>
	/// Each field is null until the matching property is first read, and then keeps the array built
	/// for this row.
	/// </summary>
	private string[] mCHECK_TYPE_;
	private string[] mCHECK_OBJECTIVE_;
	private M2Int[] mOBJECTIVE_COUNT_;
	private string[] mACCUMULATE_REWARD_;
	private M2Int[] mACCUMULATE_REWARD_VALUE_;
	#endregion

	#region [public] [string[]] @CHECK_TYPE_
	public string[] CHECK_TYPE_ {
		// Three-element array where index i reads column 5+2i, so index 2 is column 9.
		get { return mCHECK_TYPE_ ?? (mCHECK_TYPE_= GetStringArray(5, 7, 9)); }
	}
	#endregion
	#region [public] [string[]] @CHECK_OBJECTIVE_
	public string[] CHECK_OBJECTIVE_ {
		// Index i reads column 6+2i, keeping each objective at the same index as its CHECK_TYPE_
		// entry.
		get { return mCHECK_OBJECTIVE_ ?? (mCHECK_OBJECTIVE_= GetStringArray(6, 8, 10)); }
	}
	#endregion
	#region [public] [M2Int[]] @OBJECTIVE_COUNT_
	public M2Int[] OBJECTIVE_COUNT_ {
		// Ten-element array where index i reads column 11+3i, so index 9 is column 38, the same
		// column SelectByOBJECTIVE_COUNT_10 searches.
		get { return mOBJECTIVE_COUNT_ ?? (mOBJECTIVE_COUNT_= GetIntArray(11, 14, 17, 20, 23, 26, 29, 32, 35, 38)); }
	}
	#endregion
	#region [public] [string[]] @ACCUMULATE_REWARD_
	public string[] ACCUMULATE_REWARD_ {
		// Index i reads column 12+3i, so ACCUMULATE_REWARD_[i] shares index i with
		// OBJECTIVE_COUNT_[i]; index 4 is column 24.
		get { return mACCUMULATE_REWARD_ ?? (mACCUMULATE_REWARD_= GetStringArray(12, 15, 18, 21, 24, 27, 30, 33, 36, 39)); }
	}
	#endregion
	#region [public] [M2Int[]] @ACCUMULATE_REWARD_VALUE_
	public M2Int[] ACCUMULATE_REWARD_VALUE_ {
		// Index i reads column 13+3i. Like the other arrays, it is built once by the ??
		// assignment, and the same object is returned on later reads.
		get { return mACCUMULATE_REWARD_VALUE_ ?? (mACCUMULATE_REWARD_VALUE_= GetIntArray(13, 16, 19, 22, 25, 28, 31, 34, 37, 40)); }
	}
	#endregion
}
#endregion
