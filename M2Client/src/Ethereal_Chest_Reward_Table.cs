/*
 * Exposes the Ethereal_Chest_Reward table of three integer columns: POINT at 0, REWARD_RANK at 1
 * and COST at 2. OnCreate prepares a lookup on POINT for GetDataByPOINT. Each SelectBy method
 * filters one column by index and returns every matching row as a list.
 */
using System.Collections.Generic;
using M2;

public class Ethereal_Chest_Reward_Table : M2TableView<Ethereal_Chest_Reward_Table, Ethereal_Chest_Reward_Data>
{
	public Ethereal_Chest_Reward_Table() { }
	public override string TableName { get { return "Ethereal_Chest_Reward"; } }

	public M2IntColumn<Ethereal_Chest_Reward_Data> rowsByPOINT { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByPOINT.PrepareLookUp(true);
	}

	public Ethereal_Chest_Reward_Data GetDataByPOINT(int key) { return rowsByPOINT.FindRowOrDefault(key); }

	public List<Ethereal_Chest_Reward_Data> SelectByPOINT(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Ethereal_Chest_Reward_Data> SelectByREWARD_RANK(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}
	public List<Ethereal_Chest_Reward_Data> SelectByCOST(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}
}
public class Ethereal_Chest_Reward_Data : M2TableRow<Ethereal_Chest_Reward_Table, Ethereal_Chest_Reward_Data>
{
	public Ethereal_Chest_Reward_Data() { }
	/// <summary>
	/// Row properties read the same indices as the filters above and return M2Int, while the
	/// filters take a plain int.
	/// </summary>
	public M2Int POINT { get { return GetIntValue(0); } }
	public M2Int REWARD_RANK { get { return GetIntValue(1); } }
	public M2Int COST { get { return GetIntValue(2); } }
}
