// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_War_Tier_Table : M2TableView<Guild_War_Tier_Table, Guild_War_Tier_Data>
{
    public Guild_War_Tier_Table() {}
    public override string TableName { get { return "Guild_War_Tier"; } }

    #region Column Indexer
    public M2IntColumn<Guild_War_Tier_Data> rowsByID { get { return GetIntColumn(0); } }
    public M2IntColumn<Guild_War_Tier_Data> rowsByTIER { get { return GetIntColumn(1); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByTIER.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_War_Tier_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    public Guild_War_Tier_Data GetDataByTIER(int key) { return rowsByTIER.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_War_Tier_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_War_Tier_Data> SelectByTIER(int val) { return GetIntColumn(1).FindAllRows(val); }
    public List<Guild_War_Tier_Data> SelectBySTRING(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<Guild_War_Tier_Data> SelectByTIER_RESET_POINT(int val) { return GetIntColumn(3).FindAllRows(val); }
    #endregion
}

public class Guild_War_Tier_Data : M2TableRow<Guild_War_Tier_Table, Guild_War_Tier_Data>
{
    public Guild_War_Tier_Data() {}

    #region Values
    public M2Int ID { get { return GetIntValue(0); } }
    public M2Int TIER { get { return GetIntValue(1); } }
    public string STRING { get { return GetStringValue(2); } }
    public M2Int TIER_RESET_POINT { get { return GetIntValue(3); } }
    #endregion
}
