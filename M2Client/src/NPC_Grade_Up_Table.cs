/*
 * Binds the NPC_Grade_Up table to its row type and builds a keyed lookup on CLASS_TYPE when the
 * view is created. It offers a single-row lookup by that key, plus per-column filters that return
 * every row whose value equals the argument. The filters name their columns by fixed index, so
 * each index must stay in step with the row class.
 */
using System.Collections.Generic;

public class NPC_Grade_Up_Table : M2TableView<NPC_Grade_Up_Table, NPC_Grade_Up_Data>
{

    public override string TableName { get { return "NPC_Grade_Up"; } }

    #region LookUpTable

    // [PrimaryKey] CLASS_TYPE

    public M2StringColumn<NPC_Grade_Up_Data> rowsByCLASS_TYPE { get { return GetStringColumn(0); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        // GetDataByCLASS_TYPE reads through this prepared column, so it relies on OnCreate having
        // run first.
        rowsByCLASS_TYPE.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] CLASS_TYPE
	
    public NPC_Grade_Up_Data GetDataByCLASS_TYPE(string key) { return rowsByCLASS_TYPE.FindRowOrDefault(key); }


    #endregion LookUpInterface
		
    #region WhereInterface

    public List<NPC_Grade_Up_Data> SelectByCLASS_TYPE(string val) { return GetStringColumn(0).FindAllRows(val); }
	

    /// <summary>
    /// Columns 1 to 15 repeat in groups of three: stone, count and cost. Group n starts at column
    /// 3n-2, which is the same column the row class puts at array index n-1.
    /// </summary>
    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_G1(string val) { return GetStringColumn(1).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G1(int val) { return GetIntColumn(2).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_COST_G1(int val) { return GetIntColumn(3).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_G2(string val) { return GetStringColumn(4).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G2(int val) { return GetIntColumn(5).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_COST_G2(int val) { return GetIntColumn(6).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_G3(string val) { return GetStringColumn(7).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G3(int val) { return GetIntColumn(8).FindAllRows(val); }
	

    /// <summary>
    /// Example: the G3 cost filter reads column 9, which is the value GRADE_UP_COST_G[2] returns
    /// for each row.
    /// </summary>
    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_COST_G3(int val) { return GetIntColumn(9).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_G4(string val) { return GetStringColumn(10).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G4(int val) { return GetIntColumn(11).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_COST_G4(int val) { return GetIntColumn(12).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_G5(string val) { return GetStringColumn(13).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_STONE_COUNT_G5(int val) { return GetIntColumn(14).FindAllRows(val); }
	

    public List<NPC_Grade_Up_Data> SelectByGRADE_UP_COST_G5(int val) { return GetIntColumn(15).FindAllRows(val); }
	
    #endregion WhereInterface
}
