/*
 * Looks up town level rows. LEVEL (column 0) is the only column prepared for lookup, so
 * GetDataByLEVEL is the single-row path. Each Select method lists all rows whose column at the
 * given index equals the value.
 */
using System.Collections.Generic;
using UnityEngine;

public class Town_Level_Table : M2TableView<Town_Level_Table, Town_Level_Data>
{
	public Town_Level_Table() : base()
	{

	}

	public override string TableName { get { return "Town_Level"; } }
	public M2IntColumn<Town_Level_Data> rowsByLEVEL { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		this.rowsByLEVEL.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row for a level from the prepared column. SelectByLEVEL returns every match in
	/// the same column as a list.
	/// </summary>
	public Town_Level_Data GetDataByLEVEL(int key)
	{
		return this.rowsByLEVEL.FindRowOrDefault(key);
	}

	public List<Town_Level_Data> SelectByLEVEL(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByREQUIRE_EXP(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}

	/// <summary>
	/// STRING (column 2) and EFFECT (column 6) are the only string columns here. Every other Select
	/// method takes an int.
	/// </summary>
	public List<Town_Level_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByMAX_AP(int val)
	{
		return GetIntColumn(3).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByMAX_PP(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByMAX_INVENTORY(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByEFFECT(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByEFFECT_VALUE(int val)
	{
		return GetIntColumn(7).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByTOWN_DEFENSE_FOLLOWER(int val)
	{
		return GetIntColumn(8).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByMAX_DISPATCH_COUNT(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}

	public List<Town_Level_Data> SelectByAP_RECOVERY(int val)
	{
		return GetIntColumn(10).FindAllRows(val);
	}

}
