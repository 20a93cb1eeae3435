/// <summary>
/// Queries the Building_Craft table by the same column indices that Building_Craft_Data reads. Only
/// column 0 is prepared in OnCreate, and it serves GetDataByID for single-row lookup. Each SelectBy
/// method fetches a column by index and returns every row whose value there equals the argument.
/// </summary>
public class Building_Craft_Table : M2TableView<Building_Craft_Table, Building_Craft_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Craft";
        }
    }
    
    public M2IntColumn<Building_Craft_Data> rowsByID
    {
        get
        {
            return GetIntColumn(0);
        }
    }
    
    /// <summary>
    /// Prepares the ID column for GetDataByID. The other columns are only queried through
    /// FindAllRows.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }
    
    /// <summary>
    /// One row by ID through the prepared column. For an unknown ID, the caller gets whatever
    /// FindRowOrDefault returns.
    /// </summary>
    public Building_Craft_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// Returns a list of all rows with this ID, fetching column 0 afresh instead of using rowsByID.
    /// </summary>
    public System.Collections.Generic.List<Building_Craft_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectBySTRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByICON(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByBUILDING_CATEGORY(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByREQUIRE_LEVEL(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCRAFT_TIME(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCOST_RUBIT(int val)
    {
        return GetIntColumn(7).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCOST_FOOD(int val)
    {
        return GetIntColumn(8).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCOST_RESOURCES(int val)
    {
        return GetIntColumn(9).FindAllRows(val);
    }
    
    /// <summary>
    /// The two reward queries search columns 10 and 11 respectively, matching CRAFT_REWARD_01 and
    /// CRAFT_REWARD in the row class.
    /// </summary>
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCRAFT_REWARD_01(string val)
    {
        return GetStringColumn(10).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Craft_Data> SelectByCRAFT_REWARD(string val)
    {
        return GetStringColumn(11).FindAllRows(val);
    }
}
