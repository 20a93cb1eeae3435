/*
 * Exposes the NPC_Class_Power_Break_Limit table as typed rows. The table view keys lookups on
 * column 0, the break-limit value, and filters any column by index. Each row reads its own cells
 * by the same indices, with columns 1 to 6 grouped as six POWER_ADJ_G values.
 */
using M2;
using System.Collections.Generic;

public class NPC_Class_Power_Break_Limit_Table : M2TableView<NPC_Class_Power_Break_Limit_Table, NPC_Class_Power_Break_Limit_Data>
{
    public NPC_Class_Power_Break_Limit_Table()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    public override string TableName { get { return "NPC_Class_Power_Break_Limit"; } }

    /// <summary>   
    /// 브레이크 리밋
    /// </summary>
    public M2IntColumn<NPC_Class_Power_Break_Limit_Data> rowsByBREAK_LIMIT { get { return GetIntColumn(0); } }


    /// <summary>
    /// GetDataByBREAK_LIMIT searches this same column-0 lookup, so it is prepared here first.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByBREAK_LIMIT.PrepareLookUp(true);
    }
    public NPC_Class_Power_Break_Limit_Data GetDataByBREAK_LIMIT(int key)
    {
        return rowsByBREAK_LIMIT.FindRowOrDefault(key);
    }
    /// <summary>
    /// 원하는 BREAK_LIMIT 테이블 검색 
    /// </summary>
    public List<NPC_Class_Power_Break_Limit_Data> SelectByBREAK_LIMIT(int val) { return GetIntColumn(0).FindAllRows(val); }
    /// <summary>
    /// Each method filters one of columns 1 to 6. These indices must stay aligned with the
    /// GetIntArray indices in the row class.
    /// </summary>
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G1(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G2(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G3(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G4(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G5(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<NPC_Class_Power_Break_Limit_Data> SelectByPOWER_ADJ_G6(int val) { return GetIntColumn(6).FindAllRows(val); }
}

public class NPC_Class_Power_Break_Limit_Data : M2TableRow<NPC_Class_Power_Break_Limit_Table, NPC_Class_Power_Break_Limit_Data>
{
    public NPC_Class_Power_Break_Limit_Data()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    /// <summary>   
    /// 브레이크 리밋
    /// </summary>
    public M2Int BREAK_LIMIT { get { return GetIntValue(0); } }

    M2Int[] mPOWER_ADJ_G = null;

    /// <summary>
    /// Built on first access and reused after that. Element 0 comes from column 1 (G1) and element
    /// 5 from column 6 (G6).
    /// </summary>
    public M2Int[] POWER_ADJ_G { get { return mPOWER_ADJ_G ?? (mPOWER_ADJ_G = GetIntArray(1, 2, 3, 4, 5, 6)); } }

}
