/*
 * Exposes the Gathering table: thirteen columns that mix strings with the integers ID,
 * GATHERING_RANGE, GATHERING_COUNT and GRADE at 0, 6, 9 and 11. OnCreate prepares lookups on ID
 * and NAME so either can fetch one row. Every SelectBy method filters a single column by index and
 * returns all matching rows, and the row class reads the same indices.
 */
using System.Collections.Generic;
using M2;

public class Gathering_Table : M2TableView<Gathering_Table, Gathering_Data>
{
	public Gathering_Table() { }
	public override string TableName { get { return "Gathering"; } }

	public M2IntColumn<Gathering_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Gathering_Data> rowsByNAME { get { return GetStringColumn(1); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}

	public Gathering_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }
	/// <summary>
	/// Uses the NAME lookup prepared in OnCreate, which is separate from the ID one. SelectByNAME
	/// reads the same column without that lookup and returns every row with the name.
	/// </summary>
	public Gathering_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

	public List<Gathering_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Gathering_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByMESH(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByICON(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByANIMATION(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	/// <summary>
	/// Integer filters such as this one take a plain int, while the matching row property,
	/// GATHERING_RANGE at column 6, comes back as M2Int.
	/// </summary>
	public List<Gathering_Data> SelectByGATHERING_RANGE(int val)
	{
		return GetIntColumn(6).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByTOOL_MESH(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public List<Gathering_Data> SelectBySE(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByGATHERING_COUNT(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByENV_OBJECT(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	/// <summary>
	/// GRADE sits at column 11 here but at column 5 in Gathering_Item, so the two tables' grade
	/// columns cannot share an index.
	/// </summary>
	public List<Gathering_Data> SelectByGRADE(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}
	public List<Gathering_Data> SelectByFX(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}
}
public class Gathering_Data : M2TableRow<Gathering_Table, Gathering_Data>
{
	public Gathering_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
	public string MESH { get { return GetStringValue(3); } }
	public string ICON { get { return GetStringValue(4); } }
	public string ANIMATION { get { return GetStringValue(5); } }
	public M2Int GATHERING_RANGE { get { return GetIntValue(6); } }
	public string TOOL_MESH { get { return GetStringValue(7); } }
	public string SE { get { return GetStringValue(8); } }
	public M2Int GATHERING_COUNT { get { return GetIntValue(9); } }
	public string ENV_OBJECT { get { return GetStringValue(10); } }
	public M2Int GRADE { get { return GetIntValue(11); } }
	public string FX { get { return GetStringValue(12); } }
}
