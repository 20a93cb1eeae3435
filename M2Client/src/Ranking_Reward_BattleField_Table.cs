/*
 * Names the Ranking_Reward_BattleField table and queries its rows. OnCreate prepares a lookup on
 * ID for GetDataByID, and each SelectBy method filters one of the six columns and returns all
 * matches. SPOT_INDEX and RANK are separate columns, 1 and 2, so no single method here selects by
 * both.
 */
using System.Collections.Generic;

public class Ranking_Reward_BattleField_Table : M2TableView<Ranking_Reward_BattleField_Table, Ranking_Reward_BattleField_Data>
{
    public override string TableName => "Ranking_Reward_BattleField";

    public M2IntColumn<Ranking_Reward_BattleField_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public Ranking_Reward_BattleField_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public List<Ranking_Reward_BattleField_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    /// <summary>
    /// Returns every row for the given spot, whatever its RANK value.
    /// </summary>
    public List<Ranking_Reward_BattleField_Data> SelectBySPOT_INDEX(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    public List<Ranking_Reward_BattleField_Data> SelectByRANK(int val)
    {
        return GetIntColumn(2).FindAllRows(val);
    }

    public List<Ranking_Reward_BattleField_Data> SelectByMAIL_STRING(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    public List<Ranking_Reward_BattleField_Data> SelectByREWARD(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }

    public List<Ranking_Reward_BattleField_Data> SelectByREWARD_COUNT(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
}
