/*
 * Exposes the Gathering_Item table: integer ID at column 0, string NAME, STRING, STRING_DESC and
 * ICON at 1 to 4, integer GRADE at 5 and string RARITY at 6. Only ID gets a prepared lookup in
 * OnCreate, so GetDataByID is the one single-row accessor. NAME can only be searched through
 * SelectByNAME, which returns a list.
 */
using System.Collections.Generic;
using M2;

public class Gathering_Item_Table : M2TableView<Gathering_Item_Table, Gathering_Item_Data>
{
	public Gathering_Item_Table() { }
	public override string TableName { get { return "Gathering_Item"; } }

	public M2IntColumn<Gathering_Item_Data> rowsByID { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	public Gathering_Item_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

	public List<Gathering_Item_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public List<Gathering_Item_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Gathering_Item_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Gathering_Item_Data> SelectBySTRING_DESC(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public List<Gathering_Item_Data> SelectByICON(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	/// <summary>
	/// GRADE is the only integer column besides ID, so this filter takes an int while the row
	/// property returns it as M2Int.
	/// </summary>
	public List<Gathering_Item_Data> SelectByGRADE(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}
	public List<Gathering_Item_Data> SelectByRARITY(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
}
public class Gathering_Item_Data : M2TableRow<Gathering_Item_Table, Gathering_Item_Data>
{
	public Gathering_Item_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
	public string STRING_DESC { get { return GetStringValue(3); } }
	public string ICON { get { return GetStringValue(4); } }
	public M2Int GRADE { get { return GetIntValue(5); } }
	public string RARITY { get { return GetStringValue(6); } }
}
