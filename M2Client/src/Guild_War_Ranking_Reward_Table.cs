// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_War_Ranking_Reward_Table : M2TableView<Guild_War_Ranking_Reward_Table, Guild_War_Ranking_Reward_Data>
{
    public Guild_War_Ranking_Reward_Table() {}
    public override string TableName { get { return "Guild_War_Ranking_Reward"; } }

    #region Column Indexer
    public M2IntColumn<Guild_War_Ranking_Reward_Data> rowsByID { get { return GetIntColumn(0); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_War_Ranking_Reward_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_War_Ranking_Reward_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByRANK(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByMAIL_STRING(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByGUILDWAR_COMPLETE_REWARD1(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByGUILDWAR_COMPLETE_REWARD_COUNT1(int val) { return GetIntColumn(8).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByCOMPLETE_REWARD_MAIL_STRING(string val) { return GetStringColumn(9).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByREWARD1(string val) { return GetStringColumn(3).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByREWARD2(string val) { return GetStringColumn(5).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByREWARD_COUNT1(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<Guild_War_Ranking_Reward_Data> SelectByREWARD_COUNT2(int val) { return GetIntColumn(6).FindAllRows(val); }
    #endregion
}

public class Guild_War_Ranking_Reward_Data : M2TableRow<Guild_War_Ranking_Reward_Table, Guild_War_Ranking_Reward_Data>
{
    public Guild_War_Ranking_Reward_Data() {}

    #region Values
    public M2Int ID { get { return GetIntValue(0); } }
    public M2Int RANK { get { return GetIntValue(1); } }
    public string MAIL_STRING { get { return GetStringValue(2); } }
    public string GUILDWAR_COMPLETE_REWARD1 { get { return GetStringValue(7); } }
    public M2Int GUILDWAR_COMPLETE_REWARD_COUNT1 { get { return GetIntValue(8); } }
    public string COMPLETE_REWARD_MAIL_STRING { get { return GetStringValue(9); } }
    private string[] mREWARD;
    public string[] REWARD { get { return mREWARD ?? (mREWARD = GetStringArray(3, 5)); } }
    private M2Int[] mREWARD_COUNT;
    public M2Int[] REWARD_COUNT { get { return mREWARD_COUNT ?? (mREWARD_COUNT = GetIntArray(4, 6)); } }
    #endregion
}
