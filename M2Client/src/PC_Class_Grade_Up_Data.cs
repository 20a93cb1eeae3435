/*
 * Exposes a PC_Class_Grade_Up row: CLASS_TYPE in column 0, then five grade groups of three
 * interleaved columns holding stone, stone count and cost.
 */
using SytaVia;
using M2;

public class PC_Class_Grade_Up_Data : M2TableRow<PC_Class_Grade_Up_Table, PC_Class_Grade_Up_Data> {
    public PC_Class_Grade_Up_Data() : base() {}

    public string CLASS_TYPE { get { return GetStringValue(0); } } // string
    
    private string[] mGRADE_UP_STONE_G;
    /// <summary>
    /// Each array takes every third column. Element i reads column 1+3i for stones, 2+3i for counts
    /// and 3+3i for costs, so index 2 reads columns 7, 8 and 9.
    /// </summary>
    public string[] GRADE_UP_STONE_G { get { 
        return mGRADE_UP_STONE_G ?? (mGRADE_UP_STONE_G = GetStringArray(1,4,7,10,13)); 
    } } // string
    
    private M2Int[] mGRADE_UP_STONE_COUNT_G;
    public M2Int[] GRADE_UP_STONE_COUNT_G { get { 
        return mGRADE_UP_STONE_COUNT_G ?? (mGRADE_UP_STONE_COUNT_G = GetIntArray(2,5,8,11,14)); 
    } } // int
    
    private M2Int[] mGRADE_UP_COST_G;
    public M2Int[] GRADE_UP_COST_G { get { 
        return mGRADE_UP_COST_G ?? (mGRADE_UP_COST_G = GetIntArray(3,6,9,12,15)); 
    } } // int
}
