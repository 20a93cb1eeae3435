/*
 * Names the Raid_Boss table and queries its rows. OnCreate prepares lookups on the ID and NAME
 * columns, which GetDataByID and GetDataByNAME use to fetch one row by key. The SelectBy methods
 * cover all seven columns and return lists of the rows whose value in that column equals the
 * argument.
 */
using System.Collections.Generic;

public class Raid_Boss_Table : M2TableView<Raid_Boss_Table, Raid_Boss_Data>
{
    public override string TableName => "Raid_Boss";

    public M2IntColumn<Raid_Boss_Data> rowsByID => GetIntColumn(0);

    public M2StringColumn<Raid_Boss_Data> rowsByNAME => GetStringColumn(1);

    /// <summary>
    /// The two GetDataBy methods read through the columns whose lookups are prepared here.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }

    public Raid_Boss_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public Raid_Boss_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    public List<Raid_Boss_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<Raid_Boss_Data> SelectByNAME(string val)
    {
        return GetStringColumn(1).FindAllRows(val);
    }

    /// <summary>
    /// INDEX is column 2, between NAME and STRING, so the column numbers follow the row layout in
    /// Raid_Boss_Data.
    /// </summary>
    public List<Raid_Boss_Data> SelectByINDEX(int val)
    {
        return GetIntColumn(2).FindAllRows(val);
    }

    public List<Raid_Boss_Data> SelectBySTRING(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    public List<Raid_Boss_Data> SelectByICON(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }

    /// <summary>
    /// SPOT is column 5 and STRING_DESC is column 6, matching the indices Raid_Boss_Data reads.
    /// </summary>
    public List<Raid_Boss_Data> SelectBySPOT(string val)
    {
        return GetStringColumn(5).FindAllRows(val);
    }

    public List<Raid_Boss_Data> SelectBySTRING_DESC(string val)
    {
        return GetStringColumn(6).FindAllRows(val);
    }
}
