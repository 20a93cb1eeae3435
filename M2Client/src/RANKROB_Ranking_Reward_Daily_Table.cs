/*
 * Looks up rows of the daily ranking reward table by column value. OnCreate prepares column 0 for
 * keyed lookup, and GetDataByID reads a single row through rowsByID. Each SelectBy method asks the
 * base view for a column at a fixed index and returns every row holding the value. These indices
 * must stay in step with RANKROB_Ranking_Reward_Daily_Data.
 */
using System.Collections.Generic;

/// <summary>
/// Table view over "RANKROB_Ranking_Reward_Daily". Reward names are at 3 and 5 and counts at 4 and
/// 6.
/// </summary>
public class RANKROB_Ranking_Reward_Daily_Table : M2TableView<RANKROB_Ranking_Reward_Daily_Table, RANKROB_Ranking_Reward_Daily_Data>
{
    public override string TableName => "RANKROB_Ranking_Reward_Daily";

    public M2IntColumn<RANKROB_Ranking_Reward_Daily_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public RANKROB_Ranking_Reward_Daily_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// Unlike GetDataByID, this returns a list, so rows that share an ID all come back here.
    /// </summary>
    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByRANK(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByMAIL_STRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByREWARD1(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    /// <summary>
    /// REWARD2 is column 5 because column 4 holds the first count.
    /// </summary>
    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByREWARD2(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByREWARD_COUNT1(int val)
    {
        // Column 4 is what the row type exposes as REWARD_COUNT[0], so this matches rows by their
        // first count. Column 6 below matches REWARD_COUNT[1].
        return GetIntColumn(4).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Daily_Data> SelectByREWARD_COUNT2(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
}
