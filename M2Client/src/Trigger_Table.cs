/*
 * Serves "Trigger" rows. Only the ID column is prepared, so GetDataByID is the single-row lookup.
 * Every Select method calls FindAllRows on the column at its index.
 */
using System.Collections.Generic;
using UnityEngine;

public class Trigger_Table : M2TableView<Trigger_Table, Trigger_Data>
{
	public Trigger_Table() : base()
	{

	}

	public override string TableName { get { return "Trigger"; } }
	public M2IntColumn<Trigger_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row for the ID. SelectByID lists all rows sharing it.
	/// </summary>
	public Trigger_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	public List<Trigger_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<Trigger_Data> SelectByTRIGGERGROUPNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	public List<Trigger_Data> SelectByTRIGGERKIND(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Trigger_Data> SelectBySTRINGVALUE(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<Trigger_Data> SelectByINTVALUE(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}

	/// <summary>
	/// ENABLE is a string column, so the lookup value must be the stored text.
	/// </summary>
	public List<Trigger_Data> SelectByENABLE(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}

	public List<Trigger_Data> SelectBySTRINGVALUE2(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<Trigger_Data> SelectByINTVALUE2(int val)
	{
		return GetIntColumn(7).FindAllRows(val);
	}

	public List<Trigger_Data> SelectBySTRINGVALUE3(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}

}
