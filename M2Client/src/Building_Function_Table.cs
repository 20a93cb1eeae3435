/// <summary>
/// Queries the Building_Function table using the column indices that Building_Function_Data reads.
/// Unlike the other building tables, the single-row lookup here is keyed by NAME (column 1), which
/// is the only column OnCreate prepares. ID can still be queried, but only through SelectByID,
/// which returns a list. Each SelectBy method returns every row whose given column equals the
/// argument.
/// </summary>
public class Building_Function_Table : M2TableView<Building_Function_Table, Building_Function_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Function";
        }
    }
    
    public M2StringColumn<Building_Function_Data> rowsByNAME
    {
        get
        {
            return GetStringColumn(1);
        }
    }
    
    /// <summary>
    /// Prepares only column 1, so GetDataByNAME is the only single-row lookup in this table.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByNAME.PrepareLookUp(true);
    }
    
    /// <summary>
    /// One row by NAME through the prepared column. For an unknown name, the caller gets whatever
    /// FindRowOrDefault returns.
    /// </summary>
    public Building_Function_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    /// <summary>
    /// No ID lookup is prepared here, so this list query is the only way to search by ID.
    /// </summary>
    public System.Collections.Generic.List<Building_Function_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectBySTRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByFUNCTION(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByUSE_TYPE(string val)
    {
        return GetStringColumn(10).FindAllRows(val);
    }
    
    /// <summary>
    /// VALUE_01 and VALUE_02 query columns 4 and 5, which are VALUE_[0] and VALUE_[1] in the row
    /// class.
    /// </summary>
    public System.Collections.Generic.List<Building_Function_Data> SelectByVALUE_01(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByVALUE_02(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByVALUE_STRING_01(string val)
    {
        return GetStringColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByVALUE_STRING_02(string val)
    {
        return GetStringColumn(7).FindAllRows(val);
    }
    
    /// <summary>
    /// These query columns 8 and 9, the two elements of LEVEL_UP_SYSTEM_STRING_.
    /// </summary>
    public System.Collections.Generic.List<Building_Function_Data> SelectByLEVEL_UP_SYSTEM_STRING_01(string val)
    {
        return GetStringColumn(8).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Function_Data> SelectByLEVEL_UP_SYSTEM_STRING_02(string val)
    {
        return GetStringColumn(9).FindAllRows(val);
    }
}
