/*
 * Query surface for the Stage table. OnCreate prepares lookups on the ID and NAME columns, and
 * GetDataByID and GetDataByNAME search those for one row. Every SelectBy method fetches a column
 * by its position and returns all matching rows as a list. Positions and their int or string kinds
 * must match Stage_Data's getters, including the array columns, which appear here as one method
 * per column with 1-based names. The single-value selectors skip 25 to 27, 40 to 43 and 59 to 64,
 * whose selectors come last.
 */
using System.Collections.Generic;

public class Stage_Table : M2TableView<Stage_Table, Stage_Data>
{
	public Stage_Table ()
	{

	}

	public override string TableName
	{
		get { return "Stage"; }
	}


	/// <summary>
	/// Column 0 as the int column used for keyed lookups by ID; SelectByID reads the same position
	/// directly.
	/// </summary>
	public M2IntColumn<Stage_Data> rowsByID
	{
		get{ return GetIntColumn(0); }
	}


	public M2StringColumn<Stage_Data> rowsByNAME
	{
		get{ return GetStringColumn(1); }
	}



	/// <summary>
	/// Prepares only ID and NAME; GetDataByID and GetDataByNAME depend on this, while the SelectBy
	/// methods don't go through these properties.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}


	/// <summary>
	/// Returns one row for the key through the prepared ID column; callers wanting every row that
	/// shares an ID use SelectByID.
	/// </summary>
	public Stage_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}


	public Stage_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}



	/// <summary>
	/// Fetches column 0 with GetIntColumn instead of through rowsByID; both resolve the same
	/// position.
	/// </summary>
	public List<Stage_Data> SelectByID(int val)
	{
		return GetIntColumn (0).FindAllRows(val);
	}


	public List<Stage_Data> SelectByNAME(string val)
	{
		return GetStringColumn (1).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTRING(string val)
	{
		return GetStringColumn (2).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTRING_BONUS(string val)
	{
		return GetStringColumn (3).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySPOT(string val)
	{
		return GetStringColumn (4).FindAllRows(val);
	}


	/// <summary>
	/// Int selectors take a plain int while Stage_Data exposes M2Int for the same column; COST_NUM
	/// is position 5 in both.
	/// </summary>
	public List<Stage_Data> SelectByCOST_NUM(int val)
	{
		return GetIntColumn (5).FindAllRows(val);
	}


	public List<Stage_Data> SelectByLEVEL(int val)
	{
		return GetIntColumn (6).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTAGE_INDEX(int val)
	{
		return GetIntColumn (7).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySPAWN(string val)
	{
		return GetStringColumn (8).FindAllRows(val);
	}


	public List<Stage_Data> SelectByICON(string val)
	{
		return GetStringColumn (9).FindAllRows(val);
	}


	public List<Stage_Data> SelectByAMBIENT_TYPE(string val)
	{
		return GetStringColumn (10).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTAGEDIALOG_START(string val)
	{
		return GetStringColumn (11).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTAGEDIALOG_END(string val)
	{
		return GetStringColumn (12).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCLEAR_REWARD(string val)
	{
		return GetStringColumn (13).FindAllRows(val);
	}


	/// <summary>
	/// Each selector tests one column only; to match both CLEAR_REWARD (13) and CLEAR_REWARD_COUNT
	/// (14), filter one result list by the other property.
	/// </summary>
	public List<Stage_Data> SelectByCLEAR_REWARD_COUNT(int val)
	{
		return GetIntColumn (14).FindAllRows(val);
	}


	public List<Stage_Data> SelectByABYSSAL_PC_BOSS_BUFF(string val)
	{
		return GetStringColumn (15).FindAllRows(val);
	}


	public List<Stage_Data> SelectByABYSSAL_PC_BOSS_BURST(string val)
	{
		return GetStringColumn (16).FindAllRows(val);
	}


	public List<Stage_Data> SelectByREWARD_TIMER(int val)
	{
		return GetIntColumn (17).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCLEAR_TIMER_STAR3(int val)
	{
		return GetIntColumn (18).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySILVER_CHEST(int val)
	{
		return GetIntColumn (19).FindAllRows(val);
	}


	public List<Stage_Data> SelectByGOLD_CHEST(int val)
	{
		return GetIntColumn (20).FindAllRows(val);
	}


	public List<Stage_Data> SelectByRUBIT_STAR3(int val)
	{
		return GetIntColumn (21).FindAllRows(val);
	}


	public List<Stage_Data> SelectByEXP_STAR3(int val)
	{
		return GetIntColumn (22).FindAllRows(val);
	}


	public List<Stage_Data> SelectByAMBIENT(string val)
	{
		return GetStringColumn (23).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBGM(string val)
	{
		return GetStringColumn (24).FindAllRows(val);
	}


	/// <summary>
	/// Jumps from 24 to 28: positions 25 to 27 are the BUFF_SKILL array, selected further down by
	/// SelectByBUFF_SKILL1 to 3.
	/// </summary>
	public List<Stage_Data> SelectByAUTO_COST_RUBIT_01(int val)
	{
		return GetIntColumn (28).FindAllRows(val);
	}


	public List<Stage_Data> SelectByITEM_SET_INFO(string val)
	{
		return GetStringColumn (29).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBOSS_CAM_DATA(string val)
	{
		return GetStringColumn (30).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBOSS_DEATH_CAM_DATA(string val)
	{
		return GetStringColumn (31).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCLEAR_STRING(string val)
	{
		return GetStringColumn (32).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBOSS_MARK(string val)
	{
		return GetStringColumn (33).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySILVER_CHEST_RUBIT(int val)
	{
		return GetIntColumn (34).FindAllRows(val);
	}


	public List<Stage_Data> SelectByGOLD_CHEST_RUBIT(int val)
	{
		return GetIntColumn (35).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_SUB_JOB_NUM(int val)
	{
		return GetIntColumn (36).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_NPC_NUM(int val)
	{
		return GetIntColumn (37).FindAllRows(val);
	}


	public List<Stage_Data> SelectByREQUIRE_STAGE(string val)
	{
		return GetStringColumn (38).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCLEAR_REWARD_CATEGORY(string val)
	{
		return GetStringColumn (39).FindAllRows(val);
	}


	/// <summary>
	/// Position 44 follows the POWER block at 40 to 43, whose selectors are SelectByPOWER1 to 4.
	/// </summary>
	public List<Stage_Data> SelectByPOWER_SKILL(int val)
	{
		return GetIntColumn (44).FindAllRows(val);
	}


	public List<Stage_Data> SelectByFOOD_REWARD_INFO(int val)
	{
		return GetIntColumn (45).FindAllRows(val);
	}


	public List<Stage_Data> SelectByRESOURCE_REWARD_INFO(int val)
	{
		return GetIntColumn (46).FindAllRows(val);
	}


	public List<Stage_Data> SelectByREWARD_INFO(string val)
	{
		return GetStringColumn (47).FindAllRows(val);
	}


	public List<Stage_Data> SelectByTYPE(string val)
	{
		return GetStringColumn (48).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCLEAR_COND(string val)
	{
		return GetStringColumn (49).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCOST_NAME(string val)
	{
		return GetStringColumn (50).FindAllRows(val);
	}


	public List<Stage_Data> SelectBySTORAGE_CHECK(string val)
	{
		return GetStringColumn (51).FindAllRows(val);
	}


	public List<Stage_Data> SelectByREQUIRE_GUILD_LEVEL(int val)
	{
		return GetIntColumn (52).FindAllRows(val);
	}


	public List<Stage_Data> SelectByCAMERA_GROUP(string val)
	{
		return GetStringColumn (53).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_GUILD_NPC_NUM(int val)
	{
		return GetIntColumn (54).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_NPC_COND_TARGET(string val)
	{
		return GetStringColumn (55).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_NPC_COND_COUNT(int val)
	{
		return GetIntColumn (56).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_NPC_COND(string val)
	{
		return GetStringColumn (57).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPARTY_NPC_COND_VALUE(string val)
	{
		return GetStringColumn (58).FindAllRows(val);
	}


	/// <summary>
	/// Position 65 follows the buff cost block at 59 to 64.
	/// </summary>
	public List<Stage_Data> SelectByAUTO_SKILL(string val)
	{
		return GetStringColumn (65).FindAllRows(val);
	}


	public List<Stage_Data> SelectByOFFLINE_BATTLE_EXP(int val)
	{
		return GetIntColumn (66).FindAllRows(val);
	}


	public List<Stage_Data> SelectByOFFLINE_BATTLE_TIME(int val)
	{
		return GetIntColumn (67).FindAllRows(val);
	}


	public List<Stage_Data> SelectByFIRST_CLEAR_REWARD(string val)
	{
		return GetStringColumn (68).FindAllRows(val);
	}


	public List<Stage_Data> SelectByFIRST_CLEAR_REWARD_VALUE(int val)
	{
		return GetIntColumn (69).FindAllRows(val);
	}


	/// <summary>
	/// Array element selectors start here; the digit in the name is 1-based, so SelectByBUFF_SKILL1
	/// tests column 25, which Stage_Data returns as BUFF_SKILL[0].
	/// </summary>
	public List<Stage_Data> SelectByBUFF_SKILL1(string val)
	{
		return GetStringColumn (25).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBUFF_SKILL2(string val)
	{
		return GetStringColumn (26).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBUFF_SKILL3(string val)
	{
		return GetStringColumn (27).FindAllRows(val);
	}


	/// <summary>
	/// POWER1 to POWER4 map to 40 to 43, matching POWER[0] to POWER[3] in Stage_Data.
	/// </summary>
	public List<Stage_Data> SelectByPOWER1(int val)
	{
		return GetIntColumn (40).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPOWER2(int val)
	{
		return GetIntColumn (41).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPOWER3(int val)
	{
		return GetIntColumn (42).FindAllRows(val);
	}


	public List<Stage_Data> SelectByPOWER4(int val)
	{
		return GetIntColumn (43).FindAllRows(val);
	}


	/// <summary>
	/// Type columns advance by two (59, 61, 63) because the amounts fill the positions between;
	/// SelectByBUFF_COST_TYPE2 reads 61 and its amount sits at 62.
	/// </summary>
	public List<Stage_Data> SelectByBUFF_COST_TYPE1(string val)
	{
		return GetStringColumn (59).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBUFF_COST_TYPE2(string val)
	{
		return GetStringColumn (61).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBUFF_COST_TYPE3(string val)
	{
		return GetStringColumn (63).FindAllRows(val);
	}


	/// <summary>
	/// Amount columns are the even positions 60, 62 and 64, each just after its type column.
	/// </summary>
	public List<Stage_Data> SelectByBUFF_COST_AMOUNT1(int val)
	{
		return GetIntColumn (60).FindAllRows(val);
	}


	public List<Stage_Data> SelectByBUFF_COST_AMOUNT2(int val)
	{
		return GetIntColumn (62).FindAllRows(val);
	}


	/// <summary>
	/// Last of the array selectors; the highest column this layout reads is 69,
	/// FIRST_CLEAR_REWARD_VALUE.
	/// </summary>
	public List<Stage_Data> SelectByBUFF_COST_AMOUNT3(int val)
	{
		return GetIntColumn (64).FindAllRows(val);
	}


}
