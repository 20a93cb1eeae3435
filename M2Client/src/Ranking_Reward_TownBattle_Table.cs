/*
 * Looks up rows of the town battle ranking reward table by column value. OnCreate prepares column
 * 0 for keyed lookup, which GetDataByID then uses through rowsByID to fetch one row. Each SelectBy
 * method fetches a column by fixed index and returns all rows holding the value. These indices
 * must agree with Ranking_Reward_TownBattle_Data.
 */
using System.Collections.Generic;

/// <summary>
/// Table view over "Ranking_Reward_TownBattle". Reward names are at 3 and 5 and counts at 4 and 6,
/// interleaved per reward.
/// </summary>
public class Ranking_Reward_TownBattle_Table : M2TableView<Ranking_Reward_TownBattle_Table, Ranking_Reward_TownBattle_Data>
{
    public override string TableName => "Ranking_Reward_TownBattle";

    public M2IntColumn<Ranking_Reward_TownBattle_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public Ranking_Reward_TownBattle_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// This returns a list rather than one row, so rows that share an ID all appear here.
    /// </summary>
    public List<Ranking_Reward_TownBattle_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Ranking_Reward_TownBattle_Data> SelectByRANK(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    public List<Ranking_Reward_TownBattle_Data> SelectByMAIL_STRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<Ranking_Reward_TownBattle_Data> SelectByREWARD1(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    /// <summary>
    /// REWARD2 skips to column 5 because column 4 is the first reward count.
    /// </summary>
    public List<Ranking_Reward_TownBattle_Data> SelectByREWARD2(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }

    public List<Ranking_Reward_TownBattle_Data> SelectByREWARD_COUNT1(int val)
    {
        // Column 4 is REWARD_COUNT[0] in the row type, the count paired with REWARD1 at column 3.
        // Column 6 below is REWARD_COUNT[1], paired with column 5.
        return GetIntColumn(4).FindAllRows(val);
    }

    public List<Ranking_Reward_TownBattle_Data> SelectByREWARD_COUNT2(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
}
