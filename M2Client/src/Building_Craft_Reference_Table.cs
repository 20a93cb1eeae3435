/*
 * Queries the Building_Craft_Reference table by column index. OnCreate prepares the ID and NAME
 * columns for single-row lookup and builds a pair column over BUILDING_LEVEL (column 3) and
 * CRAFT_REWARD (column 2). The GetDataBy methods return one row each, and the SelectBy methods
 * return every row whose given column equals the argument. The indices match those read by
 * Building_Craft_Reference_Data.
 */
using M2;
public class Building_Craft_Reference_Table : M2TableView<Building_Craft_Reference_Table, Building_Craft_Reference_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Craft_Reference";
        }
    }
    
    public M2IntColumn<Building_Craft_Reference_Data> rowsByID
    {
        get
        {
            return GetIntColumn(0);
        }
    }
    
    public M2StringColumn<Building_Craft_Reference_Data> rowsByNAME
    {
        get
        {
            return GetStringColumn(1);
        }
    }
    
    /// <summary>
    /// Assigned only in OnCreate, so the property stays null until OnCreate has run.
    /// </summary>
    public M2PairColumn<M2Int, string, Building_Craft_Reference_Data> rowsByBUILDING_LEVELCRAFT_REWARDPair
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Prepares the ID and NAME columns so their GetDataBy methods can search them, then stores the
    /// pair column built from column 3 (int) and column 2 (string).
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
        rowsByBUILDING_LEVELCRAFT_REWARDPair = this.CreatePairColumn<M2Int, string>(GetIntColumn(3), GetStringColumn(2));
    }
    
    public Building_Craft_Reference_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }
    
    /// <summary>
    /// One row by NAME through the prepared rowsByNAME column. For a name that no row has, the
    /// caller gets whatever FindRowOrDefault returns.
    /// </summary>
    public Building_Craft_Reference_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }
    
    /// <summary>
    /// Looks for a row whose column 3 equals key and whose column 2 equals value. For example, (2,
    /// r) matches a row with BUILDING_LEVEL 2 and CRAFT_REWARD r. The search goes through
    /// FindRowOrDefaultJoined on the columns themselves and does not use the stored pair-column
    /// property.
    /// </summary>
    public Building_Craft_Reference_Data GetDataByBUILDING_LEVELCRAFT_REWARDPair(int key, string value)
    {
        return GetIntColumn(3).FindRowOrDefaultJoined<string>(key, GetStringColumn(2), value);
    }

    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByCRAFT_REWARD(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByBUILDING_LEVEL(int val)
    {
        return GetIntColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByREFERENCE_LEVEL(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByCOST_RUBIT(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByCOST_FOOD(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Reference_Data> SelectByCOST_RESOURCES(int val)
    {
        return GetIntColumn(7).FindAllRows(val);
    }
}
