/*
 * Typed view of one row keyed by RANK. REWARD and REWARD_COUNT are one-element arrays over columns
 * 2 and 3, built on first read and then cached.
 */
using M2;

public class RANKROB_Ranking_Reward_Archievement_Data : M2TableRow<RANKROB_Ranking_Reward_Archievement_Table, RANKROB_Ranking_Reward_Archievement_Data>
{
    public M2Int RANK => GetIntValue(0);

    public string REWARD_STEP => GetStringValue(1);

    private string[] mREWARD;
    public string[] REWARD
    {
        get { return mREWARD ?? (mREWARD = GetStringArray(new int[] { 2 })); }
    }

    private M2Int[] mREWARD_COUNT;
    public M2Int[] REWARD_COUNT
    {
        get { return mREWARD_COUNT ?? (mREWARD_COUNT = GetIntArray(new int[] { 3 })); }
    }
}
