/*
 * Indexes VIP_Login_Bonus rows by ID only: OnCreate prepares column 0, GetDataByID reads one row
 * from it, and each SelectBy method lists the rows whose column matches the given value.
 */
using System.Collections.Generic;

public class VIP_Login_Bonus_Table : M2TableView<VIP_Login_Bonus_Table, VIP_Login_Bonus_Data>
{
	public VIP_Login_Bonus_Table() {}
	public override string TableName { get { return "VIP_Login_Bonus"; } }
	public M2IntColumn<VIP_Login_Bonus_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp (true); 
	}

	public VIP_Login_Bonus_Data GetDataByID(int key)
	{ 
		return rowsByID.FindRowOrDefault(key); 
	}

	public List<VIP_Login_Bonus_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	/// <summary>
	/// TYPE, column 1, is the only string-typed query here, so it goes through GetStringColumn
	/// instead of GetIntColumn.
	/// </summary>
	public List<VIP_Login_Bonus_Data> SelectByTYPE(string val) { return GetStringColumn(1).FindAllRows(val); }
	public List<VIP_Login_Bonus_Data> SelectByINDEX(int val) { return GetIntColumn(2).FindAllRows(val); }
	public List<VIP_Login_Bonus_Data> SelectByGRADE(int val) { return GetIntColumn(3).FindAllRows(val); }
	public List<VIP_Login_Bonus_Data> SelectByINCREASE_VALUE(int val) { return GetIntColumn(4).FindAllRows(val); }
	public List<VIP_Login_Bonus_Data> SelectByLOGIN_BONUS_ID(int val) { return GetIntColumn(5).FindAllRows(val); }
}
