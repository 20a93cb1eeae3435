/*
 * Binds the NPC_Town table to its row type and prepares a keyed lookup on ID in OnCreate for
 * GetDataByID. It also provides equality filters over each of the ten columns by fixed index.
 */
using System.Collections.Generic;

public class NPC_Town_Table : M2TableView<NPC_Town_Table, NPC_Town_Data>
{

    public override string TableName { get { return "NPC_Town"; } }

    #region LookUpTable

    // [PrimaryKey] ID

    public M2IntColumn<NPC_Town_Data> rowsByID { get { return GetIntColumn(0); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        rowsByID.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] ID
	
    public NPC_Town_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }


    #endregion LookUpInterface
		
    #region WhereInterface

    /// <summary>
    /// Reads the same column as rowsByID, but returns matches as a list rather than one row.
    /// </summary>
    public List<NPC_Town_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_LEVEL(int val) { return GetIntColumn(1).FindAllRows(val); }
	

    /// <summary>
    /// TOWN_NPC_01 to TOWN_NPC_08 read columns 2 to 9, the same columns the row class packs into
    /// TOWN_NPC_ at indices 0 to 7. For example, TOWN_NPC_05 reads column 6, which is TOWN_NPC_[4].
    /// </summary>
    public List<NPC_Town_Data> SelectByTOWN_NPC_01(string val) { return GetStringColumn(2).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_02(string val) { return GetStringColumn(3).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_03(string val) { return GetStringColumn(4).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_04(string val) { return GetStringColumn(5).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_05(string val) { return GetStringColumn(6).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_06(string val) { return GetStringColumn(7).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_07(string val) { return GetStringColumn(8).FindAllRows(val); }
	

    public List<NPC_Town_Data> SelectByTOWN_NPC_08(string val) { return GetStringColumn(9).FindAllRows(val); }
	
    #endregion WhereInterface
}
