/*
 * Exposes the Event_Key table, whose rows mix string and integer columns and end in ten integer
 * columns, 9 to 18, that the row class also offers as one array. OnCreate prepares a lookup on the
 * string KEY_ITEM column so GetDataByKEY_ITEM can fetch a single row. Each SelectBy method filters
 * one column by index and returns all rows that match.
 */
using System.Collections.Generic;
using M2;

public class Event_Key_Table : M2TableView<Event_Key_Table, Event_Key_Data>
{
	public Event_Key_Table() { }
	public override string TableName { get { return "Event_Key"; } }

	public M2StringColumn<Event_Key_Data> rowsByKEY_ITEM { get { return GetStringColumn(0); } }
	protected override void OnCreate()
	{
		rowsByKEY_ITEM.PrepareLookUp(true);
	}

	public Event_Key_Data GetDataByKEY_ITEM(string key) { return rowsByKEY_ITEM.FindRowOrDefault(key); }

	public List<Event_Key_Data> SelectByKEY_ITEM(string val)
	{
		return GetStringColumn(0).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_TYPE(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByMAX_COUNT(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}
	/// <summary>
	/// Column 3 holds the single REFILL_MAGICSTONE value, which is separate from the numbered
	/// REFILL_MAGICSTONE_1 to _10 columns.
	/// </summary>
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE(int val)
	{
		return GetIntColumn(3).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByMAX_REFILL_COUNT(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MIN(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByVIP_ADD_COUNT(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByVIP_POWER(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	/// <summary>
	/// The numbered filters read column 8 plus their suffix, so _1 is column 9 and _10 is column
	/// 18. Each is the same column as element suffix minus one of REFILL_MAGICSTONE_ on the row.
	/// </summary>
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_1(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_2(int val)
	{
		return GetIntColumn(10).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_3(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_4(int val)
	{
		return GetIntColumn(12).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_5(int val)
	{
		return GetIntColumn(13).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_6(int val)
	{
		return GetIntColumn(14).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_7(int val)
	{
		return GetIntColumn(15).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_8(int val)
	{
		return GetIntColumn(16).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_9(int val)
	{
		return GetIntColumn(17).FindAllRows(val);
	}
	public List<Event_Key_Data> SelectByREFILL_MAGICSTONE_10(int val)
	{
		return GetIntColumn(18).FindAllRows(val);
	}
}
public class Event_Key_Data : M2TableRow<Event_Key_Table, Event_Key_Data>
{
	public Event_Key_Data() { }
	public string KEY_ITEM { get { return GetStringValue(0); } }
	public string REFILL_TYPE { get { return GetStringValue(1); } }
	public M2Int MAX_COUNT { get { return GetIntValue(2); } }
	public M2Int REFILL_MAGICSTONE { get { return GetIntValue(3); } }
	public M2Int MAX_REFILL_COUNT { get { return GetIntValue(4); } }
	public M2Int REFILL_MIN { get { return GetIntValue(5); } }
	public string STRING { get { return GetStringValue(6); } }
	public string VIP_ADD_COUNT { get { return GetStringValue(7); } }
	public string VIP_POWER { get { return GetStringValue(8); } }
	
	M2Int[] mREFILL_MAGICSTONE_ = null;
	/// <summary>
	/// Builds the array from columns 9 to 18 on the first read, keeps it in the field above and
	/// returns that same instance afterward. Element 0 is column 9, and changing an element changes
	/// what later readers of this row see.
	/// </summary>
	public M2Int[] REFILL_MAGICSTONE_ { get { return mREFILL_MAGICSTONE_ ?? (mREFILL_MAGICSTONE_ = GetIntArray(9, 10, 11, 12, 13, 14, 15, 16, 17, 18)); } }
}
