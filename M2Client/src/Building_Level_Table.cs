/*
 * Queries the Building_Level table using the column indices that Building_Level_Data reads.
 * OnCreate prepares the ID column for GetDataByID and builds a pair column over BUILDING (column
 * 23, string) and LEVEL (column 2, int). GetDataByBUILDINGLEVELPair finds one row by that pair.
 * Each SelectBy method fetches a column by index and returns all rows whose value there equals the
 * argument. Because the indices are spelled out in both this class and the row class, moving a
 * column means updating both.
 */
using M2;
public class Building_Level_Table : M2TableView<Building_Level_Table, Building_Level_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Level";
        }
    }
    
    /// <summary>
    /// Column 0, which is prepared for lookup in OnCreate and used by GetDataByID.
    /// </summary>
    public M2IntColumn<Building_Level_Data> rowsByID
    {
        get
        {
            return GetIntColumn(0);
        }
    }
    
    /// <summary>
    /// Set only inside OnCreate, so the property stays null before OnCreate runs.
    /// </summary>
    public M2PairColumn<string, M2Int, Building_Level_Data> rowsByBUILDINGLEVELPair
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Prepares the ID column first, then stores the pair column. The key order is string then int,
    /// which is the reverse of the Building_Craft_Reference pair.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByBUILDINGLEVELPair = this.CreatePairColumn<string, M2Int>(GetStringColumn(23), GetIntColumn(2));
    }
    
    /// <summary>
    /// One row by ID through the prepared column. For an unknown ID, the caller gets whatever
    /// FindRowOrDefault returns.
    /// </summary>
    public Building_Level_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }
    
    /// <summary>
    /// Finds a row whose BUILDING (column 23) equals key and whose LEVEL (column 2) equals value.
    /// For example, (b, 3) matches the row for building b at level 3.
    /// </summary>
    public Building_Level_Data GetDataByBUILDINGLEVELPair(string key, int value)
    {
        // Searches the columns directly through FindRowOrDefaultJoined instead of through the
        // rowsByBUILDINGLEVELPair property.
        return GetStringColumn(23).FindRowOrDefaultJoined<M2Int>(key, GetIntColumn(2), value);
    }

    public System.Collections.Generic.List<Building_Level_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    /// <summary>
    /// Returns every row at this level across all buildings. To get one building's row, use the
    /// pair lookup.
    /// </summary>
    public System.Collections.Generic.List<Building_Level_Data> SelectByLEVEL(int val)
    {
        return GetIntColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectBySTAT_GROUP(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByTIME(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByREQUIRE_TOWN_LEVEL(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByTOWN_EXP_ACQUIRE(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByRUBIT(int val)
    {
        return GetIntColumn(7).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByFOOD(int val)
    {
        return GetIntColumn(8).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByRESOURCES(int val)
    {
        return GetIntColumn(9).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByNPC_SPAWN(string val)
    {
        return GetStringColumn(10).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByBUFF(string val)
    {
        return GetStringColumn(16).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByRESTORE_COST_RESOURCES(int val)
    {
        return GetIntColumn(17).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByRESTORE_COST_FOOD(int val)
    {
        return GetIntColumn(18).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByMONSTER_NAME(string val)
    {
        return GetStringColumn(19).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByTOWNBATTLE_REWARD_VALUE(int val)
    {
        return GetIntColumn(20).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByLEVELUP_REWARD(string val)
    {
        return GetStringColumn(21).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByLEVELUP_REWARD_VALUE(int val)
    {
        return GetIntColumn(22).FindAllRows(val);
    }
    
    /// <summary>
    /// Returns every level row for one building, which is column 23 matched on its own.
    /// </summary>
    public System.Collections.Generic.List<Building_Level_Data> SelectByBUILDING(string val)
    {
        return GetStringColumn(23).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectBySELL_RUBIT(int val)
    {
        return GetIntColumn(24).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectBySELL_FOOD(int val)
    {
        return GetIntColumn(25).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectBySELL_RESOURCES(int val)
    {
        return GetIntColumn(26).FindAllRows(val);
    }
    
    /// <summary>
    /// FUNCTION_01 to FUNCTION_05 search columns 11 to 15, which are FUNCTION_[0] to FUNCTION_[4]
    /// in the row class.
    /// </summary>
    public System.Collections.Generic.List<Building_Level_Data> SelectByFUNCTION_01(string val)
    {
        return GetStringColumn(11).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByFUNCTION_02(string val)
    {
        return GetStringColumn(12).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByFUNCTION_03(string val)
    {
        return GetStringColumn(13).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByFUNCTION_04(string val)
    {
        return GetStringColumn(14).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Level_Data> SelectByFUNCTION_05(string val)
    {
        return GetStringColumn(15).FindAllRows(val);
    }
}
