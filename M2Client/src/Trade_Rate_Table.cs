/*
 * Serves "Trade_Rate" rows. Only the ID column is prepared for the single-row lookup. The Select
 * methods list every row matching a value in columns 0 to 4, with ints for columns 0 to 2 and
 * strings for columns 3 and 4.
 */
using System.Collections.Generic;
using UnityEngine;

public class Trade_Rate_Table : M2TableView<Trade_Rate_Table, Trade_Rate_Data>
{
	public Trade_Rate_Table() : base()
	{

	}

	public override string TableName { get { return "Trade_Rate"; } }
	public M2IntColumn<Trade_Rate_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row by ID from the prepared column. SelectByID returns all matching rows
	/// instead.
	/// </summary>
	public Trade_Rate_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	public List<Trade_Rate_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<Trade_Rate_Data> SelectByFOOD(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}

	public List<Trade_Rate_Data> SelectByRESOURCES(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}

	public List<Trade_Rate_Data> SelectByFOOD_STRING(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<Trade_Rate_Data> SelectByRESOURCES_STRING(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}

}
