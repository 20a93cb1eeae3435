// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_War_Stage_Table : M2TableView<Guild_War_Stage_Table, Guild_War_Stage_Data>
{
    public Guild_War_Stage_Table() {}
    public override string TableName { get { return "Guild_War_Stage"; } }

    #region Column Indexer
    public M2StringColumn<Guild_War_Stage_Data> rowsByNAME { get { return GetStringColumn(1); } }
    public M2StringColumn<Guild_War_Stage_Data> rowsByTYPE { get { return GetStringColumn(0); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByNAME.PrepareLookUp(true);
        rowsByTYPE.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_War_Stage_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }
    public Guild_War_Stage_Data GetDataByTYPE(string key) { return rowsByTYPE.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_War_Stage_Data> SelectByTYPE(string val) { return GetStringColumn(0).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByPLAYTIME(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectBySTAGE_NAME(string val) { return GetStringColumn(3).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByTIME(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByPLAYER_NUM(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByWIN_REWARD_GUILDWAR_POINT(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByDRAW_REWARD_GUILDWAR_POINT(int val) { return GetIntColumn(7).FindAllRows(val); }
    public List<Guild_War_Stage_Data> SelectByLOSE_REWARD_GUILDWAR_POINT(int val) { return GetIntColumn(8).FindAllRows(val); }
    #endregion
}

public class Guild_War_Stage_Data : M2TableRow<Guild_War_Stage_Table, Guild_War_Stage_Data>
{
    public Guild_War_Stage_Data() {}

    #region Values
    public string TYPE { get { return GetStringValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    public M2Int PLAYTIME { get { return GetIntValue(2); } }
    public string STAGE_NAME { get { return GetStringValue(3); } }
    public M2Int TIME { get { return GetIntValue(4); } }
    public M2Int PLAYER_NUM { get { return GetIntValue(5); } }
    public M2Int WIN_REWARD_GUILDWAR_POINT { get { return GetIntValue(6); } }
    public M2Int DRAW_REWARD_GUILDWAR_POINT { get { return GetIntValue(7); } }
    public M2Int LOSE_REWARD_GUILDWAR_POINT { get { return GetIntValue(8); } }
    #endregion
}
