// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_War_Event_Table : M2TableView<Guild_War_Event_Table, Guild_War_Event_Data>
{
    public Guild_War_Event_Table() {}
    public override string TableName { get { return "Guild_War_Event"; } }

    #region Column Indexer
    public M2StringColumn<Guild_War_Event_Data> rowsByTYPE { get { return GetStringColumn(0); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByTYPE.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_War_Event_Data GetDataByTYPE(string key) { return rowsByTYPE.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_War_Event_Data> SelectByTYPE(string val) { return GetStringColumn(0).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByREQUIRE_GUILD_LEVEL(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByGUILDWAR_RANK(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_SUN(string val) { return GetStringColumn(3).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_MON(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_TUE(string val) { return GetStringColumn(5).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_WED(string val) { return GetStringColumn(6).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_THU(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_FRI(string val) { return GetStringColumn(8).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByOPEN_SAT(string val) { return GetStringColumn(9).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByPICK_OPEN_TIME1(int val) { return GetIntColumn(10).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByPICK_CLOSE_TIME1(int val) { return GetIntColumn(11).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectBySTAGE_PICK_OPEN_TIME1(int val) { return GetIntColumn(12).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectBySTAGE_PICK_CLOSE_TIME1(int val) { return GetIntColumn(13).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByPLAY_OPEN_TIME1(int val) { return GetIntColumn(14).FindAllRows(val); }
    public List<Guild_War_Event_Data> SelectByPLAY_CLOSE_TIME1(int val) { return GetIntColumn(15).FindAllRows(val); }
    #endregion
}

public class Guild_War_Event_Data : M2TableRow<Guild_War_Event_Table, Guild_War_Event_Data>
{
    public Guild_War_Event_Data() {}

    #region Values
    public string TYPE { get { return GetStringValue(0); } }
    public M2Int REQUIRE_GUILD_LEVEL { get { return GetIntValue(1); } }
    public string GUILDWAR_RANK { get { return GetStringValue(2); } }
    public string OPEN_SUN { get { return GetStringValue(3); } }
    public string OPEN_MON { get { return GetStringValue(4); } }
    public string OPEN_TUE { get { return GetStringValue(5); } }
    public string OPEN_WED { get { return GetStringValue(6); } }
    public string OPEN_THU { get { return GetStringValue(7); } }
    public string OPEN_FRI { get { return GetStringValue(8); } }
    public string OPEN_SAT { get { return GetStringValue(9); } }
    public M2Int PICK_OPEN_TIME1 { get { return GetIntValue(10); } }
    public M2Int PICK_CLOSE_TIME1 { get { return GetIntValue(11); } }
    public M2Int STAGE_PICK_OPEN_TIME1 { get { return GetIntValue(12); } }
    public M2Int STAGE_PICK_CLOSE_TIME1 { get { return GetIntValue(13); } }
    public M2Int PLAY_OPEN_TIME1 { get { return GetIntValue(14); } }
    public M2Int PLAY_CLOSE_TIME1 { get { return GetIntValue(15); } }
    #endregion
}
