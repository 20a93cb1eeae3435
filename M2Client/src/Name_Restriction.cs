/*
 * Exposes the Name_Restriction table, whose rows hold only two string columns: NAME at index 0 and
 * COMPLETE_WORD_CHECK at index 1. Only NAME gets a prepared lookup for single-row reads, while
 * both columns can be searched for all rows with an equal string.
 */
using System.Collections.Generic;

public class Name_Restriction_Table : M2TableView<Name_Restriction_Table, Name_Restriction_Data>
{
    public override string TableName { get { return "Name_Restriction"; } }

    public M2StringColumn<Name_Restriction_Data> rowsByNAME { get { return GetStringColumn(0); } }

    protected override void OnCreate()
    {
        rowsByNAME.PrepareLookUp(true);
    }

    public Name_Restriction_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    public List<Name_Restriction_Data> SelectByNAME(string val)
    {
        return this.GetStringColumn(0).FindAllRows(val);
    }
    /// <summary>
    /// COMPLETE_WORD_CHECK is stored and matched as a string, not parsed into another type.
    /// </summary>
    public List<Name_Restriction_Data> SelectByCOMPLETE_WORD_CHECK(string val)
    {
        return this.GetStringColumn(1).FindAllRows(val);
    }
}
public class Name_Restriction_Data : M2TableRow<Name_Restriction_Table, Name_Restriction_Data>
{
    public string NAME { get { return this.GetStringValue(0); } }
    public string COMPLETE_WORD_CHECK { get { return this.GetStringValue(1); } }
}
