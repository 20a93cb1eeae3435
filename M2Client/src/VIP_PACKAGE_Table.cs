/*
 * Indexes VIP_PACKAGE rows by ID and NAME and offers a SelectBy list query for every column the
 * row type reads. OnCreate prepares the two key columns that GetDataByID and GetDataByNAME search.
 * The three reward groups get one method per column, numbered 01 to 03 in the same order as the
 * row arrays.
 */
using System.Collections.Generic;

public class VIP_PACKAGE_Table : M2TableView<VIP_PACKAGE_Table, VIP_PACKAGE_Data>
{
	public VIP_PACKAGE_Table() {}
	public override string TableName { get { return "VIP_PACKAGE"; } }
	public M2IntColumn<VIP_PACKAGE_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<VIP_PACKAGE_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Only columns 0 and 1 are prepared here, matching the two GetDataBy methods below.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp (true); 
		rowsByNAME.PrepareLookUp (true); 
	}

	public VIP_PACKAGE_Data GetDataByID(int key)
	{ 
		return rowsByID.FindRowOrDefault(key); 
	}
	/// <summary>
	/// Looks up by NAME in column 1 and returns FindRowOrDefault's single row, while SelectByNAME
	/// returns the list of every matching row.
	/// </summary>
	public VIP_PACKAGE_Data GetDataByNAME(string key)
	{ 
		return rowsByNAME.FindRowOrDefault(key); 
	}

	/// <summary>
	/// Each method hands val to FindAllRows on the column the matching row property reads, with int
	/// columns fetched through GetIntColumn and string columns through GetStringColumn.
	/// </summary>
	public List<VIP_PACKAGE_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectBySTRING(string val) { return GetStringColumn(2).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectBySTRING_DESC(string val) { return GetStringColumn(3).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByLEVEL(int val) { return GetIntColumn(4).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByPACKAGE_VALUE(int val) { return GetIntColumn(5).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByBUY_COST(int val) { return GetIntColumn(6).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByMAIL_STRING(string val) { return GetStringColumn(7).FindAllRows(val); }
	/// <summary>
	/// BUY_LIMIT through COST_ITEM are columns 17 to 21, which lie past the reward columns 8 to 16
	/// even though those are listed after them.
	/// </summary>
	public List<VIP_PACKAGE_Data> SelectByBUY_LIMIT(int val) { return GetIntColumn(17).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByRESET_CYCLE(string val) { return GetStringColumn(18).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByBUY_LIMIT_GROUP(string val) { return GetStringColumn(19).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByPACKAGE_ICON(string val) { return GetStringColumn(20).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByCOST_ITEM(string val) { return GetStringColumn(21).FindAllRows(val); }
	/// <summary>
	/// REWARD_TYPE_01 to 03 read columns 8, 11 and 14, stepping by three because each reward entry
	/// takes three adjacent columns; REWARD_ and VALUE_ follow the same step starting at 9 and 10.
	/// </summary>
	public List<VIP_PACKAGE_Data> SelectByREWARD_TYPE_01(string val) { return GetStringColumn(8).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByREWARD_TYPE_02(string val) { return GetStringColumn(11).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByREWARD_TYPE_03(string val) { return GetStringColumn(14).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByREWARD_01(string val) { return GetStringColumn(9).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByREWARD_02(string val) { return GetStringColumn(12).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByREWARD_03(string val) { return GetStringColumn(15).FindAllRows(val); }
	/// <summary>
	/// VALUE_01 to 03 take int values because the row exposes this group as an M2Int array.
	/// </summary>
	public List<VIP_PACKAGE_Data> SelectByVALUE_01(int val) { return GetIntColumn(10).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByVALUE_02(int val) { return GetIntColumn(13).FindAllRows(val); }
	public List<VIP_PACKAGE_Data> SelectByVALUE_03(int val) { return GetIntColumn(16).FindAllRows(val); }
}
