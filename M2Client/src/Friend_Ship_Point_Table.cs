/*
 * Exposes the Friend_Ship_Point table: an integer ID, a string TYPE and a string
 * SYSTEM_MESSAGE_STRING at columns 0 to 2. OnCreate prepares lookups on both ID and TYPE, so a row
 * can be fetched by either. The SelectBy methods return all rows whose given column matches.
 */
using System.Collections.Generic;
using M2;

public class Friend_Ship_Point_Table : M2TableView<Friend_Ship_Point_Table, Friend_Ship_Point_Data>
{
	public Friend_Ship_Point_Table() { }
	public override string TableName { get { return "Friend_Ship_Point"; } }

	public M2IntColumn<Friend_Ship_Point_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Friend_Ship_Point_Data> rowsByTYPE { get { return GetStringColumn(1); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByTYPE.PrepareLookUp(true);
	}

	public Friend_Ship_Point_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
	/// <summary>
	/// Reads through the TYPE lookup that OnCreate prepared alongside the ID one, so each GetDataBy
	/// method relies on its own prepared column.
	/// </summary>
	public Friend_Ship_Point_Data GetDataByTYPE(string key) { return rowsByTYPE.FindRowOrDefault(key); }

	public List<Friend_Ship_Point_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Friend_Ship_Point_Data> SelectByTYPE(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Friend_Ship_Point_Data> SelectBySYSTEM_MESSAGE_STRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
}
public class Friend_Ship_Point_Data : M2TableRow<Friend_Ship_Point_Table, Friend_Ship_Point_Data>
{
	public Friend_Ship_Point_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string TYPE { get { return GetStringValue(1); } }
	public string SYSTEM_MESSAGE_STRING { get { return GetStringValue(2); } }
}
