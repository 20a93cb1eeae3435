// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_Level_Table : M2TableView<Guild_Level_Table, Guild_Level_Data>
{
    public Guild_Level_Table() {}
    public override string TableName { get { return "Guild_Level"; } }

    #region Column Indexer
    public M2IntColumn<Guild_Level_Data> rowsByLEVEL { get { return GetIntColumn(0); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByLEVEL.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_Level_Data GetDataByLEVEL(int key) { return rowsByLEVEL.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_Level_Data> SelectByLEVEL(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_Level_Data> SelectByREQUIRE_EXP(int val) { return GetIntColumn(1).FindAllRows(val); }
    #endregion
}

public class Guild_Level_Data : M2TableRow<Guild_Level_Table, Guild_Level_Data>
{
    public Guild_Level_Data() {}

    #region Values
    public M2Int LEVEL { get { return GetIntValue(0); } }
    public M2Int REQUIRE_EXP { get { return GetIntValue(1); } }
    #endregion
}
