/*
 * Gives typed read access to one Building_Function row. Columns 0 to 3 and column 10 are scalars,
 * and columns 4 to 9 are three two-element arrays, each built on first read and cached.
 */
using M2;
public class Building_Function_Data : M2TableRow<Building_Function_Table, Building_Function_Data>
{
    M2Int[] mVALUE_;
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
    
    public string STRING
    {
        get
        {
            return GetStringValue(2);
        }
    }
    
    public string FUNCTION
    {
        get
        {
            return GetStringValue(3);
        }
    }
    
    /// <summary>
    /// Column 10, which comes after the three array pairs that fill columns 4 to 9.
    /// </summary>
    public string USE_TYPE
    {
        get
        {
            return GetStringValue(10);
        }
    }
    
    public M2Int[] VALUE_
    {
        get
        {
            // VALUE_[0] is column 4 and VALUE_[1] is column 5. The array is cached, so later reads
            // return the same instance.
            return mVALUE_ ?? (mVALUE_ = GetIntArray(new int[] {
                        4,
                        5}));
        }
    }
    
    public string[] VALUE_STRING_
    {
        get
        {
            return mVALUE_STRING_ ?? (mVALUE_STRING_ = GetStringArray(new int[] {
                        6,
                        7}));
        }
    }
    
    public string[] LEVEL_UP_SYSTEM_STRING_
    {
        get
        {
            return mLEVEL_UP_SYSTEM_STRING_ ?? (mLEVEL_UP_SYSTEM_STRING_ = GetStringArray(new int[] {
                        8,
                        9}));
        }
    }
}
