/// <summary>
/// Exposes the Building_Color table as queries over the same column indices that
/// Building_Color_Data reads, so the two classes must change together. OnCreate prepares column 0
/// for lookup, and GetDataByID returns a single row through that prepared column. Each SelectBy
/// method fetches one column by index and returns a list of every row whose value in that column
/// equals the argument. An int column is queried with an int and a string column with a string.
/// </summary>
public class Building_Color_Table : M2TableView<Building_Color_Table, Building_Color_Data>
{
    
    public override string TableName
    {
        get
        {
            return "Building_Color";
        }
    }
    
    public M2IntColumn<Building_Color_Data> rowsByID
    {
        get
        {
            return GetIntColumn(0);
        }
    }
    
    /// <summary>
    /// Prepares only the ID column. None of the other columns is prepared here, and the SelectBy
    /// methods call FindAllRows on columns fetched directly by index.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }
    
    /// <summary>
    /// Single-row lookup through the prepared rowsByID column. For a key that no row has, the
    /// caller gets whatever FindRowOrDefault returns.
    /// </summary>
    public Building_Color_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// Unlike GetDataByID, this returns a list that holds every row with this ID. It fetches column
    /// 0 again instead of going through rowsByID.
    /// </summary>
    public System.Collections.Generic.List<Building_Color_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOST_ITEM1(string val)
    {
        return GetStringColumn(9).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOST_AMOUNT1(int val)
    {
        return GetIntColumn(10).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOST_ITEM2(string val)
    {
        return GetStringColumn(11).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOST_AMOUNT2(int val)
    {
        return GetIntColumn(12).FindAllRows(val);
    }
    
    /// <summary>
    /// COLOR_01 to COLOR_07 query columns 2 to 8, the same columns that fill
    /// Building_Color_Data.COLOR. For example, SelectByCOLOR_03 queries column 4, which is
    /// COLOR[2].
    /// </summary>
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_01(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_02(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_03(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_04(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_05(string val)
    {
        return GetStringColumn(6).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_06(string val)
    {
        return GetStringColumn(7).FindAllRows(val);
    }
    
    public System.Collections.Generic.List<Building_Color_Data> SelectByCOLOR_07(string val)
    {
        return GetStringColumn(8).FindAllRows(val);
    }
}
