/*
 * Queries the Tier_PvP_3vs3 table with two prepared lookups, one on ID and one on TIER, each
 * backing a GetDataBy method that returns a single row. The SelectBy methods fetch their column by
 * index on each call and return every match. They use the same column indices as
 * Tier_PvP_3vs3_Data.
 */
using System.Collections.Generic;

public class Tier_PvP_3vs3_Table : M2TableView<Tier_PvP_3vs3_Table, Tier_PvP_3vs3_Data>
{
	public Tier_PvP_3vs3_Table()
	{
	}

	public override string TableName
	{
		get
		{
			return "Tier_PvP_3vs3";
		}
	}

	public M2IntColumn<Tier_PvP_3vs3_Data> rowsByID
	{
		get
		{
			return this.GetIntColumn(0);
		}
	}

	public M2IntColumn<Tier_PvP_3vs3_Data> rowsByTIER
	{
		get
		{
			return this.GetIntColumn(1);
		}
	}

	/// <summary>
	/// Prepares the ID and TIER columns that GetDataByID and GetDataByTIER search. Each column with
	/// a GetDataBy method is prepared here.
	/// </summary>
	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
		this.rowsByTIER.PrepareLookUp(true);
	}

	public Tier_PvP_3vs3_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	public Tier_PvP_3vs3_Data GetDataByTIER(int key)
	{
		return this.rowsByTIER.FindRowOrDefault(key);
	}

	public List<Tier_PvP_3vs3_Data> SelectByID(int val)
	{
		return this.GetIntColumn(0).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER(int val)
	{
		return this.GetIntColumn(1).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectBySTRING(string val)
	{
		return this.GetStringColumn(2).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_RESET_POINT(int val)
	{
		return this.GetIntColumn(3).FindAllRows(val);
	}

	/// <summary>
	/// TIER_REWARD_nn reads string column 2 + 2 × nn, so 01 is column 4 and 03 is column 8. Its
	/// value column is one higher.
	/// </summary>
	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_01(string val)
	{
		return this.GetStringColumn(4).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_02(string val)
	{
		return this.GetStringColumn(6).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_03(string val)
	{
		return this.GetStringColumn(8).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_VALUE_01(int val)
	{
		return this.GetIntColumn(5).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_VALUE_02(int val)
	{
		return this.GetIntColumn(7).FindAllRows(val);
	}

	public List<Tier_PvP_3vs3_Data> SelectByTIER_REWARD_VALUE_03(int val)
	{
		return this.GetIntColumn(9).FindAllRows(val);
	}
}
