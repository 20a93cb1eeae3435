/*
 * Binds the NPC_Search table to its row type and prepares keyed lookups on the ID and NAME columns
 * during OnCreate. GetDataByID and GetDataByNAME return one row through those prepared columns.
 * The SelectBy methods scan a column by index and return a list of every row equal to the
 * argument.
 */
using System.Collections.Generic;

public class NPC_Search_Table : M2TableView<NPC_Search_Table, NPC_Search_Data>
{

    public override string TableName { get { return "NPC_Search"; } }

    #region LookUpTable

    // [PrimaryKey] ID

    public M2IntColumn<NPC_Search_Data> rowsByID { get { return GetIntColumn(0); } }
	
    // [PrimaryKey] NAME

    public M2StringColumn<NPC_Search_Data> rowsByNAME { get { return GetStringColumn(1); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        // Both key columns must be prepared here before either GetDataBy method is called.
        rowsByID.PrepareLookUp(true);
	
        rowsByNAME.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] ID
	
    public NPC_Search_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

    // [PrimaryKey] NAME
	
    public NPC_Search_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }



    #endregion LookUpInterface
		
    #region WhereInterface

    /// <summary>
    /// Reads the same column as rowsByID, but returns every match as a list rather than a single
    /// row.
    /// </summary>
    public List<NPC_Search_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectBySTRING_NAME(string val) { return GetStringColumn(2).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByMAGICSTONE(int val) { return GetIntColumn(3).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByRUBIT(int val) { return GetIntColumn(4).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByFOOD(int val) { return GetIntColumn(5).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByRESOURCES(int val) { return GetIntColumn(6).FindAllRows(val); }
	

    public List<NPC_Search_Data> SelectByCOOL_TIME(int val) { return GetIntColumn(7).FindAllRows(val); }
	
    #endregion WhereInterface
}
