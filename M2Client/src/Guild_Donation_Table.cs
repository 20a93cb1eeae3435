/*
 * Exposes the Guild_Donation table of five integer columns: COUNT at 0, followed by RUBIT, FOOD,
 * RESOURCE and CONTRIBUTION_POINT at 1 to 4. OnCreate prepares a lookup on COUNT, so
 * GetDataByCOUNT fetches one row whose other four properties can then be read. Each SelectBy
 * method filters a single column and returns every matching row.
 */
using System.Collections.Generic;
using M2;

public class Guild_Donation_Table : M2TableView<Guild_Donation_Table, Guild_Donation_Data>
{
	public Guild_Donation_Table() { }
	public override string TableName { get { return "Guild_Donation"; } }

	public M2IntColumn<Guild_Donation_Data> rowsByCOUNT { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByCOUNT.PrepareLookUp(true);
	}

	public Guild_Donation_Data GetDataByCOUNT(int key) { return rowsByCOUNT.FindRowOrDefault(key); }

	public List<Guild_Donation_Data> SelectByCOUNT(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Guild_Donation_Data> SelectByRUBIT(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}
	public List<Guild_Donation_Data> SelectByFOOD(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}
	public List<Guild_Donation_Data> SelectByRESOURCE(int val)
	{
		return GetIntColumn(3).FindAllRows(val);
	}
	public List<Guild_Donation_Data> SelectByCONTRIBUTION_POINT(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}
}
public class Guild_Donation_Data : M2TableRow<Guild_Donation_Table, Guild_Donation_Data>
{
	public Guild_Donation_Data() { }
	/// <summary>
	/// Every property reads the same index its SelectBy filter uses, so COUNT is column 0 and
	/// CONTRIBUTION_POINT is column 4.
	/// </summary>
	public M2Int COUNT { get { return GetIntValue(0); } }
	public M2Int RUBIT { get { return GetIntValue(1); } }
	public M2Int FOOD { get { return GetIntValue(2); } }
	public M2Int RESOURCE { get { return GetIntValue(3); } }
	public M2Int CONTRIBUTION_POINT { get { return GetIntValue(4); } }
}
