/*
 * Exposes the Goddess_Set table: an ID at column 0, six repeating groups of three columns from 1
 * to 18, and two icon columns at 19 and 20. The row class gathers each part of the groups into a
 * six-element array, built once per row, so group n (counting from 1) is element n-1 of POWER_,
 * VALUE_TYPE_ and POWER_VALUE_. The table prepares only an ID lookup in OnCreate and offers one
 * filter per column.
 */
using System.Collections.Generic;
using M2;

public class Goddess_Set_Table : M2TableView<Goddess_Set_Table, Goddess_Set_Data>
{
	public Goddess_Set_Table() { }
	public override string TableName { get { return "Goddess_Set"; } }

	public M2IntColumn<Goddess_Set_Data> rowsByID { get { return GetIntColumn(0); } }
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}

	public Goddess_Set_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

	public List<Goddess_Set_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	/// <summary>
	/// POWER_ filters step by three through the groups: suffix n reads column 3n - 2. So POWER_03
	/// reads column 3 * 3 - 2 = 7, the first column of the third group, and VALUE_TYPE_ filters
	/// read 3n - 1.
	/// </summary>
	public List<Goddess_Set_Data> SelectByPOWER_01(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_02(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_03(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_04(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_05(string val)
	{
		return GetStringColumn(13).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_06(string val)
	{
		return GetStringColumn(16).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_01(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_02(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_03(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_04(string val)
	{
		return GetStringColumn(11).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_05(string val)
	{
		return GetStringColumn(14).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByVALUE_TYPE_06(string val)
	{
		return GetStringColumn(17).FindAllRows(val);
	}
	/// <summary>
	/// POWER_VALUE_ filters read the third column of each group, 3n. They take an int because those
	/// columns are integers, unlike the string POWER_ and VALUE_TYPE_ columns.
	/// </summary>
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_01(int val)
	{
		return GetIntColumn(3).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_02(int val)
	{
		return GetIntColumn(6).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_03(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_04(int val)
	{
		return GetIntColumn(12).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_05(int val)
	{
		return GetIntColumn(15).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectByPOWER_VALUE_06(int val)
	{
		return GetIntColumn(18).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectBySALE_PACKAGE_ICON1(string val)
	{
		return GetStringColumn(19).FindAllRows(val);
	}
	public List<Goddess_Set_Data> SelectBySALE_PACKAGE_ICON2(string val)
	{
		return GetStringColumn(20).FindAllRows(val);
	}
}
public class Goddess_Set_Data : M2TableRow<Goddess_Set_Table, Goddess_Set_Data>
{
	public Goddess_Set_Data() { }
	public M2Int ID { get { return GetIntValue(0); } }
	
	string[] mPOWER_ = null;
	/// <summary>
	/// Built from columns 1, 4, 7, 10, 13 and 16 on first read and returned as the same array
	/// afterward. POWER_[2] is column 7, paired with VALUE_TYPE_[2] at 8 and POWER_VALUE_[2] at 9.
	/// </summary>
	public string[] POWER_ { get { return mPOWER_ ?? (mPOWER_ = GetStringArray(1, 4, 7, 10, 13, 16)); } }
	
	string[] mVALUE_TYPE_ = null;
	public string[] VALUE_TYPE_ { get { return mVALUE_TYPE_ ?? (mVALUE_TYPE_ = GetStringArray(2, 5, 8, 11, 14, 17)); } }
	
	M2Int[] mPOWER_VALUE_ = null;
	public M2Int[] POWER_VALUE_ { get { return mPOWER_VALUE_ ?? (mPOWER_VALUE_ = GetIntArray(3, 6, 9, 12, 15, 18)); } }
	
	string[] mSALE_PACKAGE_ICON = null;
	public string[] SALE_PACKAGE_ICON { get { return mSALE_PACKAGE_ICON ?? (mSALE_PACKAGE_ICON = GetStringArray(19, 20)); } }
}
