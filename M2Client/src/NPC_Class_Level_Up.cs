using M2;
using System.Collections.Generic;

/// <summary>
/// Per-level experience table keyed on LEVEL at column 0; each of the three grade groups takes six
/// consecutive columns, G1 through G6.
/// </summary>
public class NPC_Class_Level_Up_Table : M2TableView<NPC_Class_Level_Up_Table, NPC_Class_Level_Up_Data>
{
    public NPC_Class_Level_Up_Table()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    public override string TableName { get { return "NPC_Class_Level_Up"; } }

    /// <summary>   
    /// 레벨
    /// </summary>
    public M2IntColumn<NPC_Class_Level_Up_Data> rowsByLEVEL { get { return GetIntColumn(0); } }


    /// <summary>
    /// Only LEVEL gets a prepared lookup, so GetDataByLEVEL expects each level to appear once.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByLEVEL.PrepareLookUp(true);
    }
    /// <summary>
    /// Returns the row for that level, or the default when the level is not in the table, for
    /// example one past the last level.
    /// </summary>
    public NPC_Class_Level_Up_Data GetDataByLEVEL(int key)
    {
        return rowsByLEVEL.FindRowOrDefault(key);
    }
    /// <summary>
    /// 원하는 LEVEL 테이블 검색 
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByLEVEL(int val) { return GetIntColumn(0).FindAllRows(val); }
    /// <summary>
    /// GRADE is not prepared for lookup, so rows for a grade can only be found with this full
    /// search.
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByGRADE(int val) { return GetIntColumn(1).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G1일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G1(int val) { return GetIntColumn(2).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G2일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G2(int val) { return GetIntColumn(3).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G3일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G3(int val) { return GetIntColumn(4).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G4일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G4(int val) { return GetIntColumn(5).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G5일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G5(int val) { return GetIntColumn(6).FindAllRows(val); }
    /// <summary>
    /// NPC 재료 먹일때 등급이 G6일 때 경험치 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByREQUIRE_EXP_G6(int val) { return GetIntColumn(7).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g1일 때의 보정 
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G1(int val) { return GetIntColumn(8).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g2일 때의 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G2(int val) { return GetIntColumn(9).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g3일 때의 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G3(int val) { return GetIntColumn(10).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g4일 때의 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G4(int val) { return GetIntColumn(11).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g5일 때의 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G5(int val) { return GetIntColumn(12).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g6일 때의 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_G6(int val) { return GetIntColumn(13).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g1일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G1(int val) { return GetIntColumn(14).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g2일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G2(int val) { return GetIntColumn(15).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g3일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G3(int val) { return GetIntColumn(16).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g4일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G4(int val) { return GetIntColumn(17).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g5일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G5(int val) { return GetIntColumn(18).FindAllRows(val); }
    /// <summary>
    /// NPC 경험치 공급자 역할을 할 때 등급이 g6일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public List<NPC_Class_Level_Up_Data> SelectByFEED_EXP_COST_G6(int val) { return GetIntColumn(19).FindAllRows(val); }
}

/// <summary>
/// One level row; the three array properties group the per-grade columns so that index 0 is G1 and
/// index 5 is G6.
/// </summary>
public class NPC_Class_Level_Up_Data : M2TableRow<NPC_Class_Level_Up_Table, NPC_Class_Level_Up_Data>
{
    public NPC_Class_Level_Up_Data()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    /// <summary>   
    /// 레벨
    /// </summary>
    public M2Int LEVEL { get { return GetIntValue(0); } }

    public M2Int GRADE { get { return GetIntValue(1); } }

    /// <summary>
    /// Null until first read; the getter fills it once and returns the same array after that.
    /// </summary>
    M2Int[] mREQUIRE_EXP_G = null;

    /// <summary>   
    /// NPC 재료 먹일때 등급이 G1일 때 경험치 보정
    /// NPC 재료 먹일때 등급이 G2일 때 경험치 보정
    /// NPC 재료 먹일때 등급이 G3일 때 경험치 보정
    /// NPC 재료 먹일때 등급이 G4일 때 경험치 보정
    /// NPC 재료 먹일때 등급이 G5일 때 경험치 보정
    /// NPC 재료 먹일때 등급이 G6일 때 경험치 보정
    /// </summary>
    public M2Int[] REQUIRE_EXP_G { get { return mREQUIRE_EXP_G ?? (mREQUIRE_EXP_G = GetIntArray(2, 3, 4, 5, 6, 7)); } }

    M2Int[] mFEED_EXP_G = null;

    /// <summary>   
    /// NPC 경험치 공급자 역할을 할 때 등급이 g1일 때의 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g2일 때의 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g3일 때의 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g4일 때의 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g5일 때의 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g6일 때의 보정
    /// </summary>
    public M2Int[] FEED_EXP_G { get { return mFEED_EXP_G ?? (mFEED_EXP_G = GetIntArray(8, 9, 10, 11, 12, 13)); } }

    M2Int[] mFEED_EXP_COST_G = null;

    /// <summary>   
    /// NPC 경험치 공급자 역할을 할 때 등급이 g1일 때 필요한 비용 퍼센트 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g2일 때 필요한 비용 퍼센트 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g3일 때 필요한 비용 퍼센트 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g4일 때 필요한 비용 퍼센트 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g5일 때 필요한 비용 퍼센트 보정
    /// NPC 경험치 공급자 역할을 할 때 등급이 g6일 때 필요한 비용 퍼센트 보정
    /// </summary>
    public M2Int[] FEED_EXP_COST_G { get { return mFEED_EXP_COST_G ?? (mFEED_EXP_COST_G = GetIntArray(14, 15, 16, 17, 18, 19)); } }

}
