/*
 * Gives access to the PC_Class_Level_Up table. OnCreate prepares the LEVEL column (index 0) for
 * lookups, and GetDataByLEVEL then queries it for a single row.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Level_Up_Table : M2TableView<PC_Class_Level_Up_Table, PC_Class_Level_Up_Data> {
    public PC_Class_Level_Up_Table() : base() {}

    public override string TableName { get { return "PC_Class_Level_Up"; } }

    public M2IntColumn<PC_Class_Level_Up_Data> rowsByLEVEL { get { return GetIntColumn(0); } }

    protected override void OnCreate () {
        rowsByLEVEL.PrepareLookUp(true);
    }

    public PC_Class_Level_Up_Data GetDataByLEVEL(int key) {
        return rowsByLEVEL.FindRowOrDefault(key);
    }

    /// <summary>
    /// SelectByLEVEL reads the same column 0 as rowsByLEVEL, but returns a list rather than one
    /// row.
    /// </summary>
    public List<PC_Class_Level_Up_Data> SelectByLEVEL(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<PC_Class_Level_Up_Data> SelectByGRADE(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<PC_Class_Level_Up_Data> SelectByREQUIRE_EXP(int val) { return GetIntColumn(2).FindAllRows(val); }
}
