/*
 * Queries the Tier_TownBattle table. OnCreate prepares lookups on ID and TIER for the two
 * single-row GetDataBy methods. Every SelectBy method fetches its column by index per call and
 * returns all matching rows. The indices follow the Tier_TownBattle_Data layout, where three star
 * columns sit before the reward pairs.
 */
using System.Collections.Generic;

public class Tier_TownBattle_Table : M2TableView<Tier_TownBattle_Table, Tier_TownBattle_Data>
{
	public Tier_TownBattle_Table()
	{
	}

	public override string TableName
	{
		get
		{
			return "Tier_TownBattle";
		}
	}

	public M2IntColumn<Tier_TownBattle_Data> rowsByID
	{
		get
		{
			return this.GetIntColumn(0);
		}
	}

	public M2IntColumn<Tier_TownBattle_Data> rowsByTIER
	{
		get
		{
			return this.GetIntColumn(1);
		}
	}

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
		this.rowsByTIER.PrepareLookUp(true);
	}

	public Tier_TownBattle_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	public Tier_TownBattle_Data GetDataByTIER(int key)
	{
		return this.rowsByTIER.FindRowOrDefault(key);
	}

	public List<Tier_TownBattle_Data> SelectByID(int val)
	{
		return this.GetIntColumn(0).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER(int val)
	{
		return this.GetIntColumn(1).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectBySTRING(string val)
	{
		return this.GetStringColumn(2).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER_RESET_POINT(int val)
	{
		return this.GetIntColumn(3).FindAllRows(val);
	}

	/// <summary>
	/// POINT_STARn reads integer column 3 + n, so STAR1 is column 4 and STAR3 is column 6, the same
	/// as POINT_STAR[n-1].
	/// </summary>
	public List<Tier_TownBattle_Data> SelectByPOINT_STAR1(int val)
	{
		return this.GetIntColumn(4).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByPOINT_STAR2(int val)
	{
		return this.GetIntColumn(5).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByPOINT_STAR3(int val)
	{
		return this.GetIntColumn(6).FindAllRows(val);
	}

	/// <summary>
	/// TIER_REWARD_nn reads string column 5 + 2 × nn, so 01 is column 7 and 03 is column 11. That
	/// is three columns later than in the 3vs3 table because of the star columns.
	/// </summary>
	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_01(string val)
	{
		return this.GetStringColumn(7).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_02(string val)
	{
		return this.GetStringColumn(9).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_03(string val)
	{
		return this.GetStringColumn(11).FindAllRows(val);
	}

	/// <summary>
	/// Each value column is one past its reward: 6 + 2 × nn gives columns 8, 10 and 12.
	/// </summary>
	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_VALUE_01(int val)
	{
		return this.GetIntColumn(8).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_VALUE_02(int val)
	{
		return this.GetIntColumn(10).FindAllRows(val);
	}

	public List<Tier_TownBattle_Data> SelectByTIER_REWARD_VALUE_03(int val)
	{
		return this.GetIntColumn(12).FindAllRows(val);
	}
}
