using System;
using M2;

/// <summary>
/// Row of the search table; getters read fixed column indices 0 to 7.
/// </summary>
public class NPC_Search_Data : M2TableRow<NPC_Search_Table, NPC_Search_Data>
{
   
    #region Property

	// [Type] Int

	// [VarType] int

    public M2Int ID { get { return GetIntValue(0); } }
	
	// [Type] String

	// [VarType] string

    public string NAME { get { return GetStringValue(1); } }
	
	// [Type] String

	// [VarType] string

    public string STRING_NAME { get { return GetStringValue(2); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int MAGICSTONE { get { return GetIntValue(3); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int RUBIT { get { return GetIntValue(4); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int FOOD { get { return GetIntValue(5); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int RESOURCES { get { return GetIntValue(6); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int COOL_TIME { get { return GetIntValue(7); } }
	
    #endregion Property

}
