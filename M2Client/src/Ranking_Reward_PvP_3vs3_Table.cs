/*
 * Names the Ranking_Reward_PvP_3vs3 table and queries its rows. GetDataByID reads through the ID
 * lookup prepared in OnCreate, and the SelectBy methods list the rows matching one column. The
 * reward queries follow the interleaved layout: REWARD1 is column 3, REWARD_COUNT1 is 4, REWARD2
 * is 5 and REWARD_COUNT2 is 6.
 */
using System.Collections.Generic;

public class Ranking_Reward_PvP_3vs3_Table : M2TableView<Ranking_Reward_PvP_3vs3_Table, Ranking_Reward_PvP_3vs3_Data>
{
    public override string TableName => "Ranking_Reward_PvP_3vs3";

    public M2IntColumn<Ranking_Reward_PvP_3vs3_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public Ranking_Reward_PvP_3vs3_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public List<Ranking_Reward_PvP_3vs3_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_3vs3_Data> SelectByRANK(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_3vs3_Data> SelectByMAIL_STRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_3vs3_Data> SelectByREWARD1(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    /// <summary>
    /// Skips to column 5 because column 4 is the first reward's count; this is REWARD[1] on the
    /// row.
    /// </summary>
    public List<Ranking_Reward_PvP_3vs3_Data> SelectByREWARD2(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }

    public List<Ranking_Reward_PvP_3vs3_Data> SelectByREWARD_COUNT1(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }

    /// <summary>
    /// Column 6 holds the second reward's count, REWARD_COUNT[1] on the row.
    /// </summary>
    public List<Ranking_Reward_PvP_3vs3_Data> SelectByREWARD_COUNT2(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
}
