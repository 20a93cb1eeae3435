/*
 * Gives typed access to the "CharacterMesh_Pair" table, whose rows hold an int ID, a MESH string
 * and a HAT_TYPE string in columns 0 to 2. Only MESH gets a lookup when the table is created, so
 * GetDataByMESH returns one row for a mesh name. ID and HAT_TYPE are reached through SelectBy
 * queries that return lists.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class CharacterMesh_Pair_Table : M2TableView<CharacterMesh_Pair_Table, CharacterMesh_Pair_Data>
{
    public CharacterMesh_Pair_Table()
        :base()
    {
    }
    public override string TableName { get { return "CharacterMesh_Pair"; } }
    public M2StringColumn<CharacterMesh_Pair_Data> rowsByMESH { get { return GetStringColumn(1); } }

    protected override void OnCreate()
    {
        rowsByMESH.PrepareLookUp(true);
    }


    // Helper for query
    public CharacterMesh_Pair_Data GetDataByMESH(string key) { return rowsByMESH.FindRowOrDefault(key); }

    public List<CharacterMesh_Pair_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<CharacterMesh_Pair_Data> SelectByMESH(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<CharacterMesh_Pair_Data> SelectByHAT_TYPE(string val) { return GetStringColumn(2).FindAllRows(val); }
}

public class CharacterMesh_Pair_Data : M2TableRow<CharacterMesh_Pair_Table, CharacterMesh_Pair_Data>
{
    public CharacterMesh_Pair_Data()
        : base()
    {
    }
    // Field
    public M2Int ID { get { return GetIntValue(0); } }
    public string MESH { get { return GetStringValue(1); } }
    public string HAT_TYPE { get { return GetStringValue(2); } }
}
