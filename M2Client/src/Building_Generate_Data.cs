/*
 * Gives typed read access to one Building_Generate row. Columns 0 to 8 are scalars, columns 9 to
 * 12 form two cached two-element string arrays, and RANDOM_PLUNDER_RATE sits after them at column
 * 13. Building_Generate_Table queries the same indices.
 */
using M2;
public class Building_Generate_Data : M2TableRow<Building_Generate_Table, Building_Generate_Data>
{
    string[] mVALUE_STRING_;
    string[] mLEVEL_UP_SYSTEM_STRING_;
    
    
    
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
    
    public string BUILDING_CATEGORY
    {
        get
        {
            return GetStringValue(2);
        }
    }
    
    public M2Int REQUIRE_LEVEL
    {
        get
        {
            return GetIntValue(3);
        }
    }
    
    public M2Int GENERATE_TIME
    {
        get
        {
            return GetIntValue(4);
        }
    }
    
    public M2Int GENERATE_MAX_VALUE
    {
        get
        {
            return GetIntValue(5);
        }
    }
    
    public string REWARD_IMAGE
    {
        get
        {
            return GetStringValue(6);
        }
    }
    
    public string GENERATE_REWARD
    {
        get
        {
            return GetStringValue(7);
        }
    }
    
    public M2Int PLUNDER_RATE
    {
        get
        {
            return GetIntValue(8);
        }
    }
    
    /// <summary>
    /// Column 13 is not next to PLUNDER_RATE (column 8) because columns 9 to 12 hold the two string
    /// arrays.
    /// </summary>
    public M2Int RANDOM_PLUNDER_RATE
    {
        get
        {
            return GetIntValue(13);
        }
    }
    
    public string[] VALUE_STRING_
    {
        get
        {
            // VALUE_STRING_ reads columns 9 and 10. It is built on first read and then returned as
            // the same cached instance.
            return mVALUE_STRING_ ?? (mVALUE_STRING_ = GetStringArray(new int[] {
                        9,
                        10}));
        }
    }
    
    public string[] LEVEL_UP_SYSTEM_STRING_
    {
        get
        {
            // LEVEL_UP_SYSTEM_STRING_ reads columns 11 and 12, which follow directly after
            // VALUE_STRING_.
            return mLEVEL_UP_SYSTEM_STRING_ ?? (mLEVEL_UP_SYSTEM_STRING_ = GetStringArray(new int[] {
                        11,
                        12}));
        }
    }
}
