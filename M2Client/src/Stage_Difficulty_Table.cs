/*
 * Query surface for the Stage_Difficulty table. OnCreate prepares lookups on the ID and NAME
 * columns, which GetDataByID and GetDataByNAME then search for a single row. Each SelectBy method
 * instead fetches its column by position and returns every matching row as a list. Column
 * positions mirror the getters in Stage_Difficulty_Data.
 */
using System.Collections.Generic;

public class Stage_Difficulty_Table : M2TableView<Stage_Difficulty_Table, Stage_Difficulty_Data>
{
	public Stage_Difficulty_Table ()
	{

	}

	public override string TableName
	{
		get { return "Stage_Difficulty"; }
	}


	public M2IntColumn<Stage_Difficulty_Data> rowsByID
	{
		get{ return GetIntColumn(0); }
	}


	public M2StringColumn<Stage_Difficulty_Data> rowsByNAME
	{
		get{ return GetStringColumn(1); }
	}



	/// <summary>
	/// Only the two columns the GetDataBy methods search are prepared here; the SelectBy methods
	/// fetch their columns directly.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}


	public Stage_Difficulty_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}


	public Stage_Difficulty_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}



	/// <summary>
	/// Reads the same column as rowsByID but returns all matches as a list rather than one row.
	/// </summary>
	public List<Stage_Difficulty_Data> SelectByID(int val)
	{
		return GetIntColumn (0).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectByNAME(string val)
	{
		return GetStringColumn (1).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectBySTRING(string val)
	{
		return GetStringColumn (2).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectByDIFFICULTY_COLOR(string val)
	{
		return GetStringColumn (3).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectBySYKISLE_COLOR(string val)
	{
		return GetStringColumn (4).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectByMISSION_SUB_TYPE_STRING(string val)
	{
		return GetStringColumn (5).FindAllRows(val);
	}


	public List<Stage_Difficulty_Data> SelectBySTR_CHAPTER(string val)
	{
		return GetStringColumn (6).FindAllRows(val);
	}


}
