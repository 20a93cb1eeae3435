/*
 * Gives access to the PC_Class_Rebirth_Book_Cost table. OnCreate prepares the NAME column for
 * lookups, and GetDataByNAME reads through it for single-row access. The SelectBy methods can
 * query any column and return lists.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Rebirth_Book_Cost_Table : M2TableView<PC_Class_Rebirth_Book_Cost_Table, PC_Class_Rebirth_Book_Cost_Data> {
    public PC_Class_Rebirth_Book_Cost_Table() : base() {}

    public override string TableName { get { return "PC_Class_Rebirth_Book_Cost"; } }

    /// <summary>
    /// The lookup key is NAME at column 1, not ID at column 0, so single-row access goes by name.
    /// In this class, ID can be queried only through SelectByID.
    /// </summary>
    public M2StringColumn<PC_Class_Rebirth_Book_Cost_Data> rowsByNAME { get { return GetStringColumn(1); } }

    protected override void OnCreate () {
        rowsByNAME.PrepareLookUp(true);
    }

    public PC_Class_Rebirth_Book_Cost_Data GetDataByNAME(string key) {
        return rowsByNAME.FindRowOrDefault(key);
    }

    /// <summary>
    /// Like the other select methods, this passes the column index straight to GetIntColumn or
    /// GetStringColumn and does not go through the prepared lookup.
    /// </summary>
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    /// <summary>
    /// The two-digit suffixes run from 01 to 10 and map to columns 2 to 11, so SelectByBOOK_COST_nn
    /// queries column nn+1 and matches BOOK_COST_[nn-1] on a row. For example, BOOK_COST_10 reads
    /// column 11, which is the last element, at index 9.
    /// </summary>
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_01(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_02(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_03(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_04(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_05(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_06(int val) { return GetIntColumn(7).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_07(int val) { return GetIntColumn(8).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_08(int val) { return GetIntColumn(9).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_09(int val) { return GetIntColumn(10).FindAllRows(val); }
    public List<PC_Class_Rebirth_Book_Cost_Data> SelectByBOOK_COST_10(int val) { return GetIntColumn(11).FindAllRows(val); }
}
