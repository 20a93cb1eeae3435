// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_Skill_Table : M2TableView<Guild_Skill_Table, Guild_Skill_Data>
{
    public Guild_Skill_Table() {}
    public override string TableName { get { return "Guild_Skill"; } }

    #region Column Indexer
    public M2IntColumn<Guild_Skill_Data> rowsByID { get { return GetIntColumn(0); } }
    public M2StringColumn<Guild_Skill_Data> rowsBySKILL { get { return GetStringColumn(1); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsBySKILL.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_Skill_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    public Guild_Skill_Data GetDataBySKILL(string key) { return rowsBySKILL.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_Skill_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_Skill_Data> SelectBySKILL(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Guild_Skill_Data> SelectByTYPE(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<Guild_Skill_Data> SelectByINDEX(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<Guild_Skill_Data> SelectBySKILL_LEVEL_UP(string val) { return GetStringColumn(4).FindAllRows(val); }
    #endregion
}

public class Guild_Skill_Data : M2TableRow<Guild_Skill_Table, Guild_Skill_Data>
{
    public Guild_Skill_Data() {}

    #region Values
    public M2Int ID { get { return GetIntValue(0); } }
    public string SKILL { get { return GetStringValue(1); } }
    public M2Int TYPE { get { return GetIntValue(2); } }
    public M2Int INDEX { get { return GetIntValue(3); } }
    public string SKILL_LEVEL_UP { get { return GetStringValue(4); } }
    #endregion
}
