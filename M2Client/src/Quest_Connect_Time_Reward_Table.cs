/*
 * Reads rows of a connect-time reward table, each holding an ID and four slots, where a slot is a
 * time threshold, a reward string and a reward value. The table class offers a single-row lookup
 * by ID and a list search per column. The row class reads cells by column position and groups the
 * slot columns into arrays. Slot columns are interleaved, so slot k (1 to 4) keeps its time at
 * column 3k-2, its reward at 3k-1 and its value at 3k; for k=2 that is columns 4, 5 and 6.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_Connect_Time_Reward]

    // 라빈 모집공고 접속시간별 보상 테이블	2016-01-27

	Quest_Connect_Time_Reward_Table(M2TableView<Quest_Connect_Time_Reward_Table, Quest_Connect_Time_Reward_Data>)

	Quest_Connect_Time_Reward_Data(M2TableRow<Quest_Connect_Time_Reward_Table, Quest_Connect_Time_Reward_Data>)
		.ID(M2Int)
		.CONNECT_TIME_A[](M2Int[4])
			.CONNECT_TIME_A[](M2Int[4])
			.CONNECT_TIME_01(M2Int)
			.CONNECT_TIME_02(M2Int)
			.CONNECT_TIME_03(M2Int)
			.CONNECT_TIME_04(M2Int)
		.CONNECT_TIME_REWARD_B[](String[4])
			.CONNECT_TIME_REWARD_B[](String[4])
			.CONNECT_TIME_REWARD_01(String)
			.CONNECT_TIME_REWARD_02(String)
			.CONNECT_TIME_REWARD_03(String)
			.CONNECT_TIME_REWARD_04(String)
		.CONNECT_TIME_REWARD_VALUE_C[](M2Int[4])
			.CONNECT_TIME_REWARD_VALUE_C[](M2Int[4])
			.CONNECT_TIME_REWARD_VALUE_01(M2Int)
			.CONNECT_TIME_REWARD_VALUE_02(M2Int)
			.CONNECT_TIME_REWARD_VALUE_03(M2Int)
			.CONNECT_TIME_REWARD_VALUE_04(M2Int)

*/

////////////////////////////////////////////////////////////////
public class Quest_Connect_Time_Reward_Table : M2TableView<Quest_Connect_Time_Reward_Table, Quest_Connect_Time_Reward_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// Every column index in this file is a positional read against the table this name
		// selects. Renaming the table or reordering its columns must be matched in each
		// GetIntColumn, GetStringColumn, GetIntValue and array call below.
		return "Quest_Connect_Time_Reward";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2IntColumn<Quest_Connect_Time_Reward_Data>] @rowsByID
	public M2IntColumn<Quest_Connect_Time_Reward_Data> rowsByID {
		// Column 0 holds ID; this property calls GetIntColumn(0) on each access and keeps nothing
		// itself.
		get {return GetIntColumn(0);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// Prepares column 0 for the keyed search that GetDataByID runs through rowsByID; the
		// SelectBy methods call FindAllRows on their columns instead.
		rowsByID.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_Connect_Time_Reward_Data] @GetDataByID(int key)
	public Quest_Connect_Time_Reward_Data GetDataByID(int key) {
		// Returns a single row for the key, unlike SelectByID, which returns a list of every row
		// whose column 0 equals the value.
		return rowsByID.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByID(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByID(int val) {
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_01(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_01(int val) {
		// The slot 1 time sits at column 1, and later slots step by 3 (4, 7, 10), matching the
		// indices CONNECT_TIME_ uses on the row class.
		return GetIntColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_02(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_02(int val) {
		return GetIntColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_03(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_03(int val) {
		return GetIntColumn(7).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_04(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_04(int val) {
		return GetIntColumn(10).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_01(string val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_01(string val) {
		// Reward strings for slots 1 to 4 sit at columns 2, 5, 8 and 11, one past each slot's time
		// column.
		return GetStringColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_02(string val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_02(string val) {
		return GetStringColumn(5).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_03(string val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_03(string val) {
		return GetStringColumn(8).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_04(string val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_04(string val) {
		return GetStringColumn(11).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_VALUE_01(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_VALUE_01(int val) {
		// Reward values for slots 1 to 4 sit at columns 3, 6, 9 and 12, two past each slot's time
		// column.
		return GetIntColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_VALUE_02(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_VALUE_02(int val) {
		return GetIntColumn(6).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_VALUE_03(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_VALUE_03(int val) {
		return GetIntColumn(9).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Connect_Time_Reward_Data>] @SelectByCONNECT_TIME_REWARD_VALUE_04(int val)
	public List<Quest_Connect_Time_Reward_Data> SelectByCONNECT_TIME_REWARD_VALUE_04(int val) {
		return GetIntColumn(12).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_Connect_Time_Reward_Data : M2TableRow<Quest_Connect_Time_Reward_Table, Quest_Connect_Time_Reward_Data> {
	#region [public] [M2Int] @ID
	public M2Int ID {
		get { return GetIntValue(0); }
	}
	#endregion

	#region [private] [Vars]
	/// <summary>
	/// Backing fields for the three slot arrays; each stays null until its property is first read,
	/// then holds the array built for this row.
	/// </summary>
	private M2Int[] mCONNECT_TIME_;
	private string[] mCONNECT_TIME_REWARD_;
	private M2Int[] mCONNECT_TIME_REWARD_VALUE_;
	#endregion

	#region [public] [M2Int[]] @CONNECT_TIME_
	public M2Int[] CONNECT_TIME_ {
		// The ?? assignment builds the array once per row, and later reads return that same array
		// object. Element k-1 is slot k, so index 3 reads column 10, the same column
		// SelectByCONNECT_TIME_04 searches.
		get { return mCONNECT_TIME_ ?? (mCONNECT_TIME_= GetIntArray(1, 4, 7, 10)); }
	}
	#endregion
	#region [public] [string[]] @CONNECT_TIME_REWARD_
	public string[] CONNECT_TIME_REWARD_ {
		// Index i reads column 2+3i, so CONNECT_TIME_REWARD_[i] shares index i with
		// CONNECT_TIME_[i].
		get { return mCONNECT_TIME_REWARD_ ?? (mCONNECT_TIME_REWARD_= GetStringArray(2, 5, 8, 11)); }
	}
	#endregion
	#region [public] [M2Int[]] @CONNECT_TIME_REWARD_VALUE_
	public M2Int[] CONNECT_TIME_REWARD_VALUE_ {
		// Index i reads column 3+3i, e.g. index 0 is column 3; like the other arrays it is built
		// only on first access.
		get { return mCONNECT_TIME_REWARD_VALUE_ ?? (mCONNECT_TIME_REWARD_VALUE_= GetIntArray(3, 6, 9, 12)); }
	}
	#endregion
}
#endregion
