/*
 * Gives typed access to the "Character" table. When created, Character_Table prepares lookups on
 * ID and NAME and exposes a single-row getter for each. It also has one SelectBy query per column,
 * returning every row whose cell equals the given value. Character_Data reads the same thirty-two
 * cells of one row, columns 0 to 31, by index. Appearance entries such as face, body parts,
 * weapons, colors and mesh names are strings. The int columns are ID, BOUNDSIZE, BASE_SPEED,
 * SCALE, MAIN_SCALE, SUB_SCALE, UI_SCALE and UI_DIRECTION.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class Character_Table : M2TableView<Character_Table, Character_Data>
{
    public Character_Table()
        :base()
    {
    }
    public override string TableName { get { return "Character"; } }
    /// <summary>
    /// Both key properties build their column from a fixed index on each access, 0 for ID and 1 for
    /// NAME, matching the ID and NAME properties of Character_Data.
    /// </summary>
    public M2IntColumn<Character_Data> rowsByID { get { return GetIntColumn(0); } }
    public M2StringColumn<Character_Data> rowsByNAME { get { return GetStringColumn(1); } }

    /// <summary>
    /// Prepares lookups on the two key columns in turn. GetDataByID and GetDataByNAME read through
    /// these same column indices.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }


    // Helper for query
    public Character_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    /// <summary>
    /// Returns one row for a name through the NAME column, or whatever FindRowOrDefault yields when
    /// the name is absent. SelectByNAME returns a list instead.
    /// </summary>
    public Character_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

    public List<Character_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Character_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Character_Data> SelectByCATEGORY(string val) { return GetStringColumn(2).FindAllRows(val); }
    public List<Character_Data> SelectByGENDER(string val) { return GetStringColumn(3).FindAllRows(val); }
    public List<Character_Data> SelectByFACE(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<Character_Data> SelectByHEAD(string val) { return GetStringColumn(5).FindAllRows(val); }
    /// <summary>
    /// All color columns are strings: HAIR_COLOR, SKIN_COLOR, both UPPERBODY colors, the three
    /// MESH_COLOR columns and RIMLIGHT_COLOR. A color is therefore queried and returned as text,
    /// and any parsing is left to the caller.
    /// </summary>
    public List<Character_Data> SelectByHAIR_COLOR(string val) { return GetStringColumn(6).FindAllRows(val); }
    public List<Character_Data> SelectBySKIN_COLOR(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<Character_Data> SelectByUPPERBODY(string val) { return GetStringColumn(8).FindAllRows(val); }
    public List<Character_Data> SelectByLOWERBODY(string val) { return GetStringColumn(9).FindAllRows(val); }
    public List<Character_Data> SelectByGLOVE(string val) { return GetStringColumn(10).FindAllRows(val); }
    public List<Character_Data> SelectBySHOES(string val) { return GetStringColumn(11).FindAllRows(val); }
    public List<Character_Data> SelectByDEFAULT_PRIMARYWEAPON(string val) { return GetStringColumn(12).FindAllRows(val); }
    public List<Character_Data> SelectByDEFAULT_SECONDARYWEAPON(string val) { return GetStringColumn(13).FindAllRows(val); }
    public List<Character_Data> SelectByICON(string val) { return GetStringColumn(14).FindAllRows(val); }
    public List<Character_Data> SelectByINFO_3D(string val) { return GetStringColumn(15).FindAllRows(val); }
    public List<Character_Data> SelectByUPPERBODY_COLOR(string val) { return GetStringColumn(16).FindAllRows(val); }
    public List<Character_Data> SelectByUPPERBODY_COLOR2(string val) { return GetStringColumn(17).FindAllRows(val); }
    public List<Character_Data> SelectByPERSONALITY(string val) { return GetStringColumn(18).FindAllRows(val); }
    public List<Character_Data> SelectByMESH(string val) { return GetStringColumn(19).FindAllRows(val); }
    /// <summary>
    /// The mesh color is split across three string columns, 20 to 22, so matching on all three
    /// needs a separate query for each.
    /// </summary>
    public List<Character_Data> SelectByMESH_COLORR(string val) { return GetStringColumn(20).FindAllRows(val); }
    public List<Character_Data> SelectByMESH_COLORG(string val) { return GetStringColumn(21).FindAllRows(val); }
    public List<Character_Data> SelectByMESH_COLORB(string val) { return GetStringColumn(22).FindAllRows(val); }
    /// <summary>
    /// The int columns begin at 23 with BOUNDSIZE, BASE_SPEED and SCALE. NPC_CLASS_LOOK at 26 and
    /// RIMLIGHT_COLOR at 29 break that run as string columns.
    /// </summary>
    public List<Character_Data> SelectByBOUNDSIZE(int val) { return GetIntColumn(23).FindAllRows(val); }
    public List<Character_Data> SelectByBASE_SPEED(int val) { return GetIntColumn(24).FindAllRows(val); }
    public List<Character_Data> SelectBySCALE(int val) { return GetIntColumn(25).FindAllRows(val); }
    public List<Character_Data> SelectByNPC_CLASS_LOOK(string val) { return GetStringColumn(26).FindAllRows(val); }
    public List<Character_Data> SelectByMAIN_SCALE(int val) { return GetIntColumn(27).FindAllRows(val); }
    public List<Character_Data> SelectBySUB_SCALE(int val) { return GetIntColumn(28).FindAllRows(val); }
    public List<Character_Data> SelectByRIMLIGHT_COLOR(string val) { return GetStringColumn(29).FindAllRows(val); }
    public List<Character_Data> SelectByUI_SCALE(int val) { return GetIntColumn(30).FindAllRows(val); }
    public List<Character_Data> SelectByUI_DIRECTION(int val) { return GetIntColumn(31).FindAllRows(val); }
}

/// <summary>
/// Every property reads its cell by index on each access, and no values are cached on the row.
/// </summary>
public class Character_Data : M2TableRow<Character_Table, Character_Data>
{
    public Character_Data()
        : base()
    {
    }
    // Field
    public M2Int ID { get { return GetIntValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    public string CATEGORY { get { return GetStringValue(2); } }
    public string GENDER { get { return GetStringValue(3); } }
    public string FACE { get { return GetStringValue(4); } }
    public string HEAD { get { return GetStringValue(5); } }
    public string HAIR_COLOR { get { return GetStringValue(6); } }
    public string SKIN_COLOR { get { return GetStringValue(7); } }
    public string UPPERBODY { get { return GetStringValue(8); } }
    public string LOWERBODY { get { return GetStringValue(9); } }
    public string GLOVE { get { return GetStringValue(10); } }
    public string SHOES { get { return GetStringValue(11); } }
    /// <summary>
    /// The default weapons sit in two string columns, 12 and 13, one per slot.
    /// </summary>
    public string DEFAULT_PRIMARYWEAPON { get { return GetStringValue(12); } }
    public string DEFAULT_SECONDARYWEAPON { get { return GetStringValue(13); } }
    public string ICON { get { return GetStringValue(14); } }
    public string INFO_3D { get { return GetStringValue(15); } }
    public string UPPERBODY_COLOR { get { return GetStringValue(16); } }
    public string UPPERBODY_COLOR2 { get { return GetStringValue(17); } }
    public string PERSONALITY { get { return GetStringValue(18); } }
    public string MESH { get { return GetStringValue(19); } }
    public string MESH_COLORR { get { return GetStringValue(20); } }
    public string MESH_COLORG { get { return GetStringValue(21); } }
    public string MESH_COLORB { get { return GetStringValue(22); } }
    public M2Int BOUNDSIZE { get { return GetIntValue(23); } }
    public M2Int BASE_SPEED { get { return GetIntValue(24); } }
    public M2Int SCALE { get { return GetIntValue(25); } }
    public string NPC_CLASS_LOOK { get { return GetStringValue(26); } }
    public M2Int MAIN_SCALE { get { return GetIntValue(27); } }
    public M2Int SUB_SCALE { get { return GetIntValue(28); } }
    public string RIMLIGHT_COLOR { get { return GetStringValue(29); } }
    /// <summary>
    /// UI_SCALE and UI_DIRECTION close the layout at 30 and 31, the highest indices read by either
    /// class in this file.
    /// </summary>
    public M2Int UI_SCALE { get { return GetIntValue(30); } }
    public M2Int UI_DIRECTION { get { return GetIntValue(31); } }
}
