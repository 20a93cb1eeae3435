/*
 * Gives access to the PC_Class_Grade table. OnCreate prepares GRADE (column 0) as the lookup
 * column, so GetDataByGRADE can fetch a single row by grade.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Grade_Table : M2TableView<PC_Class_Grade_Table, PC_Class_Grade_Data> {
    public PC_Class_Grade_Table() : base() {}

    public override string TableName { get { return "PC_Class_Grade"; } }

    public M2IntColumn<PC_Class_Grade_Data> rowsByGRADE { get { return GetIntColumn(0); } }

    protected override void OnCreate () {
        rowsByGRADE.PrepareLookUp(true);
    }

    public PC_Class_Grade_Data GetDataByGRADE(int key) {
        return rowsByGRADE.FindRowOrDefault(key);
    }

    /// <summary>
    /// Both select methods use the column indices of PC_Class_Grade_Data and return lists.
    /// </summary>
    public List<PC_Class_Grade_Data> SelectByGRADE(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<PC_Class_Grade_Data> SelectByMAX_SKILL_LEVEL(int val) { return GetIntColumn(1).FindAllRows(val); }
}
