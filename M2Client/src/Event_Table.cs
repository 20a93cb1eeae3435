/*
 * Exposes the Event table: an integer ID at column 0, then ten string columns, namely NAME, ICON,
 * SPOT and one OPEN_ column per weekday from Sunday at 4 to Saturday at 10. OnCreate prepares a
 * lookup on ID for GetDataByID. Each SelectBy method filters one column by index and returns all
 * matching rows.
 */
using System.Collections.Generic;
using M2;

public class Event_Table : M2TableView<Event_Table, Event_Data>
{
	public Event_Table() { }
	public override string TableName { get { return "Event"; } }

	public M2IntColumn<Event_Data> rowsByID { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// Uses the ID lookup prepared in OnCreate, whereas SelectByID reads the same column but
	/// returns every row carrying that ID as a list.
	/// </summary>
	public Event_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

	public List<Event_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Event_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Event_Data> SelectByICON(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Event_Data> SelectBySPOT(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	/// <summary>
	/// The weekday columns run in order from OPEN_SUN at 4 to OPEN_SAT at 10, so a day's index is 4
	/// plus its position counting Sunday as 0. For example, Wednesday is 4 + 3 = 7.
	/// </summary>
	public List<Event_Data> SelectByOPEN_SUN(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_MON(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_TUE(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_WED(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_THU(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_FRI(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}
	public List<Event_Data> SelectByOPEN_SAT(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
}
public class Event_Data : M2TableRow<Event_Table, Event_Data>
{
	public Event_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string ICON { get { return GetStringValue(2); } }
	public string SPOT { get { return GetStringValue(3); } }
	public string OPEN_SUN { get { return GetStringValue(4); } }
	public string OPEN_MON { get { return GetStringValue(5); } }
	public string OPEN_TUE { get { return GetStringValue(6); } }
	public string OPEN_WED { get { return GetStringValue(7); } }
	public string OPEN_THU { get { return GetStringValue(8); } }
	public string OPEN_FRI { get { return GetStringValue(9); } }
	public string OPEN_SAT { get { return GetStringValue(10); } }
}
