/*
 * Indexes and queries the Tutorial_Character rows. OnCreate prepares the ID and NAME columns,
 * which GetDataByID and GetDataByNAME then query for a single row through FindRowOrDefault. The
 * SelectBy methods each return a list of matching rows for one column, using the same column
 * indexes as the properties of Tutorial_Character_Data. Array-backed fields on the row type get
 * one SelectBy method per element column rather than one for the whole array.
 */
using System.Collections.Generic;

public class Tutorial_Character_Table : M2TableView<Tutorial_Character_Table, Tutorial_Character_Data>
{
	public Tutorial_Character_Table() {}
	public override string TableName { get { return "Tutorial_Character"; } }
	/// <summary>
	/// rowsByID and rowsByNAME fetch their column anew on each access through GetIntColumn and
	/// GetStringColumn; this class keeps no column reference of its own.
	/// </summary>
	public M2IntColumn<Tutorial_Character_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Tutorial_Character_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Prepares exactly the two columns that GetDataByID and GetDataByNAME query, so a new
	/// single-row lookup on another column would query a column this method never prepared.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp (true); 
		rowsByNAME.PrepareLookUp (true); 
	}

	/// <summary>
	/// Returns the single result of FindRowOrDefault on column 0 for key, rather than the list that
	/// SelectByID gives.
	/// </summary>
	public Tutorial_Character_Data GetDataByID(int key)
	{ 
		return rowsByID.FindRowOrDefault(key); 
	}
	public Tutorial_Character_Data GetDataByNAME(string key)
	{ 
		return rowsByNAME.FindRowOrDefault(key); 
	}

	/// <summary>
	/// Each SelectBy passes val to FindAllRows on its column and returns the resulting list; int
	/// parameters go through GetIntColumn and string parameters through GetStringColumn, matching
	/// the type the row property reads.
	/// </summary>
	public List<Tutorial_Character_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByPC_CLASS(string val) { return GetStringColumn(2).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByNPC_CLASS(string val) { return GetStringColumn(3).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByGRADE(int val) { return GetIntColumn(4).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByLEVEL(int val) { return GetIntColumn(5).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByCHARACTER(string val) { return GetStringColumn(6).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByMAX_HP(int val) { return GetIntColumn(7).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByATK(int val) { return GetIntColumn(8).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByDEF_PENETRATION(int val) { return GetIntColumn(9).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByDEF(int val) { return GetIntColumn(10).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByCRI(int val) { return GetIntColumn(11).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByCRI_RESISTANCE(int val) { return GetIntColumn(12).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByCRI_DMG_RATE(int val) { return GetIntColumn(13).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByEVA(int val) { return GetIntColumn(14).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByPARRY(int val) { return GetIntColumn(15).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByBLK(int val) { return GetIntColumn(16).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByACC(int val) { return GetIntColumn(17).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectBySKILL_ACC(int val) { return GetIntColumn(18).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByRESISTANCE(int val) { return GetIntColumn(19).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByATK_SPEED(int val) { return GetIntColumn(20).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByADJUST_ATK_SPEED(int val) { return GetIntColumn(21).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByMV_SPEED(int val) { return GetIntColumn(22).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectBySKILL_LEVEL(int val) { return GetIntColumn(28).FindAllRows(val); }
	/// <summary>
	/// SUB_01 and SUB_02 read columns 23 and 24, the same cells as SUB_[0] and SUB_[1] on the row.
	/// </summary>
	public List<Tutorial_Character_Data> SelectBySUB_01(string val) { return GetStringColumn(23).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectBySUB_02(string val) { return GetStringColumn(24).FindAllRows(val); }
	/// <summary>
	/// NPC1 to NPC3 read columns 25 to 27, matching NPC[0] to NPC[2] on the row.
	/// </summary>
	public List<Tutorial_Character_Data> SelectByNPC1(string val) { return GetStringColumn(25).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByNPC2(string val) { return GetStringColumn(26).FindAllRows(val); }
	public List<Tutorial_Character_Data> SelectByNPC3(string val) { return GetStringColumn(27).FindAllRows(val); }
}
