/*
 * Exposes the Guide table: an integer ID at column 0 and strings NAME and STRING at 1 and 2.
 * OnCreate prepares lookups on ID and NAME, so GetDataByID and GetDataByNAME each fetch one row
 * through their own prepared column. The SelectBy methods return every matching row as a list.
 */
using System.Collections.Generic;
using M2;

public class Guide_Table : M2TableView<Guide_Table, Guide_Data>
{
	public Guide_Table() { }
	public override string TableName { get { return "Guide"; } }

	public M2IntColumn<Guide_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Guide_Data> rowsByNAME { get { return GetStringColumn(1); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	public Guide_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
	public Guide_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

	public List<Guide_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Guide_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Guide_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
}
public class Guide_Data : M2TableRow<Guide_Table, Guide_Data>
{
	public Guide_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
}
