/*
 * Exposes the table named "Membership" through a view class and a row class built on the M2
 * generic bases, each naming the other as type arguments. OnCreate prepares lookups on the ID and
 * ITEM_NAME columns, and the GetDataBy methods read those two columns for single-row queries. The
 * SelectBy methods reach any column by index and return every matching row. Row properties read
 * cells at the same indexes, and the four six-slot groups are gathered into arrays on first read.
 */
using M2;
public class Membership_Table : M2TableView<Membership_Table, Membership_Data>
{
	public Membership_Table()
	{
	}

	public override string TableName
	{
		get { return "Membership"; }
	}

	/// <summary>
	/// Column 0 is read as integers and column 1 as strings; these two properties are what OnCreate
	/// and the GetDataBy methods use.
	/// </summary>
	public M2IntColumn<Membership_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Membership_Data> rowsByITEM_NAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Prepares lookups on columns 0 and 1 only, the two columns the GetDataBy methods read; every
	/// other column is reached only through a SelectBy method.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByITEM_NAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row for the key through FindRowOrDefault on column 0, the column prepared in
	/// OnCreate.
	/// </summary>
	public Membership_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}

	public Membership_Data GetDataByITEM_NAME(string key)
	{
		return rowsByITEM_NAME.FindRowOrDefault(key);
	}

	/// <summary>
	/// Each SelectBy method fetches its column by index on every call and returns a list of the
	/// rows whose cell equals the value. The parameter type must match the column: int for
	/// GetIntColumn and string for GetStringColumn.
	/// </summary>
	public System.Collections.Generic.List<Membership_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByITEM_NAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByGROUP_ID(int val) { return GetIntColumn(2).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectBySALE_PACKAGE_ICON(string val) { return GetStringColumn(3).FindAllRows(val); }
	/// <summary>
	/// The POWER columns sit three apart because each slot is stored as a POWER, VALUE_TYPE,
	/// POWER_VALUE triple. Slot k uses column 4 + 3(k-1), so POWER_04 is 4 + 9 = 13, its VALUE_TYPE
	/// is 14 and its POWER_VALUE is 15.
	/// </summary>
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_01(string val) { return GetStringColumn(4).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_02(string val) { return GetStringColumn(7).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_03(string val) { return GetStringColumn(10).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_04(string val) { return GetStringColumn(13).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_05(string val) { return GetStringColumn(16).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_06(string val) { return GetStringColumn(19).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_01(string val) { return GetStringColumn(5).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_02(string val) { return GetStringColumn(8).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_03(string val) { return GetStringColumn(11).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_04(string val) { return GetStringColumn(14).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_05(string val) { return GetStringColumn(17).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByVALUE_TYPE_06(string val) { return GetStringColumn(20).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_01(int val) { return GetIntColumn(6).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_02(int val) { return GetIntColumn(9).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_03(int val) { return GetIntColumn(12).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_04(int val) { return GetIntColumn(15).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_05(int val) { return GetIntColumn(18).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_VALUE_06(int val) { return GetIntColumn(21).FindAllRows(val); }
	/// <summary>
	/// Unlike the triples, the POWER_STRING columns are contiguous: slot k is column 21 + k, so
	/// POWER_STRING_01 is 22 and POWER_STRING_06 is 27.
	/// </summary>
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_01(string val) { return GetStringColumn(22).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_02(string val) { return GetStringColumn(23).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_03(string val) { return GetStringColumn(24).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_04(string val) { return GetStringColumn(25).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_05(string val) { return GetStringColumn(26).FindAllRows(val); }
	public System.Collections.Generic.List<Membership_Data> SelectByPOWER_STRING_06(string val) { return GetStringColumn(27).FindAllRows(val); }
}

public class Membership_Data : M2TableRow<Membership_Table, Membership_Data>
{
	public Membership_Data()
	{
	}

	/// <summary>
	/// Integer cells come back as M2Int and string cells as string, read from the same indexes the
	/// table's SelectBy methods search.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
	public string ITEM_NAME { get { return GetStringValue(1); } }
	public M2Int GROUP_ID { get { return GetIntValue(2); } }
	public string SALE_PACKAGE_ICON { get { return GetStringValue(3); } }
	/// <summary>
	/// Cache for POWER_; it stays null until the property is first read on this row instance.
	/// </summary>
	string[] mPOWER_;
	/// <summary>
	/// Builds the array from the six triple columns on first access, so index i holds slot i+1; for
	/// example POWER_[2] is column 10, the cell SelectByPOWER_03 searches. Later reads return that
	/// same array, so a change to an element is seen by every later caller.
	/// </summary>
	public string[] POWER_ { get { return mPOWER_ ?? (mPOWER_ = GetStringArray(4, 7, 10, 13, 16, 19)); } }
	string[] mVALUE_TYPE_;
	public string[] VALUE_TYPE_ { get { return mVALUE_TYPE_ ?? (mVALUE_TYPE_ = GetStringArray(5, 8, 11, 14, 17, 20)); } }
	M2Int[] mPOWER_VALUE_;
	/// <summary>
	/// Uses the same lazy pattern for the integer slots, giving M2Int values from columns 6 to 21
	/// in steps of three.
	/// </summary>
	public M2Int[] POWER_VALUE_ { get { return mPOWER_VALUE_ ?? (mPOWER_VALUE_ = GetIntArray(6, 9, 12, 15, 18, 21)); } }
	string[] mPOWER_STRING_;
	public string[] POWER_STRING_ { get { return mPOWER_STRING_ ?? (mPOWER_STRING_ = GetStringArray(22, 23, 24, 25, 26, 27)); } }
}
