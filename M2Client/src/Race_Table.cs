/*
 * Names the Race table and prepares lookups on both ID and NAME in OnCreate, so a row can be
 * fetched by either key through GetDataByID or GetDataByNAME. SelectByID and SelectByNAME filter
 * the same two columns but return every matching row as a list.
 */
using System.Collections.Generic;

public class Race_Table : M2TableView<Race_Table, Race_Data>
{
    public override string TableName => "Race";

    public M2IntColumn<Race_Data> rowsByID => GetIntColumn(0);

    public M2StringColumn<Race_Data> rowsByNAME => GetStringColumn(1);

    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        // Preparing NAME as well is what backs GetDataByNAME through rowsByNAME.
        rowsByNAME.PrepareLookUp(true);
    }

    public Race_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public Race_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    public List<Race_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Race_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }
}
