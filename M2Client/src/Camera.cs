/*
 * Gives typed access to the "Camera" table. When created, Camera_Table prepares lookups on ID
 * (column 0) and NAME (column 1) and offers a single-row getter for each of those keys. It also
 * offers one SelectBy query per column, each returning every matching row across all thirty
 * columns. Camera_Data reads the cells of one row by index in plain column order, 0 to 29. Every
 * numeric setting (angles, lengths, speeds, positions and field-of-view limits) is an int column,
 * and the only strings are NAME, GROUP, STRING and TOUCH_MODE.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class Camera_Table : M2TableView<Camera_Table, Camera_Data>
{
    public Camera_Table()
        :base()
    {
    }
    public override string TableName { get { return "Camera"; } }
    /// <summary>
    /// Column objects are fetched by index on each access. rowsByID and rowsByNAME must name the
    /// same indices as the ID and NAME properties of Camera_Data.
    /// </summary>
    public M2IntColumn<Camera_Data> rowsByID { get { return GetIntColumn(0); } }
    public M2StringColumn<Camera_Data> rowsByNAME { get { return GetStringColumn(1); } }

    /// <summary>
    /// Prepares both key columns in turn. Each single-row getter below works through one of the
    /// columns prepared here.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }


    // Helper for query
    public Camera_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
    /// <summary>
    /// Returns a single row by NAME through the lookup prepared on column 1. SelectByNAME below
    /// returns a list instead, so callers that expect a name on more than one row should use that.
    /// </summary>
    public Camera_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

    public List<Camera_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Camera_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    /// <summary>
    /// NEAR and FAR are int columns, so these queries match whole numbers only.
    /// </summary>
    public List<Camera_Data> SelectByNEAR(int val) { return GetIntColumn(2).FindAllRows(val); }
    public List<Camera_Data> SelectByFAR(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<Camera_Data> SelectByHORIZONTAL_AXIS_ANGLE(int val) { return GetIntColumn(4).FindAllRows(val); }
    public List<Camera_Data> SelectByVERTICAL_AXIS_ANGLE(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_CAMERA_LENGTH(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_CAMERA_LENGTH(int val) { return GetIntColumn(7).FindAllRows(val); }
    public List<Camera_Data> SelectByCAMERA_LENGTH(int val) { return GetIntColumn(8).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_UI_SCALE(int val) { return GetIntColumn(9).FindAllRows(val); }
    public List<Camera_Data> SelectByTARGET_OFFSET_X(int val) { return GetIntColumn(10).FindAllRows(val); }
    public List<Camera_Data> SelectByTARGET_OFFSET_Y(int val) { return GetIntColumn(11).FindAllRows(val); }
    public List<Camera_Data> SelectByTARGET_OFFSET_Z(int val) { return GetIntColumn(12).FindAllRows(val); }
    public List<Camera_Data> SelectByZOOM_SPEED(int val) { return GetIntColumn(13).FindAllRows(val); }
    /// <summary>
    /// The move bounds come in a minimum group of X, Y and Z at 14 to 16 and a maximum group at 17
    /// to 19. The table holds them as separate columns and does not relate a minimum to its
    /// maximum.
    /// </summary>
    public List<Camera_Data> SelectByMIN_MOVE_POSITION_X(int val) { return GetIntColumn(14).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_MOVE_POSITION_Y(int val) { return GetIntColumn(15).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_MOVE_POSITION_Z(int val) { return GetIntColumn(16).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_MOVE_POSITION_X(int val) { return GetIntColumn(17).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_MOVE_POSITION_Y(int val) { return GetIntColumn(18).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_MOVE_POSITION_Z(int val) { return GetIntColumn(19).FindAllRows(val); }
    public List<Camera_Data> SelectByAUTO_REVOLVE_SPEED(int val) { return GetIntColumn(20).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_HORIZONTAL_AXIS_ANGLE(int val) { return GetIntColumn(21).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_HORIZONTAL_AXIS_ANGLE(int val) { return GetIntColumn(22).FindAllRows(val); }
    /// <summary>
    /// The start position has only X and Z columns, 23 and 24; no Y column exists for it.
    /// </summary>
    public List<Camera_Data> SelectByMAP_START_POS_X(int val) { return GetIntColumn(23).FindAllRows(val); }
    public List<Camera_Data> SelectByMAP_START_POS_Z(int val) { return GetIntColumn(24).FindAllRows(val); }
    public List<Camera_Data> SelectByMIN_FOV(int val) { return GetIntColumn(25).FindAllRows(val); }
    public List<Camera_Data> SelectByMAX_FOV(int val) { return GetIntColumn(26).FindAllRows(val); }
    public List<Camera_Data> SelectByGROUP(string val) { return GetStringColumn(27).FindAllRows(val); }
    public List<Camera_Data> SelectBySTRING(string val) { return GetStringColumn(28).FindAllRows(val); }
    public List<Camera_Data> SelectByTOUCH_MODE(string val) { return GetStringColumn(29).FindAllRows(val); }
}

/// <summary>
/// Each property calls GetIntValue or GetStringValue with its column index on every read, and
/// nothing is cached on the row.
/// </summary>
public class Camera_Data : M2TableRow<Camera_Table, Camera_Data>
{
    public Camera_Data()
        : base()
    {
    }
    // Field
    public M2Int ID { get { return GetIntValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    public M2Int NEAR { get { return GetIntValue(2); } }
    public M2Int FAR { get { return GetIntValue(3); } }
    public M2Int HORIZONTAL_AXIS_ANGLE { get { return GetIntValue(4); } }
    public M2Int VERTICAL_AXIS_ANGLE { get { return GetIntValue(5); } }
    public M2Int MIN_CAMERA_LENGTH { get { return GetIntValue(6); } }
    public M2Int MAX_CAMERA_LENGTH { get { return GetIntValue(7); } }
    public M2Int CAMERA_LENGTH { get { return GetIntValue(8); } }
    public M2Int MIN_UI_SCALE { get { return GetIntValue(9); } }
    public M2Int TARGET_OFFSET_X { get { return GetIntValue(10); } }
    public M2Int TARGET_OFFSET_Y { get { return GetIntValue(11); } }
    public M2Int TARGET_OFFSET_Z { get { return GetIntValue(12); } }
    public M2Int ZOOM_SPEED { get { return GetIntValue(13); } }
    public M2Int MIN_MOVE_POSITION_X { get { return GetIntValue(14); } }
    public M2Int MIN_MOVE_POSITION_Y { get { return GetIntValue(15); } }
    public M2Int MIN_MOVE_POSITION_Z { get { return GetIntValue(16); } }
    public M2Int MAX_MOVE_POSITION_X { get { return GetIntValue(17); } }
    public M2Int MAX_MOVE_POSITION_Y { get { return GetIntValue(18); } }
    public M2Int MAX_MOVE_POSITION_Z { get { return GetIntValue(19); } }
    public M2Int AUTO_REVOLVE_SPEED { get { return GetIntValue(20); } }
    /// <summary>
    /// MIN and MAX horizontal angle at 21 and 22 are separate columns from HORIZONTAL_AXIS_ANGLE at
    /// 4, and each is read on its own.
    /// </summary>
    public M2Int MIN_HORIZONTAL_AXIS_ANGLE { get { return GetIntValue(21); } }
    public M2Int MAX_HORIZONTAL_AXIS_ANGLE { get { return GetIntValue(22); } }
    public M2Int MAP_START_POS_X { get { return GetIntValue(23); } }
    public M2Int MAP_START_POS_Z { get { return GetIntValue(24); } }
    public M2Int MIN_FOV { get { return GetIntValue(25); } }
    public M2Int MAX_FOV { get { return GetIntValue(26); } }
    public string GROUP { get { return GetStringValue(27); } }
    public string STRING { get { return GetStringValue(28); } }
    public string TOUCH_MODE { get { return GetStringValue(29); } }
}
