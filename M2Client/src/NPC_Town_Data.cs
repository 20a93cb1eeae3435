using System;
using M2;

/// <summary>
/// Row of the town table; the eight NPC slot columns are also gathered into one array.
/// </summary>
public class NPC_Town_Data : M2TableRow<NPC_Town_Table, NPC_Town_Data>
{
   
    #region Property

	// [Type] Int

	// [VarType] int

    public M2Int ID { get { return GetIntValue(0); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int TOWN_LEVEL { get { return GetIntValue(1); } }
	
    /// <summary>
    /// Lazily filled cache for the slot array.
    /// </summary>
    private string[] mTOWN_NPC_;
	// [Type] String

	// [VarType] string

    public string[] TOWN_NPC_ { get { return mTOWN_NPC_ ?? (mTOWN_NPC_ = GetStringArray(new int[] { 2,3,4,5,6,7,8,9 })); } }
    #endregion Property

}
