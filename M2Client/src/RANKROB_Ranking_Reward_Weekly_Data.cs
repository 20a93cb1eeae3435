/*
 * Typed view of one RANKROB_Ranking_Reward_Weekly row. Its two reward arrays pair up by position,
 * so reward slot i reads name column 3 + 2i and count column 4 + 2i; each array is kept after its
 * first build.
 */
using M2;

public class RANKROB_Ranking_Reward_Weekly_Data : M2TableRow<RANKROB_Ranking_Reward_Weekly_Table, RANKROB_Ranking_Reward_Weekly_Data>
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
