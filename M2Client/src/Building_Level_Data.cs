/*
 * Gives typed read access to one Building_Level row, where each property reads a fixed column from
 * 0 to 26. Columns 11 to 15 are gathered into the FUNCTION_ array, which is built on first read
 * and cached. The scalar fields resume at column 16. BUILDING (column 23) and LEVEL (column 2)
 * together form the pair key used by Building_Level_Table.
 */
using M2;
public class Building_Level_Data : M2TableRow<Building_Level_Table, Building_Level_Data>
{
    string[] mFUNCTION_;
    
    
    
    public M2Int ID
    {
        get
        {
            return GetIntValue(0);
        }
    }
    
    public string NAME
    {
        get
        {
            return GetStringValue(1);
        }
    }
    
    public M2Int LEVEL
    {
        get
        {
            return GetIntValue(2);
        }
    }
    
    public string STAT_GROUP
    {
        get
        {
            return GetStringValue(3);
        }
    }
    
    public M2Int TIME
    {
        get
        {
            return GetIntValue(4);
        }
    }
    
    public M2Int REQUIRE_TOWN_LEVEL
    {
        get
        {
            return GetIntValue(5);
        }
    }
    
    public M2Int TOWN_EXP_ACQUIRE
    {
        get
        {
            return GetIntValue(6);
        }
    }
    
    public M2Int RUBIT
    {
        get
        {
            return GetIntValue(7);
        }
    }
    
    public M2Int FOOD
    {
        get
        {
            return GetIntValue(8);
        }
    }
    
    public M2Int RESOURCES
    {
        get
        {
            return GetIntValue(9);
        }
    }
    
    public string NPC_SPAWN
    {
        get
        {
            return GetStringValue(10);
        }
    }
    
    /// <summary>
    /// Column 16, which directly follows the five FUNCTION_ columns 11 to 15.
    /// </summary>
    public string BUFF
    {
        get
        {
            return GetStringValue(16);
        }
    }
    
    public M2Int RESTORE_COST_RESOURCES
    {
        get
        {
            return GetIntValue(17);
        }
    }
    
    public M2Int RESTORE_COST_FOOD
    {
        get
        {
            return GetIntValue(18);
        }
    }
    
    public string MONSTER_NAME
    {
        get
        {
            return GetStringValue(19);
        }
    }
    
    public M2Int TOWNBATTLE_REWARD_VALUE
    {
        get
        {
            return GetIntValue(20);
        }
    }
    
    public string LEVELUP_REWARD
    {
        get
        {
            return GetStringValue(21);
        }
    }
    
    public M2Int LEVELUP_REWARD_VALUE
    {
        get
        {
            return GetIntValue(22);
        }
    }
    
    /// <summary>
    /// Column 23. Paired with LEVEL (column 2), it identifies a row in
    /// Building_Level_Table.GetDataByBUILDINGLEVELPair.
    /// </summary>
    public string BUILDING
    {
        get
        {
            return GetStringValue(23);
        }
    }
    
    public M2Int SELL_RUBIT
    {
        get
        {
            return GetIntValue(24);
        }
    }
    
    public M2Int SELL_FOOD
    {
        get
        {
            return GetIntValue(25);
        }
    }
    
    public M2Int SELL_RESOURCES
    {
        get
        {
            return GetIntValue(26);
        }
    }
    
    public string[] FUNCTION_
    {
        get
        {
            // A five-element array where FUNCTION_[0] is column 11 and FUNCTION_[4] is column 15.
            // It is built once and the same instance is returned on later reads, so element writes
            // persist.
            return mFUNCTION_ ?? (mFUNCTION_ = GetStringArray(new int[] {
                        11,
                        12,
                        13,
                        14,
                        15}));
        }
    }
}
