/*
 * Gives access to the PC_Class_Power_Break_Limit table. OnCreate prepares BREAK_LIMIT as the
 * lookup column behind GetDataByBREAK_LIMIT, and there is one SelectBy method for each of the
 * seven integer columns.
 */
using System.Collections.Generic;
using SytaVia;

public class PC_Class_Power_Break_Limit_Table : M2TableView<PC_Class_Power_Break_Limit_Table, PC_Class_Power_Break_Limit_Data> {
    public PC_Class_Power_Break_Limit_Table() : base() {}

    public override string TableName { get { return "PC_Class_Power_Break_Limit"; } }

    /// <summary>
    /// Column 0 holds BREAK_LIMIT, the only single value on the row; the other six columns form
    /// POWER_ADJ_G.
    /// </summary>
    public M2IntColumn<PC_Class_Power_Break_Limit_Data> rowsByBREAK_LIMIT { get { return GetIntColumn(0); } }

    protected override void OnCreate () {
        rowsByBREAK_LIMIT.PrepareLookUp(true);
    }

    public PC_Class_Power_Break_Limit_Data GetDataByBREAK_LIMIT(int key) {
        return rowsByBREAK_LIMIT.FindRowOrDefault(key);
    }

    public List<PC_Class_Power_Break_Limit_Data> SelectByBREAK_LIMIT(int val) { return GetIntColumn(0).FindAllRows(val); }
    /// <summary>
    /// The G1 to G6 methods query columns 1 to 6, so SelectByPOWER_ADJ_Gn matches element n-1 of a
    /// row's POWER_ADJ_G array. For example, G4 queries column 4, which is POWER_ADJ_G[3].
    /// </summary>
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G1(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G2(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G3(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G4(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G5(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<PC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G6(int val) { return GetIntColumn(6).FindAllRows(val); }
}
