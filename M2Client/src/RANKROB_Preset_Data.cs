/*
 * Typed view of one RANKROB_Preset row. Scalar properties read their column on every access. Each
 * NPC group gathers three columns into an array that is built on first use and then kept in a
 * field.
 */
using M2;

public class RANKROB_Preset_Data : M2TableRow<RANKROB_Preset_Table, RANKROB_Preset_Data>
{
    public M2Int ID => GetIntValue(0);

    public M2Int RANK => GetIntValue(1);

    public string PC => GetStringValue(11);

    public M2Int PC_POWER => GetIntValue(12);

    public string PC_STRING => GetStringValue(13);

    /// <summary>
    /// Backing field for NPC; it stays null until the first read fills it.
    /// </summary>
    private string[] mNPC;
    public string[] NPC
    {
        // Element i comes from column 2 + i, so NPC[1] is column 3, the same column SelectByNPC2
        // filters.
        get { return mNPC ?? (mNPC = GetStringArray(new int[] { 2, 3, 4 })); }
    }

    private M2Int[] mNPC_POWER;
    public M2Int[] NPC_POWER
    {
        get { return mNPC_POWER ?? (mNPC_POWER = GetIntArray(new int[] { 5, 6, 7 })); }
    }

    private string[] mNPC_STRING;
    public string[] NPC_STRING
    {
        get { return mNPC_STRING ?? (mNPC_STRING = GetStringArray(new int[] { 8, 9, 10 })); }
    }
}
