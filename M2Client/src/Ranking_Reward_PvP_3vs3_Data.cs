/*
 * Typed view of one Ranking_Reward_PvP_3vs3 row. Each reward array is built from two columns on
 * first access and kept in its field. Index i pairs name column 3 + 2i with count column 4 + 2i.
 */
using M2;

public class Ranking_Reward_PvP_3vs3_Data : M2TableRow<Ranking_Reward_PvP_3vs3_Table, Ranking_Reward_PvP_3vs3_Data>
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
