/*
 * Names the RANKROB_Ranking_Reward_Archievement table and queries its rows. The lookup prepared in
 * OnCreate is on the RANK column, so GetDataByRANK fetches a row by rank. The SelectBy methods
 * return the rows whose value in a column matches. SelectByREWARD1 and SelectByREWARD_COUNT1 read
 * columns 2 and 3, which are the single entries of the row's REWARD and REWARD_COUNT arrays.
 */
using System.Collections.Generic;

public class RANKROB_Ranking_Reward_Archievement_Table : M2TableView<RANKROB_Ranking_Reward_Archievement_Table, RANKROB_Ranking_Reward_Archievement_Data>
{
    public override string TableName => "RANKROB_Ranking_Reward_Archievement";

    public M2IntColumn<RANKROB_Ranking_Reward_Archievement_Data> rowsByRANK => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByRANK.PrepareLookUp(true);
    }

    public RANKROB_Ranking_Reward_Archievement_Data GetDataByRANK(int key)
    {
        return rowsByRANK.FindRowOrDefault(key);
    }

    /// <summary>
    /// Uses the same column as GetDataByRANK, but yields a list of all rows with that rank.
    /// </summary>
    public List<RANKROB_Ranking_Reward_Archievement_Data> SelectByRANK(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Archievement_Data> SelectByREWARD_STEP(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Archievement_Data> SelectByREWARD1(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<RANKROB_Ranking_Reward_Archievement_Data> SelectByREWARD_COUNT1(int val)
    {
        return GetIntColumn(3).FindAllRows(val);
    }
}
