/*
 * Exposes a PC_Class_Rebirth_Book_Cost row: ID in column 0, NAME in column 1, and BOOK_COST_, ten
 * integers from columns 2 to 11 that are built into an array on first read and kept on the row.
 */
using SytaVia;
using M2;

public class PC_Class_Rebirth_Book_Cost_Data : M2TableRow<PC_Class_Rebirth_Book_Cost_Table, PC_Class_Rebirth_Book_Cost_Data> {
    public PC_Class_Rebirth_Book_Cost_Data() : base() {}

    public M2Int ID { get { return GetIntValue(0); } } // int
    public string NAME { get { return GetStringValue(1); } } // string
    
    private M2Int[] mBOOK_COST_;
    public M2Int[] BOOK_COST_ { get { 
        return mBOOK_COST_ ?? (mBOOK_COST_ = GetIntArray(2,3,4,5,6,7,8,9,10,11)); 
    } } // int
}
