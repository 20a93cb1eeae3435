/*
 * Binds the NPC_Undo_Break_Limit table to its row type, with a keyed lookup on BREAK_LIMIT
 * prepared in OnCreate for GetDataByBREAK_LIMIT. The SelectBy methods each filter one column by
 * fixed index and return every row with an equal value. Columns 2 to 19 form six groups of three
 * integers, which the row class also reads as three six-element arrays.
 */
using System.Collections.Generic;

public class NPC_Undo_Break_Limit_Table : M2TableView<NPC_Undo_Break_Limit_Table, NPC_Undo_Break_Limit_Data>
{

    public override string TableName { get { return "NPC_Undo_Break_Limit"; } }

    #region LookUpTable

    // [PrimaryKey] BREAK_LIMIT

    public M2IntColumn<NPC_Undo_Break_Limit_Data> rowsByBREAK_LIMIT { get { return GetIntColumn(0); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        // GetDataByBREAK_LIMIT reads through this column, so the preparation must happen before
        // any lookup.
        rowsByBREAK_LIMIT.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] BREAK_LIMIT
	
    public NPC_Undo_Break_Limit_Data GetDataByBREAK_LIMIT(int key) { return rowsByBREAK_LIMIT.FindRowOrDefault(key); }


    #endregion LookUpInterface
		
    #region WhereInterface

    public List<NPC_Undo_Break_Limit_Data> SelectByBREAK_LIMIT(int val) { return GetIntColumn(0).FindAllRows(val); }
	

    /// <summary>
    /// REQUIRE_ITEM is the only string column, so this is the only filter here that takes a string.
    /// </summary>
    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM(string val) { return GetStringColumn(1).FindAllRows(val); }
	

    /// <summary>
    /// Group n occupies columns 3n-1, 3n and 3n+1, holding the REQUIRE_ITEM_NUM, COST_RUBIT and
    /// ACQUIRE_NPC_NUM values. For n = 1 that gives columns 2, 3 and 4, which match index 0 of the
    /// row class arrays.
    /// </summary>
    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G1(int val) { return GetIntColumn(2).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G1(int val) { return GetIntColumn(3).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G1(int val) { return GetIntColumn(4).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G2(int val) { return GetIntColumn(5).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G2(int val) { return GetIntColumn(6).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G2(int val) { return GetIntColumn(7).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G3(int val) { return GetIntColumn(8).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G3(int val) { return GetIntColumn(9).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G3(int val) { return GetIntColumn(10).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G4(int val) { return GetIntColumn(11).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G4(int val) { return GetIntColumn(12).FindAllRows(val); }
	

    /// <summary>
    /// Example: G4 maps to columns 11, 12 and 13, so this reads column 13, which is the value
    /// ACQUIRE_NPC_NUM_G[3] returns.
    /// </summary>
    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G4(int val) { return GetIntColumn(13).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G5(int val) { return GetIntColumn(14).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G5(int val) { return GetIntColumn(15).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G5(int val) { return GetIntColumn(16).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByREQUIRE_ITEM_NUM_G6(int val) { return GetIntColumn(17).FindAllRows(val); }
	

    public List<NPC_Undo_Break_Limit_Data> SelectByCOST_RUBIT_G6(int val) { return GetIntColumn(18).FindAllRows(val); }
	

    /// <summary>
    /// Column 19 is the last column, and G6 is the final group.
    /// </summary>
    public List<NPC_Undo_Break_Limit_Data> SelectByACQUIRE_NPC_NUM_G6(int val) { return GetIntColumn(19).FindAllRows(val); }
	
    #endregion WhereInterface
}
