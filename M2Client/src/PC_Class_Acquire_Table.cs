/*
 * Gives queries over the PC_Class_Acquire table: a prepared lookup column for single-row access by
 * CLASS, plus a SelectBy method for every column. OnCreate prepares the lookup that GetDataByCLASS
 * then reads through.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Acquire_Table : M2TableView<PC_Class_Acquire_Table, PC_Class_Acquire_Data> {
    public PC_Class_Acquire_Table() : base() {}

    public override string TableName { get { return "PC_Class_Acquire"; } }

    /// <summary>
    /// Column 2 is the CLASS column of PC_Class_Acquire_Data; this property fetches the column anew
    /// on each access rather than storing it.
    /// </summary>
    public M2StringColumn<PC_Class_Acquire_Data> rowsByCLASS { get { return GetStringColumn(2); } }

    protected override void OnCreate () {
        rowsByCLASS.PrepareLookUp(true);
    }

    public PC_Class_Acquire_Data GetDataByCLASS(string key) {
        return rowsByCLASS.FindRowOrDefault(key);
    }

    /// <summary>
    /// Each SelectBy method uses the same index as the matching property in PC_Class_Acquire_Data
    /// and the matching column kind: GetIntColumn for M2Int fields, GetStringColumn for string
    /// fields.
    /// </summary>
    public List<PC_Class_Acquire_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByKEY(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByCLASS(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByGRADE(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByREQUIRE_ITEM(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByREQUIRE_ITEM_NUM(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByCOST_RUBIT(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByREQUIRE_CLASS(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<PC_Class_Acquire_Data> SelectByREQUIRE_GRADE(int val) { return GetIntColumn(8).FindAllRows(val); }
}
