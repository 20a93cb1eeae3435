/*
 * Exposes the Guild_Donation_Reset table of two integer columns, RESET_COUNT at 0 and RESET_COST
 * at 1. RESET_COUNT is the key prepared for lookup in OnCreate.
 */
using System.Collections.Generic;
using M2;

public class Guild_Donation_Reset_Table : M2TableView<Guild_Donation_Reset_Table, Guild_Donation_Reset_Data>
{
	public Guild_Donation_Reset_Table() { }
	public override string TableName { get { return "Guild_Donation_Reset"; } }

	public M2IntColumn<Guild_Donation_Reset_Data> rowsByRESET_COUNT { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByRESET_COUNT.PrepareLookUp(true);
	}

	/// <summary>
	/// Fetches one row by its RESET_COUNT through the lookup prepared in OnCreate, so the cost for
	/// a given count is read as GetDataByRESET_COUNT(count).RESET_COST.
	/// </summary>
	public Guild_Donation_Reset_Data GetDataByRESET_COUNT(int key) { return rowsByRESET_COUNT.FindRowOrDefault(key); }

	public List<Guild_Donation_Reset_Data> SelectByRESET_COUNT(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Guild_Donation_Reset_Data> SelectByRESET_COST(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}
}
public class Guild_Donation_Reset_Data : M2TableRow<Guild_Donation_Reset_Table, Guild_Donation_Reset_Data>
{
	public Guild_Donation_Reset_Data() { }
	public M2Int RESET_COUNT { get { return GetIntValue(0); } }
	public M2Int RESET_COST { get { return GetIntValue(1); } }
}
