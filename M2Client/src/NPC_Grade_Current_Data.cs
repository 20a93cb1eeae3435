using System;
using M2;

/// <summary>
/// Row of the current-grade table; each property reads one column by its fixed index, so reordering
/// columns in the source data shifts every getter.
/// </summary>
public class NPC_Grade_Current_Data : M2TableRow<NPC_Grade_Current_Table, NPC_Grade_Current_Data>
{
   
    #region Property

	// [Type] Int

	// [VarType] int

    public M2Int GRADE { get { return GetIntValue(0); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int SELL_PRICE { get { return GetIntValue(1); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int MAX_BREAK_LIMIT_COUNT { get { return GetIntValue(2); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int MAX_LEVEL { get { return GetIntValue(3); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int MAX_SKILL_LEVEL { get { return GetIntValue(4); } }
	
	// [Type] String

	// [VarType] string

    public string COMPOSE_COST { get { return GetStringValue(5); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int COMPOSE_COST_NUM { get { return GetIntValue(6); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int COMPOSE_RUBIT_COST { get { return GetIntValue(7); } }
	
	// [Type] String

	// [VarType] string

    public string EXCHANGE_COST { get { return GetStringValue(8); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int EXCHANGE_COST_NUM { get { return GetIntValue(9); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int EXCHANGE_RUBIT_COST { get { return GetIntValue(10); } }
	
	// [Type] String

	// [VarType] string

    public string EXCHANGE_REWARD { get { return GetStringValue(11); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int EXCHANGE_REWARD_COUNT { get { return GetIntValue(12); } }
	
	// [Type] String

	// [VarType] string

    public string RETIRE_ITEM_01 { get { return GetStringValue(13); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int RETIRE_ITEM_NUM_01 { get { return GetIntValue(14); } }
	
	// [Type] String

	// [VarType] string

    public string RETIRE_ITEM_02 { get { return GetStringValue(15); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int RETIRE_ITEM_NUM_02 { get { return GetIntValue(16); } }
	
    #endregion Property

}
