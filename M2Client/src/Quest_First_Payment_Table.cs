/*
 * Reads rows of a first-payment event table: an ID, a payment count, an icon string, two reward
 * slots and a mail string. The table class prepares an ID lookup and offers per-column list
 * searches, while the row class reads single cells by position and bundles the two slots into
 * arrays. Each slot takes three adjacent columns (type, reward, value), so slot 1 is columns 3 to
 * 5 and slot 2 is columns 6 to 8. That leaves STR_REWARD_MAIL at column 9, after both slots.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_First_Payment]

    // 화폐 첫결재 이벤트리스트	2016-01-12

	Quest_First_Payment_Table(M2TableView<Quest_First_Payment_Table, Quest_First_Payment_Data>)

	Quest_First_Payment_Data(M2TableRow<Quest_First_Payment_Table, Quest_First_Payment_Data>)
		.ID(M2Int)
		.PAYMENT_COUNT(M2Int)
		.ICON(String)
		.REWARD_TYPE_A[](String[2])
			.REWARD_TYPE_A[](String[2])
			.REWARD_TYPE_01(String)
			.REWARD_TYPE_02(String)
		.REWARD_B[](String[2])
			.REWARD_B[](String[2])
			.REWARD_01(String)
			.REWARD_02(String)
		.REWARD_VALUE_C[](M2Int[2])
			.REWARD_VALUE_C[](M2Int[2])
			.REWARD_VALUE_01(M2Int)
			.REWARD_VALUE_02(M2Int)
		.STR_REWARD_MAIL(String)

*/

////////////////////////////////////////////////////////////////
public class Quest_First_Payment_Table : M2TableView<Quest_First_Payment_Table, Quest_First_Payment_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// The column indices below are positional and hold only while this table keeps ID,
		// PAYMENT_COUNT and ICON at 0 to 2 and the two slots at 3 to 8.
		return "Quest_First_Payment";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2IntColumn<Quest_First_Payment_Data>] @rowsByID
	public M2IntColumn<Quest_First_Payment_Data> rowsByID {
		get {return GetIntColumn(0);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// Prepares column 0 for the keyed lookup that GetDataByID runs through rowsByID.
		rowsByID.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_First_Payment_Data] @GetDataByID(int key)
	public Quest_First_Payment_Data GetDataByID(int key) {
		// Returns one row for the ID, where SelectByID gives the list of every row matching column
		// 0.
		return rowsByID.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_First_Payment_Data>] @SelectByID(int val)
	public List<Quest_First_Payment_Data> SelectByID(int val) {
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByPAYMENT_COUNT(int val)
	public List<Quest_First_Payment_Data> SelectByPAYMENT_COUNT(int val) {
		return GetIntColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByICON(string val)
	public List<Quest_First_Payment_Data> SelectByICON(string val) {
		return GetStringColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectBySTR_REWARD_MAIL(string val)
	public List<Quest_First_Payment_Data> SelectBySTR_REWARD_MAIL(string val) {
		// STR_REWARD_MAIL follows both reward slots at column 9, not right after ICON at 2.
		return GetStringColumn(9).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_TYPE_01(string val)
	public List<Quest_First_Payment_Data> SelectByREWARD_TYPE_01(string val) {
		// Slot types are at columns 3 and 6, three apart, since each slot spans a type, a reward
		// and a value.
		return GetStringColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_TYPE_02(string val)
	public List<Quest_First_Payment_Data> SelectByREWARD_TYPE_02(string val) {
		return GetStringColumn(6).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_01(string val)
	public List<Quest_First_Payment_Data> SelectByREWARD_01(string val) {
		// Reward strings sit one column past each type, at 4 and 7.
		return GetStringColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_02(string val)
	public List<Quest_First_Payment_Data> SelectByREWARD_02(string val) {
		return GetStringColumn(7).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_VALUE_01(int val)
	public List<Quest_First_Payment_Data> SelectByREWARD_VALUE_01(int val) {
		// Reward values sit two columns past each type, at 5 and 8, and are searched as ints.
		return GetIntColumn(5).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_First_Payment_Data>] @SelectByREWARD_VALUE_02(int val)
	public List<Quest_First_Payment_Data> SelectByREWARD_VALUE_02(int val) {
		return GetIntColumn(8).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_First_Payment_Data : M2TableRow<Quest_First_Payment_Table, Quest_First_Payment_Data> {
	#region [public] [M2Int] @ID
	public M2Int ID {
		get { return GetIntValue(0); }
	}
	#endregion

	#region [public] [M2Int] @PAYMENT_COUNT
	public M2Int PAYMENT_COUNT {
		get { return GetIntValue(1); }
	}
	#endregion

	#region [public] [string] @ICON
	public string ICON {
		get { return GetStringValue(2); }
	}
	#endregion

	#region [public] [string] @STR_REWARD_MAIL
	public string STR_REWARD_MAIL {
		get { return GetStringValue(9); }
	}
	#endregion

	#region [private] [Vars]
	/// <summary>
	/// These stay null until their properties are first read; afterwards each holds the two-element
	/// array built for this row.
	/// </summary>
	private string[] mREWARD_TYPE_;
	private string[] mREWARD_;
	private M2Int[] mREWARD_VALUE_;
	#endregion

	#region [public] [string[]] @REWARD_TYPE_
	public string[] REWARD_TYPE_ {
		// Built once by the ?? assignment: index 0 reads column 3 and index 1 reads column 6, and
		// later calls return the same array.
		get { return mREWARD_TYPE_ ?? (mREWARD_TYPE_= GetStringArray(3, 6)); }
	}
	#endregion
	#region [public] [string[]] @REWARD_
	public string[] REWARD_ {
		// Index i reads column 4+3i, keeping REWARD_[i] aligned with REWARD_TYPE_[i].
		get { return mREWARD_ ?? (mREWARD_= GetStringArray(4, 7)); }
	}
	#endregion
	#region [public] [M2Int[]] @REWARD_VALUE_
	public M2Int[] REWARD_VALUE_ {
		// Index i reads column 5+3i, so REWARD_VALUE_[1] is column 8, the column
		// SelectByREWARD_VALUE_02 searches.
		get { return mREWARD_VALUE_ ?? (mREWARD_VALUE_= GetIntArray(5, 8)); }
	}
	#endregion
}
#endregion
