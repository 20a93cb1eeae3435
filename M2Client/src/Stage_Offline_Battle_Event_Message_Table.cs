/*
 * Query surface for Stage_Offline_Battle_Event_Message. Only the ID column is prepared in
 * OnCreate, so GetDataByID is the one single-row lookup. TYPE and both text columns are reached
 * only through SelectBy methods that return lists of matching rows.
 */
using System.Collections.Generic;

public class Stage_Offline_Battle_Event_Message_Table : M2TableView<Stage_Offline_Battle_Event_Message_Table, Stage_Offline_Battle_Event_Message_Data>
{
	public Stage_Offline_Battle_Event_Message_Table ()
	{

	}

	public override string TableName
	{
		get { return "Stage_Offline_Battle_Event_Message"; }
	}


	public M2IntColumn<Stage_Offline_Battle_Event_Message_Data> rowsByID
	{
		get{ return GetIntColumn(0); }
	}



	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}


	public Stage_Offline_Battle_Event_Message_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}



	/// <summary>
	/// Reads the same column as rowsByID but returns every match as a list rather than one row.
	/// </summary>
	public List<Stage_Offline_Battle_Event_Message_Data> SelectByID(int val)
	{
		return GetIntColumn (0).FindAllRows(val);
	}


	public List<Stage_Offline_Battle_Event_Message_Data> SelectByTYPE(string val)
	{
		return GetStringColumn (1).FindAllRows(val);
	}


	public List<Stage_Offline_Battle_Event_Message_Data> SelectBySTRING_CELESTIAL(string val)
	{
		return GetStringColumn (2).FindAllRows(val);
	}


	public List<Stage_Offline_Battle_Event_Message_Data> SelectBySTRING_DEMONIC(string val)
	{
		return GetStringColumn (3).FindAllRows(val);
	}


}
