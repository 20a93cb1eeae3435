/*
 * Indexes VIP_Profile rows by ID for single-row lookup through the column that OnCreate prepares,
 * and provides a SelectBy list query for each of the seven columns.
 */
using System.Collections.Generic;

public class VIP_Profile_Table : M2TableView<VIP_Profile_Table, VIP_Profile_Data>
{
	public VIP_Profile_Table() {}
	public override string TableName { get { return "VIP_Profile"; } }
	public M2IntColumn<VIP_Profile_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp (true); 
	}

	/// <summary>
	/// Queries the prepared column 0 and yields one row, while SelectByID returns a list of every
	/// row with that ID.
	/// </summary>
	public VIP_Profile_Data GetDataByID(int key)
	{ 
		return rowsByID.FindRowOrDefault(key); 
	}

	public List<VIP_Profile_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByTYPE(string val) { return GetStringColumn(2).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByIMAGE(string val) { return GetStringColumn(3).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByREQUIRE_LEVEL(int val) { return GetIntColumn(4).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByUSE_REQUIRE_ITEM(string val) { return GetStringColumn(5).FindAllRows(val); }
	public List<VIP_Profile_Data> SelectByREQUIRE_PORTRAIT_ITEM(string val) { return GetStringColumn(6).FindAllRows(val); }
}
