/*
 * Reads rows of a rank reward table keyed by LEVEL, each with a REWARD string, seven RANK values
 * and seven TOWN_EXP values. The table class prepares a single-row lookup on LEVEL at column 0 and
 * offers a list search per column. The row class reads each cell by position on every call. Both
 * integer groups run in the same grade order (C, B, A, S, S_PLUS, SS, SS_PLUS): RANK at columns 2
 * to 8 and TOWN_EXP at 9 to 15. Each TOWN_EXP column is therefore its RANK column plus 7, so
 * RANK_S at 5 pairs with TOWN_EXP_S at 12.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_Reward_Rank]

    // 라빈 랭크보상 데이터	2015-09-11

	Quest_Reward_Rank_Table(M2TableView<Quest_Reward_Rank_Table, Quest_Reward_Rank_Data>)

	Quest_Reward_Rank_Data(M2TableRow<Quest_Reward_Rank_Table, Quest_Reward_Rank_Data>)
		.LEVEL(M2Int)
		.REWARD(String)
		.RANK_C(M2Int)
		.RANK_B(M2Int)
		.RANK_A(M2Int)
		.RANK_S(M2Int)
		.RANK_S_PLUS(M2Int)
		.RANK_SS(M2Int)
		.RANK_SS_PLUS(M2Int)
		.TOWN_EXP_C(M2Int)
		.TOWN_EXP_B(M2Int)
		.TOWN_EXP_A(M2Int)
		.TOWN_EXP_S(M2Int)
		.TOWN_EXP_S_PLUS(M2Int)
		.TOWN_EXP_SS(M2Int)
		.TOWN_EXP_SS_PLUS(M2Int)

*/

////////////////////////////////////////////////////////////////
public class Quest_Reward_Rank_Table : M2TableView<Quest_Reward_Rank_Table, Quest_Reward_Rank_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// The positional indices below assume LEVEL at 0, REWARD at 1 and the two seven-column
		// grade groups after them.
		return "Quest_Reward_Rank";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2IntColumn<Quest_Reward_Rank_Data>] @rowsByLEVEL
	public M2IntColumn<Quest_Reward_Rank_Data> rowsByLEVEL {
		// LEVEL, not an ID, is the key column for this table.
		get {return GetIntColumn(0);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// Prepares LEVEL for GetDataByLEVEL; no other column is prepared.
		rowsByLEVEL.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_Reward_Rank_Data] @GetDataByLEVEL(int key)
	public Quest_Reward_Rank_Data GetDataByLEVEL(int key) {
		// Returns one row for an exact LEVEL value. Nothing here rounds to a nearby level, so a
		// level with no row gets whatever FindRowOrDefault yields for a miss.
		return rowsByLEVEL.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByLEVEL(int val)
	public List<Quest_Reward_Rank_Data> SelectByLEVEL(int val) {
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByREWARD(string val)
	public List<Quest_Reward_Rank_Data> SelectByREWARD(string val) {
		// REWARD is the only string column, at 1, between the key and the grade groups.
		return GetStringColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_C(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_C(int val) {
		// Rank columns run from C to SS_PLUS over columns 2 to 8, in that order.
		return GetIntColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_B(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_B(int val) {
		return GetIntColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_A(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_A(int val) {
		return GetIntColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_S(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_S(int val) {
		// RANK_S at 5 pairs with SelectByTOWN_EXP_S at 5+7 = 12.
		return GetIntColumn(5).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_S_PLUS(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_S_PLUS(int val) {
		return GetIntColumn(6).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_SS(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_SS(int val) {
		return GetIntColumn(7).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByRANK_SS_PLUS(int val)
	public List<Quest_Reward_Rank_Data> SelectByRANK_SS_PLUS(int val) {
		return GetIntColumn(8).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_C(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_C(int val) {
		// Town EXP columns repeat the same grade order over columns 9 to 15, seven past the
		// matching rank column.
		return GetIntColumn(9).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_B(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_B(int val) {
		return GetIntColumn(10).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_A(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_A(int val) {
		return GetIntColumn(11).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_S(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_S(int val) {
		return GetIntColumn(12).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_S_PLUS(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_S_PLUS(int val) {
		return GetIntColumn(13).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_SS(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_SS(int val) {
		return GetIntColumn(14).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Reward_Rank_Data>] @SelectByTOWN_EXP_SS_PLUS(int val)
	public List<Quest_Reward_Rank_Data> SelectByTOWN_EXP_SS_PLUS(int val) {
		// SS_PLUS town EXP at 15 is the last column.
		return GetIntColumn(15).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_Reward_Rank_Data : M2TableRow<Quest_Reward_Rank_Table, Quest_Reward_Rank_Data> {
	#region [public] [M2Int] @LEVEL
	public M2Int LEVEL {
		// LEVEL is read through GetIntValue(0), the same column rowsByLEVEL searches.
		get { return GetIntValue(0); }
	}
	#endregion

	#region [public] [string] @REWARD
	public string REWARD {
		get { return GetStringValue(1); }
	}
	#endregion

	#region [public] [M2Int] @RANK_C
	public M2Int RANK_C {
		// The grade getters share no array, so picking a grade at run time means choosing among
		// these properties; for example, RANK_A reads column 4.
		get { return GetIntValue(2); }
	}
	#endregion

	#region [public] [M2Int] @RANK_B
	public M2Int RANK_B {
		get { return GetIntValue(3); }
	}
	#endregion

	#region [public] [M2Int] @RANK_A
	public M2Int RANK_A {
		get { return GetIntValue(4); }
	}
	#endregion

	#region [public] [M2Int] @RANK_S
	public M2Int RANK_S {
		get { return GetIntValue(5); }
	}
	#endregion

	#region [public] [M2Int] @RANK_S_PLUS
	public M2Int RANK_S_PLUS {
		get { return GetIntValue(6); }
	}
	#endregion

	#region [public] [M2Int] @RANK_SS
	public M2Int RANK_SS {
		get { return GetIntValue(7); }
	}
	#endregion

	#region [public] [M2Int] @RANK_SS_PLUS
	public M2Int RANK_SS_PLUS {
		get { return GetIntValue(8); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_C
	public M2Int TOWN_EXP_C {
		// TOWN_EXP_C at 9 pairs with RANK_C at 2.
		get { return GetIntValue(9); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_B
	public M2Int TOWN_EXP_B {
		get { return GetIntValue(10); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_A
	public M2Int TOWN_EXP_A {
		get { return GetIntValue(11); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_S
	public M2Int TOWN_EXP_S {
		get { return GetIntValue(12); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_S_PLUS
	public M2Int TOWN_EXP_S_PLUS {
		get { return GetIntValue(13); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_SS
	public M2Int TOWN_EXP_SS {
		get { return GetIntValue(14); }
	}
	#endregion

	#region [public] [M2Int] @TOWN_EXP_SS_PLUS
	public M2Int TOWN_EXP_SS_PLUS {
		// Column 15, paired with RANK_SS_PLUS at 8.
		get { return GetIntValue(15); }
	}
	#endregion
}
#endregion
