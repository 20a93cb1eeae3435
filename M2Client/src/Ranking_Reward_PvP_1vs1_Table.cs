/*
 * Names the Ranking_Reward_PvP_1vs1 table and queries its rows. OnCreate prepares an ID lookup
 * that GetDataByID uses for one row, and each SelectBy method returns the rows matching one
 * column. Because reward names and counts interleave in the table, the numbered methods skip
 * columns: REWARD1 and REWARD2 read 3 and 5, while REWARD_COUNT1 and REWARD_COUNT2 read 4 and 6.
 */
using System.Collections.Generic;

public class Ranking_Reward_PvP_1vs1_Table : M2TableView<Ranking_Reward_PvP_1vs1_Table, Ranking_Reward_PvP_1vs1_Data>
{
    public override string TableName => "Ranking_Reward_PvP_1vs1";

    public M2IntColumn<Ranking_Reward_PvP_1vs1_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public Ranking_Reward_PvP_1vs1_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public List<Ranking_Reward_PvP_1vs1_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_1vs1_Data> SelectByRANK(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_1vs1_Data> SelectByMAIL_STRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_1vs1_Data> SelectByREWARD1(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    /// <summary>
    /// Column 5, not 4, because column 4 holds the first reward's count; this matches REWARD[1] on
    /// the row.
    /// </summary>
    public List<Ranking_Reward_PvP_1vs1_Data> SelectByREWARD2(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_1vs1_Data> SelectByREWARD_COUNT1(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }

    /// <summary>
    /// Column 6 is the count paired with the second reward, REWARD_COUNT[1] on the row.
    /// </summary>
    public List<Ranking_Reward_PvP_1vs1_Data> SelectByREWARD_COUNT2(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
}
