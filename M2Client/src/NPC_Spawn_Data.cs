using System;
using M2;

/// <summary>
/// Row of the spawn table; column indices here must stay aligned with the Select methods in the
/// table view.
/// </summary>
public class NPC_Spawn_Data : M2TableRow<NPC_Spawn_Table, NPC_Spawn_Data>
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
	
	// [Type] String

	// [VarType] string

    public string CHARACTER { get { return GetStringValue(3); } }
	
	// [Type] String

	// [VarType] string

    public string DIALOGUE_DEFAULT { get { return GetStringValue(4); } }
	
	// [Type] String

	// [VarType] string

    public string PERSONALITY { get { return GetStringValue(5); } }
	
	// [Type] String

	// [VarType] string

    public string FUNCTION_TYPE { get { return GetStringValue(6); } }
	
	// [Type] String

	// [VarType] string

    public string FUNCTION_VALUE { get { return GetStringValue(7); } }
	
	// [Type] String

	// [VarType] string

    public string DIALOG { get { return GetStringValue(8); } }
	
	// [Type] Int

	// [VarType] int

    public M2Int SCALE { get { return GetIntValue(9); } }
	
    #endregion Property

}
