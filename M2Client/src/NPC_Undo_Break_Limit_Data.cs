using System;
using M2;

/// <summary>
/// Row of the undo break limit table; the three per-grade values are also exposed as six-element
/// arrays.
/// </summary>
public class NPC_Undo_Break_Limit_Data : M2TableRow<NPC_Undo_Break_Limit_Table, NPC_Undo_Break_Limit_Data>
{
   
    #region Property

	// [Type] Int

	// [VarType] int

    public M2Int BREAK_LIMIT { get { return GetIntValue(0); } }
	
	// [Type] String

	// [VarType] string

    public string REQUIRE_ITEM { get { return GetStringValue(1); } }
	
    /// <summary>
    /// Cached so each array is gathered once per row.
    /// </summary>
    private M2Int[] mREQUIRE_ITEM_NUM_G;
	// [Type] Int

	// [VarType] int

    public M2Int[] REQUIRE_ITEM_NUM_G { get { return mREQUIRE_ITEM_NUM_G ?? (mREQUIRE_ITEM_NUM_G = GetIntArray(new int[] { 2,5,8,11,14,17 })); } }
    private M2Int[] mCOST_RUBIT_G;
	// [Type] Int

	// [VarType] int

    public M2Int[] COST_RUBIT_G { get { return mCOST_RUBIT_G ?? (mCOST_RUBIT_G = GetIntArray(new int[] { 3,6,9,12,15,18 })); } }
    private M2Int[] mACQUIRE_NPC_NUM_G;
	// [Type] Int

	// [VarType] int

    public M2Int[] ACQUIRE_NPC_NUM_G { get { return mACQUIRE_NPC_NUM_G ?? (mACQUIRE_NPC_NUM_G = GetIntArray(new int[] { 4,7,10,13,16,19 })); } }
    #endregion Property

}
