/*
 * Serves "Town_Set" rows by ID or NAME through two prepared lookup columns. Each Select method
 * returns every row whose column at the given index equals the value. String or int parameters
 * match the row property read at the same index.
 */
using System.Collections.Generic;
using UnityEngine;

public class Town_Set_Table : M2TableView<Town_Set_Table, Town_Set_Data>
{
	public Town_Set_Table() : base()
	{

	}

	public override string TableName { get { return "Town_Set"; } }
	public M2IntColumn<Town_Set_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Town_Set_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// ID and NAME are the columns searched by the two GetDataBy methods.
	/// </summary>
	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
		this.rowsByNAME.PrepareLookUp(true);
	}

	public Town_Set_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	/// <summary>
	/// Returns one row for the name. SelectByNAME returns every row carrying that name.
	/// </summary>
	public Town_Set_Data GetDataByNAME(string key)
	{
		return this.rowsByNAME.FindRowOrDefault(key);
	}

	public List<Town_Set_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectBySPAWN(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByBGM(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByBUILD_SPOT(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByINDEX(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectBySTRING_DESC(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByICON(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByFACTION(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByHIDE(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByBUILD_SUB_SPOT(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}

	/// <summary>
	/// Column 14 comes after the two colour columns, even though the colour methods are listed
	/// below it.
	/// </summary>
	public List<Town_Set_Data> SelectByHONOR_TITLE_ITEM(string val)
	{
		return GetStringColumn(14).FindAllRows(val);
	}

	/// <summary>
	/// COLOR_01 is column 12, element 0 of the row's COLOR_ array. COLOR_02 is column 13, element
	/// 1.
	/// </summary>
	public List<Town_Set_Data> SelectByCOLOR_01(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}

	public List<Town_Set_Data> SelectByCOLOR_02(string val)
	{
		return GetStringColumn(13).FindAllRows(val);
	}

}
