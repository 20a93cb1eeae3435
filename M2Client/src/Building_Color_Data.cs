/*
 * Gives typed read access to one row of the Building_Color table: each property reads a fixed
 * column index from the base row. ID is column 0, NAME is column 1, the two item and amount cost
 * pairs are columns 9 to 12, and the seven colour columns sit in between.
 */
using M2;
public class Building_Color_Data : M2TableRow<Building_Color_Table, Building_Color_Data>
{
    /// <summary>
    /// Cache for COLOR. It stays null until COLOR is first read.
    /// </summary>
    string[] mCOLOR;
    
    
    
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
    
    public string COST_ITEM1
    {
        get
        {
            return GetStringValue(9);
        }
    }
    
    public M2Int COST_AMOUNT1
    {
        get
        {
            return GetIntValue(10);
        }
    }
    
    public string COST_ITEM2
    {
        get
        {
            return GetStringValue(11);
        }
    }
    
    public M2Int COST_AMOUNT2
    {
        get
        {
            return GetIntValue(12);
        }
    }
    
    public string[] COLOR
    {
        get
        {
            // Columns 2 to 8 become a seven-element array, so COLOR[0] is column 2 and COLOR[6] is
            // column 8. The array is built on the first read and that same instance is returned
            // afterwards, so writing to its elements changes what later reads see.
            return mCOLOR ?? (mCOLOR = GetStringArray(new int[] {
                        2,
                        3,
                        4,
                        5,
                        6,
                        7,
                        8}));
        }
    }
}
