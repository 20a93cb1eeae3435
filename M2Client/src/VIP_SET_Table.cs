/*
 * Indexes VIP_SET rows by LEVEL, the only prepared column, and exposes a SelectBy list query for
 * each of the 54 columns the row type reads. The twelve-entry groups get one method per entry,
 * numbered 01 to 12 in the same order as the row arrays, so SelectByPOWER_05 searches the same
 * column as POWER_[4].
 */
using System.Collections.Generic;

public class VIP_SET_Table : M2TableView<VIP_SET_Table, VIP_SET_Data>
{
	public VIP_SET_Table() {}
	public override string TableName { get { return "VIP_SET"; } }
	/// <summary>
	/// LEVEL in column 0 serves as the key here in place of an ID column.
	/// </summary>
	public M2IntColumn<VIP_SET_Data> rowsByLEVEL { get { return GetIntColumn(0); } }

	/// <summary>
	/// Prepares only the LEVEL column, which is the column that GetDataByLEVEL queries.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByLEVEL.PrepareLookUp (true); 
	}

	/// <summary>
	/// Returns FindRowOrDefault's single row for the level key, whereas SelectByLEVEL returns a
	/// list of every row with that level.
	/// </summary>
	public VIP_SET_Data GetDataByLEVEL(int key)
	{ 
		return rowsByLEVEL.FindRowOrDefault(key); 
	}

	/// <summary>
	/// Each SelectBy passes val to FindAllRows on one column and returns its list; int parameters
	/// pair with GetIntColumn and string parameters with GetStringColumn, matching the row property
	/// types.
	/// </summary>
	public List<VIP_SET_Data> SelectByLEVEL(int val) { return GetIntColumn(0).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByREQUIRE_EXP(int val) { return GetIntColumn(1).FindAllRows(val); }
	/// <summary>
	/// POWER_01 to POWER_10 step through columns 2 to 38 by four because each entry spans four
	/// columns; for example, POWER_07 is 2 + 4 × 6 = 26.
	/// </summary>
	public List<VIP_SET_Data> SelectByPOWER_01(string val) { return GetStringColumn(2).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_02(string val) { return GetStringColumn(6).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_03(string val) { return GetStringColumn(10).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_04(string val) { return GetStringColumn(14).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_05(string val) { return GetStringColumn(18).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_06(string val) { return GetStringColumn(22).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_07(string val) { return GetStringColumn(26).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_08(string val) { return GetStringColumn(30).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_09(string val) { return GetStringColumn(34).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_10(string val) { return GetStringColumn(38).FindAllRows(val); }
	/// <summary>
	/// POWER_11 and POWER_12 skip to columns 46 and 50 because columns 42 to 45 belong to MARK,
	/// BANNER, VIP_PACKAGE and MARK_ICON.
	/// </summary>
	public List<VIP_SET_Data> SelectByPOWER_11(string val) { return GetStringColumn(46).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_12(string val) { return GetStringColumn(50).FindAllRows(val); }
	/// <summary>
	/// Each VALUE_TYPE_ column is one past the matching POWER_ column, so VALUE_TYPE_03 is 10 + 1 =
	/// 11 and VALUE_TYPE_11 is 46 + 1 = 47.
	/// </summary>
	public List<VIP_SET_Data> SelectByVALUE_TYPE_01(string val) { return GetStringColumn(3).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_02(string val) { return GetStringColumn(7).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_03(string val) { return GetStringColumn(11).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_04(string val) { return GetStringColumn(15).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_05(string val) { return GetStringColumn(19).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_06(string val) { return GetStringColumn(23).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_07(string val) { return GetStringColumn(27).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_08(string val) { return GetStringColumn(31).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_09(string val) { return GetStringColumn(35).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_10(string val) { return GetStringColumn(39).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_11(string val) { return GetStringColumn(47).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVALUE_TYPE_12(string val) { return GetStringColumn(51).FindAllRows(val); }
	/// <summary>
	/// POWER_VALUE_ columns sit two past POWER_ and take int values, matching the M2Int array on
	/// the row; for example, POWER_VALUE_12 is 50 + 2 = 52.
	/// </summary>
	public List<VIP_SET_Data> SelectByPOWER_VALUE_01(int val) { return GetIntColumn(4).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_02(int val) { return GetIntColumn(8).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_03(int val) { return GetIntColumn(12).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_04(int val) { return GetIntColumn(16).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_05(int val) { return GetIntColumn(20).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_06(int val) { return GetIntColumn(24).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_07(int val) { return GetIntColumn(28).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_08(int val) { return GetIntColumn(32).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_09(int val) { return GetIntColumn(36).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_10(int val) { return GetIntColumn(40).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_11(int val) { return GetIntColumn(48).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_VALUE_12(int val) { return GetIntColumn(52).FindAllRows(val); }
	/// <summary>
	/// POWER_STRING_ columns close each four-column entry, three past POWER_; for example,
	/// POWER_STRING_10 is 38 + 3 = 41, the last column before the MARK block.
	/// </summary>
	public List<VIP_SET_Data> SelectByPOWER_STRING_01(string val) { return GetStringColumn(5).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_02(string val) { return GetStringColumn(9).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_03(string val) { return GetStringColumn(13).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_04(string val) { return GetStringColumn(17).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_05(string val) { return GetStringColumn(21).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_06(string val) { return GetStringColumn(25).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_07(string val) { return GetStringColumn(29).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_08(string val) { return GetStringColumn(33).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_09(string val) { return GetStringColumn(37).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_10(string val) { return GetStringColumn(41).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_11(string val) { return GetStringColumn(49).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByPOWER_STRING_12(string val) { return GetStringColumn(53).FindAllRows(val); }
	/// <summary>
	/// MARK through MARK_ICON are columns 42 to 45, between entries 10 and 11, and are single
	/// values on the row rather than array elements.
	/// </summary>
	public List<VIP_SET_Data> SelectByMARK(string val) { return GetStringColumn(42).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByBANNER(string val) { return GetStringColumn(43).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByVIP_PACKAGE(string val) { return GetStringColumn(44).FindAllRows(val); }
	public List<VIP_SET_Data> SelectByMARK_ICON(string val) { return GetStringColumn(45).FindAllRows(val); }
}
