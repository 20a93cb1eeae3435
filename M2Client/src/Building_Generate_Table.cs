/// <summary>
/// Queries the Building_Generate table using the column indices that Building_Generate_Data reads.
/// OnCreate prepares only column 0, which serves GetDataByID. Every other query fetches its column
/// by index and returns all rows whose value there equals the argument. The array columns 9 to 12
/// are searched one element at a time through the _01 and _02 methods.
/// </summary>
public class Building_Generate_Table : M2TableView<Building_Generate_Table, Building_Generate_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Generate";
        }
    }
    
    public M2IntColumn<Building_Generate_Data> rowsByID
    {
        get
        {
            return GetIntColumn(0);
        }
    }
    
    /// <summary>
    /// Prepares only the ID column, and GetDataByID relies on that same column.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }
    
    /// <summary>
    /// One row by ID. For an unknown ID, the caller gets whatever FindRowOrDefault returns.
    /// </summary>
    public Building_Generate_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// Returns every row with this ID as a list, fetching column 0 again instead of going through
    /// rowsByID.
    /// </summary>
    public System.Collections.Generic.List<Building_Generate_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByBUILDING_CATEGORY(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByREQUIRE_LEVEL(int val)
    {
        return GetIntColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByGENERATE_TIME(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByGENERATE_MAX_VALUE(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByREWARD_IMAGE(string val)
    {
        return GetStringColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByGENERATE_REWARD(string val)
    {
        return GetStringColumn(7).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByPLUNDER_RATE(int val)
    {
        return GetIntColumn(8).FindAllRows(val);
    }
    
    /// <summary>
    /// Column 13, which matches the row class, where this rate follows the array columns.
    /// </summary>
    public System.Collections.Generic.List<Building_Generate_Data> SelectByRANDOM_PLUNDER_RATE(int val)
    {
        return GetIntColumn(13).FindAllRows(val);
    }
    
    /// <summary>
    /// VALUE_STRING_01 and _02 search columns 9 and 10. The LEVEL_UP_SYSTEM_STRING_ pair below
    /// searches columns 11 and 12.
    /// </summary>
    public System.Collections.Generic.List<Building_Generate_Data> SelectByVALUE_STRING_01(string val)
    {
        return GetStringColumn(9).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByVALUE_STRING_02(string val)
    {
        return GetStringColumn(10).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByLEVEL_UP_SYSTEM_STRING_01(string val)
    {
        return GetStringColumn(11).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Generate_Data> SelectByLEVEL_UP_SYSTEM_STRING_02(string val)
    {
        return GetStringColumn(12).FindAllRows(val);
    }
}
