/*
 * Typed view of one Ranking_Reward_BattleField row. Unlike the PvP reward rows, it holds a single
 * REWARD and a single REWARD_COUNT as plain columns 4 and 5.
 */
using M2;

public class Ranking_Reward_BattleField_Data : M2TableRow<Ranking_Reward_BattleField_Table, Ranking_Reward_BattleField_Data>
{
    public M2Int ID => GetIntValue(0);

    public M2Int SPOT_INDEX => GetIntValue(1);

    public M2Int RANK => GetIntValue(2);

    public string MAIL_STRING => GetStringValue(3);

    public string REWARD => GetStringValue(4);

    public M2Int REWARD_COUNT => GetIntValue(5);
}
