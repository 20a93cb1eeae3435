/*
 * Exposes one row of the PC_Class table as read-only properties over columns 0 to 47. Single
 * values are read on each access through GetIntValue or GetStringValue. The two grouped fields,
 * PREVIEW and SKILL_GROUP_TREE, gather adjacent string columns into an array that is built on
 * first use and kept on the row. The indices are contiguous, so a grouped field uses up a run of
 * indices and the next single property resumes right after it.
 */
using SytaVia;
using M2;

public class PC_Class_Data : M2TableRow<PC_Class_Table, PC_Class_Data> {
    public PC_Class_Data() : base() {}

    public M2Int ID { get { return GetIntValue(0); } } // int
    public string CLASS { get { return GetStringValue(1); } } // string
    public string STRING { get { return GetStringValue(2); } } // string
    public string STRING_DESC { get { return GetStringValue(3); } } // string
    public string CLASS_TYPE { get { return GetStringValue(4); } } // string
    public string SKILL_CLASS { get { return GetStringValue(5); } } // string
    public string BASE_CLASS { get { return GetStringValue(6); } } // string
    public M2Int BASE_GRADE { get { return GetIntValue(7); } } // int
    public string ICON { get { return GetStringValue(8); } } // string
    public string MAIN { get { return GetStringValue(9); } } // string
    public string SUB { get { return GetStringValue(10); } } // string
    public string ARMOR { get { return GetStringValue(11); } } // string
    public string RING { get { return GetStringValue(12); } } // string
    public string EARRING { get { return GetStringValue(13); } } // string
    public string NECKLACE { get { return GetStringValue(14); } } // string
    public string BELT { get { return GetStringValue(15); } } // string
    public string MAIN_PREVIEW { get { return GetStringValue(16); } } // string
    public string SUB_PREVIEW { get { return GetStringValue(17); } } // string
    public string ARMOR_PREVIEW { get { return GetStringValue(18); } } // string
    public M2Int BURST_HIT { get { return GetIntValue(19); } } // int
    public M2Int BURST_DAMAGED { get { return GetIntValue(20); } } // int
    public M2Int BURST_SKILLCASTED { get { return GetIntValue(21); } } // int
    public M2Int BURST_GATHERED { get { return GetIntValue(22); } } // int
    public string EQUIP { get { return GetStringValue(23); } } // string
    public string AI_TYPE { get { return GetStringValue(24); } } // string
    
    /// <summary>
    /// Cache for PREVIEW; stays null until the first read.
    /// </summary>
    private string[] mPREVIEW;
    /// <summary>
    /// Built from columns 25, 26 and 27, so PREVIEW[0] is column 25 and PREVIEW[2] is column 27.
    /// The ?? assignment stores the array on first access, and each later read returns that same
    /// instance, so a caller writing into an element changes what later readers see; if
    /// GetStringArray gave null, it would run again on the next read.
    /// </summary>
    public string[] PREVIEW { get { 
        return mPREVIEW ?? (mPREVIEW = GetStringArray(25,26,27)); 
    } } // string
    
    /// <summary>
    /// Resumes at 28 because PREVIEW takes columns 25 to 27.
    /// </summary>
    public M2Int GAUGE_SKILL { get { return GetIntValue(28); } } // int
    public M2Int GAUGE_ATK { get { return GetIntValue(29); } } // int
    public M2Int GAUGE_DEF { get { return GetIntValue(30); } } // int
    public M2Int GAUGE_HP { get { return GetIntValue(31); } } // int
    public string MAIN_STAT { get { return GetStringValue(32); } } // string
    public string BURST_SKILL { get { return GetStringValue(33); } } // string
    public string SKILL_GROUP { get { return GetStringValue(34); } } // string
    
    private string[] mSKILL_GROUP_TREE;
    /// <summary>
    /// Same cached pattern over columns 35 and 36, giving a two-element array; GAUGE_GATHERING then
    /// continues at 37.
    /// </summary>
    public string[] SKILL_GROUP_TREE { get { 
        return mSKILL_GROUP_TREE ?? (mSKILL_GROUP_TREE = GetStringArray(35,36)); 
    } } // string
    
    public M2Int GAUGE_GATHERING { get { return GetIntValue(37); } } // int
    public string RACE { get { return GetStringValue(38); } } // string
    public M2Int ATK_RND { get { return GetIntValue(39); } } // int
    public M2Int TARGET_CHANGE_RATE { get { return GetIntValue(40); } } // int
    public string POWER_LEVEL { get { return GetStringValue(41); } } // string
    public string PVP_KILL_BUFF { get { return GetStringValue(42); } } // string
    public M2Int BURST_EVADE { get { return GetIntValue(43); } } // int
    public M2Int REBIRTH_MAX_COUNT { get { return GetIntValue(44); } } // int
    public M2Int REBIRTH_RUBIT_COST { get { return GetIntValue(45); } } // int
    public string BUFF_TARGET { get { return GetStringValue(46); } } // string
    public string REBIRTH_BOOK_COST { get { return GetStringValue(47); } } // string
}
