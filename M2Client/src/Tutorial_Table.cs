/*
 * Serves "Tutorial" rows. ID and NAME are prepared for the single-row GetDataBy lookups. The
 * Select methods cover all 16 columns, each listing the rows whose column at that index equals the
 * value. Every column except ID takes a string, including the condition values.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Table : M2TableView<Tutorial_Table, Tutorial_Data>
{
	public Tutorial_Table() : base()
	{

	}

	public override string TableName { get { return "Tutorial"; } }
	public M2IntColumn<Tutorial_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Tutorial_Data> rowsByNAME { get { return GetStringColumn(1); } }

	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
		// ID and NAME are the only columns prepared, matching the two GetDataBy methods.
		this.rowsByNAME.PrepareLookUp(true);
	}

	public Tutorial_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	/// <summary>
	/// Returns one row for a tutorial name. SelectByNAME returns every row with that name.
	/// </summary>
	public Tutorial_Data GetDataByNAME(string key)
	{
		return this.rowsByNAME.FindRowOrDefault(key);
	}

	public List<Tutorial_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectBySTART_TRIGGER(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByEND_TRIGGER(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByRUN_NEXT_TUTORIAL(string val)
	{
		return GetStringColumn(11).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByFORCE_END(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByREPEAT(string val)
	{
		return GetStringColumn(13).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByNOTICE_SKIP(string val)
	{
		return GetStringColumn(14).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByENABLE_SKIP(string val)
	{
		return GetStringColumn(15).FindAllRows(val);
	}

	/// <summary>
	/// Condition slot n maps to column 3 + 2 × (n − 1): slot 1 is column 3, and slot 3 is column 7.
	/// </summary>
	public List<Tutorial_Data> SelectByCONDITION1(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByCONDITION2(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByCONDITION3(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}

	/// <summary>
	/// Condition-value slot n maps to column 4 + 2 × (n − 1), one past its condition. Slot 2 is
	/// column 6, which pairs with condition column 5.
	/// </summary>
	public List<Tutorial_Data> SelectByCONDITION_VALUE1(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByCONDITION_VALUE2(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<Tutorial_Data> SelectByCONDITION_VALUE3(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}

}
