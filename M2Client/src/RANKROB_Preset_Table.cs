/*
 * Names the RANKROB_Preset table and offers queries over RANKROB_Preset_Data rows. OnCreate
 * prepares a lookup on the ID column so GetDataByID can fetch one row by key, while each SelectBy
 * method filters a single column and returns the rows that match. The numbered NPC methods map
 * onto the columns that the row's arrays combine: SelectByNPC1 to 3 read columns 2 to 4, the
 * NPC_POWER ones read 5 to 7 and the NPC_STRING ones read 8 to 10.
 */
using System.Collections.Generic;

public class RANKROB_Preset_Table : M2TableView<RANKROB_Preset_Table, RANKROB_Preset_Data>
{
    public override string TableName => "RANKROB_Preset";

    public M2IntColumn<RANKROB_Preset_Data> rowsByID => GetIntColumn(0);

    protected override void OnCreate()
    {
        // In this class only the ID column gets a lookup; the other columns are queried through
        // FindAllRows.
        rowsByID.PrepareLookUp(true);
    }

    public RANKROB_Preset_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }

    public List<RANKROB_Preset_Data> SelectByID(int val)
    {
        return GetIntColumn(0).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByRANK(int val)
    {
        return GetIntColumn(1).FindAllRows(val);
    }

    /// <summary>
    /// The PC columns sit after the NPC groups, at 11 to 13, not next to ID and RANK.
    /// </summary>
    public List<RANKROB_Preset_Data> SelectByPC(string val)
    {
        return GetStringColumn(11).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByPC_POWER(int val)
    {
        return GetIntColumn(12).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByPC_STRING(string val)
    {
        return GetStringColumn(13).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC1(string val)
    {
        return GetStringColumn(2).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC2(string val)
    {
        return GetStringColumn(3).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC3(string val)
    {
        return GetStringColumn(4).FindAllRows(val);
    }

    /// <summary>
    /// Filters the first power slot, which is NPC_POWER[0] on a row.
    /// </summary>
    public List<RANKROB_Preset_Data> SelectByNPC_POWER1(int val)
    {
        return GetIntColumn(5).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC_POWER2(int val)
    {
        return GetIntColumn(6).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC_POWER3(int val)
    {
        return GetIntColumn(7).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC_STRING1(string val)
    {
        return GetStringColumn(8).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC_STRING2(string val)
    {
        return GetStringColumn(9).FindAllRows(val);
    }

    public List<RANKROB_Preset_Data> SelectByNPC_STRING3(string val)
    {
        return GetStringColumn(10).FindAllRows(val);
    }
}
