/*
 * Exposes the Focus_Guide table, whose columns interleave three condition and condition-value
 * pairs at 2 to 7 and put START_TRIGGER last at 8. OnCreate prepares lookups on both ID and NAME,
 * so either key can fetch a single row. The row class groups the pairs into two parallel
 * three-element arrays.
 */
using System.Collections.Generic;
using M2;

public class Focus_Guide_Table : M2TableView<Focus_Guide_Table, Focus_Guide_Data>
{
	public Focus_Guide_Table() { }
	public override string TableName { get { return "Focus_Guide"; } }

	public M2IntColumn<Focus_Guide_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Focus_Guide_Data> rowsByNAME { get { return GetStringColumn(1); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	public Focus_Guide_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
	public Focus_Guide_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

	public List<Focus_Guide_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// Declared before the condition filters but reads column 8, the last one, so method order here
	/// does not follow column order.
	/// </summary>
	public List<Focus_Guide_Data> SelectBySTART_TRIGGER(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION1(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION2(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION3(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION_VALUE1(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION_VALUE2(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public List<Focus_Guide_Data> SelectByCONDITION_VALUE3(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
}
public class Focus_Guide_Data : M2TableRow<Focus_Guide_Table, Focus_Guide_Data>
{
	public Focus_Guide_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string START_TRIGGER { get { return GetStringValue(8); } }
	
	string[] mCONDITION = null;
	/// <summary>
	/// Cached on first read from columns 2, 4 and 6. Element i pairs with CONDITION_VALUE element
	/// i, so CONDITION[1] comes from column 4 and its value from column 5.
	/// </summary>
	public string[] CONDITION { get { return mCONDITION ?? (mCONDITION = GetStringArray(2, 4, 6)); } }
	
	string[] mCONDITION_VALUE = null;
	public string[] CONDITION_VALUE { get { return mCONDITION_VALUE ?? (mCONDITION_VALUE = GetStringArray(3, 5, 7)); } }
}
