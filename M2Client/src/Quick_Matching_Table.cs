/*
 * Names the Quick_Matching table and gives typed queries over its Quick_Matching_Data rows.
 * OnCreate prepares a lookup on column 0, and GetDataByID uses that column to fetch one row by
 * key. Each SelectBy method asks the column with the matching index for the rows equal to the
 * value and returns them as a list.
 */
using System.Collections.Generic;

public class Quick_Matching_Table : M2TableView<Quick_Matching_Table, Quick_Matching_Data>
{
    public override string TableName => "Quick_Matching";

    public M2IntColumn<Quick_Matching_Data> rowsByID => GetIntColumn(0);

    /// <summary>
    /// Runs when the view is created; the lookup it prepares on rowsByID is the one GetDataByID
    /// reads through.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }

    public Quick_Matching_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    /// <summary>
    /// Reads the same column 0 as rowsByID, but returns a list of matching rows instead of the
    /// single row GetDataByID gives.
    /// </summary>
    public List<Quick_Matching_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Quick_Matching_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }

    public List<Quick_Matching_Data> SelectBySTRING(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<Quick_Matching_Data> SelectBySTRING_DESC(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    public List<Quick_Matching_Data> SelectByICON(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }

    public List<Quick_Matching_Data> SelectBySTAGE_TYPE(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }
}
