/*
 * Queries the Team_Radio table. OnCreate prepares a lookup on the integer ID column, and
 * GetDataByID searches it for one row. Each SelectBy method fetches a column by index per call and
 * returns all matching rows.
 */
using System.Collections.Generic;

public class Team_Radio_Table : M2TableView<Team_Radio_Table, Team_Radio_Data>
{
	public Team_Radio_Table()
	{
	}

	public override string TableName
	{
		get
		{
			return "Team_Radio";
		}
	}

	public M2IntColumn<Team_Radio_Data> rowsByID
	{
		get
		{
			return this.GetIntColumn(0);
		}
	}

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
	}

	public Team_Radio_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	/// <summary>
	/// Reads the same column 0 as rowsByID, but returns every row with that ID instead of one.
	/// </summary>
	public List<Team_Radio_Data> SelectByID(int val)
	{
		return this.GetIntColumn(0).FindAllRows(val);
	}

	public List<Team_Radio_Data> SelectByNAME(string val)
	{
		return this.GetStringColumn(1).FindAllRows(val);
	}

	public List<Team_Radio_Data> SelectByTYPE(string val)
	{
		return this.GetStringColumn(2).FindAllRows(val);
	}

	public List<Team_Radio_Data> SelectBySTRING(string val)
	{
		return this.GetStringColumn(3).FindAllRows(val);
	}

	public List<Team_Radio_Data> SelectByINDEX(int val)
	{
		return this.GetIntColumn(4).FindAllRows(val);
	}

	public List<Team_Radio_Data> SelectByMOTIONID(string val)
	{
		return this.GetStringColumn(5).FindAllRows(val);
	}
}
