/*
 * Binds the NPC_Spawn table to its row type, with keyed lookups on ID and NAME prepared in
 * OnCreate and used by the two GetDataBy methods. All other access goes through SelectBy methods.
 * Each of these reads one column by fixed index, 0 through 9, and returns every row with an equal
 * value.
 */
using System.Collections.Generic;

public class NPC_Spawn_Table : M2TableView<NPC_Spawn_Table, NPC_Spawn_Data>
{

    public override string TableName { get { return "NPC_Spawn"; } }

    #region LookUpTable

    // [PrimaryKey] ID

    public M2IntColumn<NPC_Spawn_Data> rowsByID { get { return GetIntColumn(0); } }
	
    // [PrimaryKey] NAME

    public M2StringColumn<NPC_Spawn_Data> rowsByNAME { get { return GetStringColumn(1); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        // These are the columns the GetDataBy methods read, so both must be prepared before those
        // lookups run.
        rowsByID.PrepareLookUp(true);
	
        rowsByNAME.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] ID
	
    public NPC_Spawn_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

    // [PrimaryKey] NAME
	
    public NPC_Spawn_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }



    #endregion LookUpInterface
		
    #region WhereInterface

    public List<NPC_Spawn_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	

    /// <summary>
    /// Unlike GetDataByNAME, which yields one row, this returns every row whose NAME equals val.
    /// </summary>
    public List<NPC_Spawn_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectBySTRING_NAME(string val) { return GetStringColumn(2).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByCHARACTER(string val) { return GetStringColumn(3).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByDIALOGUE_DEFAULT(string val) { return GetStringColumn(4).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByPERSONALITY(string val) { return GetStringColumn(5).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByFUNCTION_TYPE(string val) { return GetStringColumn(6).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByFUNCTION_VALUE(string val) { return GetStringColumn(7).FindAllRows(val); }
	

    public List<NPC_Spawn_Data> SelectByDIALOG(string val) { return GetStringColumn(8).FindAllRows(val); }
	

    /// <summary>
    /// SCALE at column 9 is the only integer column besides ID, so its filter takes an int to match
    /// the column type.
    /// </summary>
    public List<NPC_Spawn_Data> SelectBySCALE(int val) { return GetIntColumn(9).FindAllRows(val); }
	
    #endregion WhereInterface
}
