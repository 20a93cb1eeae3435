/*
 * Gives access to the PC_Class_Grade_Up table. CLASS_TYPE is prepared as the lookup column, so
 * GetDataByCLASS_TYPE returns a single row, and there is one SelectBy method per column. The
 * numbered select methods split the interleaved grade groups of PC_Class_Grade_Up_Data back into
 * single columns.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Grade_Up_Table : M2TableView<PC_Class_Grade_Up_Table, PC_Class_Grade_Up_Data> {
    public PC_Class_Grade_Up_Table() : base() {}

    public override string TableName { get { return "PC_Class_Grade_Up"; } }

    /// <summary>
    /// Column 0 is CLASS_TYPE; this is the same column that SelectByCLASS_TYPE queries directly.
    /// </summary>
    public M2StringColumn<PC_Class_Grade_Up_Data> rowsByCLASS_TYPE { get { return GetStringColumn(0); } }

    protected override void OnCreate () {
        rowsByCLASS_TYPE.PrepareLookUp(true);
    }

    public PC_Class_Grade_Up_Data GetDataByCLASS_TYPE(string key) {
        return rowsByCLASS_TYPE.FindRowOrDefault(key);
    }

    public List<PC_Class_Grade_Up_Data> SelectByCLASS_TYPE(string val) { return GetStringColumn(0).FindAllRows(val); }
    /// <summary>
    /// The G1 to G5 suffixes count from one, while the row arrays count from zero. For example,
    /// SelectByGRADE_UP_STONE_G3 queries column 7, which is GRADE_UP_STONE_G[2] on a row. Stone
    /// columns step by three starting from 1.
    /// </summary>
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_G1(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_G2(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_G3(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_G4(string val) { return GetStringColumn(10).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_G5(string val) { return GetStringColumn(13).FindAllRows(val); }
    /// <summary>
    /// Count columns step by three from 2, so G1 to G5 are columns 2, 5, 8, 11 and 14.
    /// </summary>
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G1(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G2(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G3(int val) { return GetIntColumn(8).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G4(int val) { return GetIntColumn(11).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G5(int val) { return GetIntColumn(14).FindAllRows(val); }
    /// <summary>
    /// Cost columns step by three from 3, matching GRADE_UP_COST_G; G5 is column 15, the last
    /// column.
    /// </summary>
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_COST_G1(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_COST_G2(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_COST_G3(int val) { return GetIntColumn(9).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_COST_G4(int val) { return GetIntColumn(12).FindAllRows(val); }
    public List<PC_Class_Grade_Up_Data> SelectByGRADE_UP_COST_G5(int val) { return GetIntColumn(15).FindAllRows(val); }
}
