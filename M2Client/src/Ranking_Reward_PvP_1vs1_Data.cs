/*
 * Typed view of one Ranking_Reward_PvP_1vs1 row. The reward arrays are built on first read and
 * then kept. They pair by position: slot 0 reads columns 3 and 4, and slot 1 reads columns 5 and
 * 6.
 */
using M2;

public class Ranking_Reward_PvP_1vs1_Data : M2TableRow<Ranking_Reward_PvP_1vs1_Table, Ranking_Reward_PvP_1vs1_Data>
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
