/*
 * Gives typed access to the "Class_AI_Type" table, whose rows hold an int ID, a NAME string and a
 * SUMMON_LOCATION string in columns 0 to 2. The table prepares a lookup on NAME alone, so
 * GetDataByNAME is its only single-row getter. ID and summon location are queried through SelectBy
 * methods that return every matching row.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class Class_AI_Type_Table : M2TableView<Class_AI_Type_Table, Class_AI_Type_Data>
{
    public Class_AI_Type_Table()
        :base()
    {
    }
    public override string TableName { get { return "Class_AI_Type"; } }
    public M2StringColumn<Class_AI_Type_Data> rowsByNAME { get { return GetStringColumn(1); } }

    protected override void OnCreate()
    {
        rowsByNAME.PrepareLookUp(true);
    }


    // Helper for query
    public Class_AI_Type_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

    public List<Class_AI_Type_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Class_AI_Type_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Class_AI_Type_Data> SelectBySUMMON_LOCATION(string val) { return GetStringColumn(2).FindAllRows(val); }
}

public class Class_AI_Type_Data : M2TableRow<Class_AI_Type_Table, Class_AI_Type_Data>
{
    public Class_AI_Type_Data()
        : base()
    {
    }
    // Field
    public M2Int ID { get { return GetIntValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    public string SUMMON_LOCATION { get { return GetStringValue(2); } }
}
