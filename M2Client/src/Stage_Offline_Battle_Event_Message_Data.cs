/*
 * Typed row view of Stage_Offline_Battle_Event_Message: ID at position 0 and three string columns
 * at 1 to 3, read through the base row getters.
 */
using M2;
public class Stage_Offline_Battle_Event_Message_Data : M2TableRow<Stage_Offline_Battle_Event_Message_Table, Stage_Offline_Battle_Event_Message_Data>
{
	public Stage_Offline_Battle_Event_Message_Data()
	{
		
	}


	public M2Int ID
	{
		get{ return GetIntValue(0); }
	}


	public string TYPE
	{
		get{ return GetStringValue(1); }
	}


	public string STRING_CELESTIAL
	{
		get{ return GetStringValue(2); }
	}


	public string STRING_DEMONIC
	{
		get{ return GetStringValue(3); }
	}


}
