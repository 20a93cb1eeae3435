// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_Skill_Level_Up_Table : M2TableView<Guild_Skill_Level_Up_Table, Guild_Skill_Level_Up_Data>
{
    public Guild_Skill_Level_Up_Table() {}
    public override string TableName { get { return "Guild_Skill_Level_Up"; } }

    #region Column Indexer
    public M2IntColumn<Guild_Skill_Level_Up_Data> rowsByID { get { return GetIntColumn(0); } }
    public M2StringColumn<Guild_Skill_Level_Up_Data> rowsByNAME { get { return GetStringColumn(1); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_Skill_Level_Up_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    public Guild_Skill_Level_Up_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_Skill_Level_Up_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT1(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT2(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT3(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT4(int val) { return GetIntColumn(8).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT5(int val) { return GetIntColumn(10).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT6(int val) { return GetIntColumn(12).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT7(int val) { return GetIntColumn(14).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT8(int val) { return GetIntColumn(16).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT9(int val) { return GetIntColumn(18).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT10(int val) { return GetIntColumn(20).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT11(int val) { return GetIntColumn(22).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT12(int val) { return GetIntColumn(24).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT13(int val) { return GetIntColumn(26).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT14(int val) { return GetIntColumn(28).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByLV_COUNT15(int val) { return GetIntColumn(30).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP1(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP2(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP3(int val) { return GetIntColumn(7).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP4(int val) { return GetIntColumn(9).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP5(int val) { return GetIntColumn(11).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP6(int val) { return GetIntColumn(13).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP7(int val) { return GetIntColumn(15).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP8(int val) { return GetIntColumn(17).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP9(int val) { return GetIntColumn(19).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP10(int val) { return GetIntColumn(21).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP11(int val) { return GetIntColumn(23).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP12(int val) { return GetIntColumn(25).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP13(int val) { return GetIntColumn(27).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP14(int val) { return GetIntColumn(29).FindAllRows(val); }
    public List<Guild_Skill_Level_Up_Data> SelectByGUILD_EXP15(int val) { return GetIntColumn(31).FindAllRows(val); }
    #endregion
}

public class Guild_Skill_Level_Up_Data : M2TableRow<Guild_Skill_Level_Up_Table, Guild_Skill_Level_Up_Data>
{
    public Guild_Skill_Level_Up_Data() {}

    #region Values
    public M2Int ID { get { return GetIntValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    private M2Int[] mLV_COUNT;
    public M2Int[] LV_COUNT { get { return mLV_COUNT ?? (mLV_COUNT = GetIntArray(2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30)); } }
    private M2Int[] mGUILD_EXP;
    public M2Int[] GUILD_EXP { get { return mGUILD_EXP ?? (mGUILD_EXP = GetIntArray(3, 5, 7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31)); } }
    #endregion
}
