/*
 * Names the Ranking_Report table. The only lookup prepared in OnCreate is on NAME, so single-row
 * fetches go through GetDataByNAME. ID, like INDEX, REPORT and RANKING, is reachable only through
 * its SelectBy list query.
 */
using System.Collections.Generic;

public class Ranking_Report_Table : M2TableView<Ranking_Report_Table, Ranking_Report_Data>
{
    public override string TableName => "Ranking_Report";

    public M2StringColumn<Ranking_Report_Data> rowsByNAME => GetStringColumn(1);

    protected override void OnCreate()
    {
        rowsByNAME.PrepareLookUp(true);
    }

    public Ranking_Report_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    /// <summary>
    /// No ID lookup is prepared in this class, so this list query is how rows are found by ID here.
    /// </summary>
    public List<Ranking_Report_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Ranking_Report_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }

    public List<Ranking_Report_Data> SelectByINDEX(int val)
    {
        return GetIntColumn(2).FindAllRows(val);
    }

    public List<Ranking_Report_Data> SelectByREPORT(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    public List<Ranking_Report_Data> SelectByRANKING(int val)
    {
        return GetIntColumn(4).FindAllRows(val);
    }
}
