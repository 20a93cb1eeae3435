// XExcel generated file, do not edit

using System.Collections.Generic;
using UnityEngine;
using M2;

public class Guild_Emblem_Table : M2TableView<Guild_Emblem_Table, Guild_Emblem_Data>
{
    public Guild_Emblem_Table() {}
    public override string TableName { get { return "Guild_Emblem"; } }

    #region Column Indexer
    public M2IntColumn<Guild_Emblem_Data> rowsByID { get { return GetIntColumn(0); } }
    #endregion

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    #region LookUp By Unique Filed
    public Guild_Emblem_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    #endregion

    #region Find Function
    public List<Guild_Emblem_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Guild_Emblem_Data> SelectByICON(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Guild_Emblem_Data> SelectByTYPE(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<Guild_Emblem_Data> SelectByCOLOR(string val) { return GetStringColumn(3).FindAllRows(val); }
    #endregion
}

public class Guild_Emblem_Data : M2TableRow<Guild_Emblem_Table, Guild_Emblem_Data>
{
    public Guild_Emblem_Data() {}

    #region Values
    public M2Int ID { get { return GetIntValue(0); } }
    public string ICON { get { return GetStringValue(1); } }
    public string TYPE { get { return GetStringValue(2); } }
    public string COLOR { get { return GetStringValue(3); } }
    #endregion
}
