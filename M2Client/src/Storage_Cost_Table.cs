/*
 * Queries the Storage_Cost table. It prepares a lookup on the string ID column when created, and
 * each of its four SelectBy methods fetches its column by index on every call.
 */
using System.Collections.Generic;

public class Storage_Cost_Table : M2TableView<Storage_Cost_Table, Storage_Cost_Data>
{
	public Storage_Cost_Table()
	{
	}

	public override string TableName
	{
		get
		{
			return "Storage_Cost";
		}
	}

	public M2StringColumn<Storage_Cost_Data> rowsByID
	{
		get
		{
			return this.GetStringColumn(0);
		}
	}

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Searches the ID column prepared in OnCreate, taking a string key because ID is a string
	/// column here.
	/// </summary>
	public Storage_Cost_Data GetDataByID(string key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	public List<Storage_Cost_Data> SelectByID(string val)
	{
		return this.GetStringColumn(0).FindAllRows(val);
	}

	public List<Storage_Cost_Data> SelectByCATEGORY(string val)
	{
		return this.GetStringColumn(1).FindAllRows(val);
	}

	public List<Storage_Cost_Data> SelectByADD_SLOT(int val)
	{
		return this.GetIntColumn(2).FindAllRows(val);
	}

	public List<Storage_Cost_Data> SelectByMAGICSTONE(int val)
	{
		return this.GetIntColumn(3).FindAllRows(val);
	}
}
