/*
 * Exposes a PC_Class_Power_Break_Limit row: BREAK_LIMIT in column 0, and POWER_ADJ_G, a six-value
 * array from columns 1 to 6 that is built on first read and kept on the row.
 */
using SytaVia;
using M2;

public class PC_Class_Power_Break_Limit_Data : M2TableRow<PC_Class_Power_Break_Limit_Table, PC_Class_Power_Break_Limit_Data> {
    public PC_Class_Power_Break_Limit_Data() : base() {}

    public M2Int BREAK_LIMIT { get { return GetIntValue(0); } } // int
    
    private M2Int[] mPOWER_ADJ_G;
    public M2Int[] POWER_ADJ_G { get { 
        return mPOWER_ADJ_G ?? (mPOWER_ADJ_G = GetIntArray(1,2,3,4,5,6)); 
    } } // int
}
