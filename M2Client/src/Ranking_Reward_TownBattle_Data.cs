/*
 * Typed view of one Ranking_Reward_TownBattle row. REWARD and REWARD_COUNT each gather two columns
 * on first read and then return the cached array. The names sit in columns 3 and 5 and their
 * counts in 4 and 6, so equal indices belong together.
 */
using M2;

public class Ranking_Reward_TownBattle_Data : M2TableRow<Ranking_Reward_TownBattle_Table, Ranking_Reward_TownBattle_Data>
{
    public M2Int ID => GetIntValue(0);

    public M2Int RANK => GetIntValue(1);

    public string MAIL_STRING => GetStringValue(2);

    private string[] mREWARD;
    public string[] REWARD
    {
        get { return mREWARD ?? (mREWARD = GetStringArray(new int[] { 3, 5 })); }
    }

    private M2Int[] mREWARD_COUNT;
    public M2Int[] REWARD_COUNT
    {
        get { return mREWARD_COUNT ?? (mREWARD_COUNT = GetIntArray(new int[] { 4, 6 })); }
    }
}
