/*
 * Provides typed access to the "Macro" table, where each row stores an int ID followed by ten
 * numbered sets of right-weapon, left-weapon and armor strings. The table class names each column
 * and prepares ID for keyed lookup in OnCreate, which GetDataByID uses. It also offers a SelectBy
 * query per column. The row class exposes ID directly and the ten sets as three parallel string
 * arrays, each built on first read and kept in a field.
 */
using System.Collections.Generic;
using M2;

public class Macro_Table : M2TableView<Macro_Table, Macro_Data> {
	public Macro_Table()
	{
	}
	public override string TableName { get { return "Macro"; } }
	/// <summary>
	/// Set n lays out as WEAPON_R at 3n-2, WEAPON_L at 3n-1 and ARMOR at 3n. Set 10 therefore
	/// occupies 28, 29 and 30, the last column.
	/// </summary>
	public const int COL_ID = 0;
	public const int COL_WEAPON_R01 = 1;
	public const int COL_WEAPON_L01 = 2;
	public const int COL_ARMOR_01 = 3;
	public const int COL_WEAPON_R02 = 4;
	public const int COL_WEAPON_L02 = 5;
	public const int COL_ARMOR_02 = 6;
	public const int COL_WEAPON_R03 = 7;
	public const int COL_WEAPON_L03 = 8;
	public const int COL_ARMOR_03 = 9;
	public const int COL_WEAPON_R04 = 10;
	public const int COL_WEAPON_L04 = 11;
	public const int COL_ARMOR_04 = 12;
	public const int COL_WEAPON_R05 = 13;
	public const int COL_WEAPON_L05 = 14;
	public const int COL_ARMOR_05 = 15;
	public const int COL_WEAPON_R06 = 16;
	public const int COL_WEAPON_L06 = 17;
	public const int COL_ARMOR_06 = 18;
	public const int COL_WEAPON_R07 = 19;
	public const int COL_WEAPON_L07 = 20;
	public const int COL_ARMOR_07 = 21;
	public const int COL_WEAPON_R08 = 22;
	public const int COL_WEAPON_L08 = 23;
	public const int COL_ARMOR_08 = 24;
	public const int COL_WEAPON_R09 = 25;
	public const int COL_WEAPON_L09 = 26;
	public const int COL_ARMOR_09 = 27;
	public const int COL_WEAPON_R10 = 28;
	public const int COL_WEAPON_L10 = 29;
	public const int COL_ARMOR_10 = 30;
	/// <summary>
	/// Resolves the ID column by COL_ID on every access; OnCreate and GetDataByID both reach the
	/// column through this property.
	/// </summary>
	public M2IntColumn<Macro_Data> rowsByID
	{
		get { return GetIntColumn(COL_ID); }
	}
	/// <summary>
	/// Readies the ID column for the keyed lookup that GetDataByID uses.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}
	/// <summary>
	/// Gives one row for key through the lookup prepared in OnCreate. SelectByID instead returns a
	/// list from FindAllRows.
	/// </summary>
	public Macro_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	public List<Macro_Data> SelectByID(int val)
	{
		return GetIntColumn(COL_ID).FindAllRows(val);
	}
	/// <summary>
	/// Every equipment column is string-typed, so all thirty equipment queries take a string; only
	/// ID is queried as an int.
	/// </summary>
	public List<Macro_Data> SelectByWEAPON_R01(string val)
	{
		return GetStringColumn(COL_WEAPON_R01).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R02(string val)
	{
		return GetStringColumn(COL_WEAPON_R02).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R03(string val)
	{
		return GetStringColumn(COL_WEAPON_R03).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R04(string val)
	{
		return GetStringColumn(COL_WEAPON_R04).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R05(string val)
	{
		return GetStringColumn(COL_WEAPON_R05).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R06(string val)
	{
		return GetStringColumn(COL_WEAPON_R06).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R07(string val)
	{
		return GetStringColumn(COL_WEAPON_R07).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R08(string val)
	{
		return GetStringColumn(COL_WEAPON_R08).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R09(string val)
	{
		return GetStringColumn(COL_WEAPON_R09).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_R10(string val)
	{
		return GetStringColumn(COL_WEAPON_R10).FindAllRows(val);
	}
	/// <summary>
	/// Left-weapon queries start here; SelectByWEAPON_L01 reads column 2, one after its
	/// right-weapon partner.
	/// </summary>
	public List<Macro_Data> SelectByWEAPON_L01(string val)
	{
		return GetStringColumn(COL_WEAPON_L01).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L02(string val)
	{
		return GetStringColumn(COL_WEAPON_L02).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L03(string val)
	{
		return GetStringColumn(COL_WEAPON_L03).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L04(string val)
	{
		return GetStringColumn(COL_WEAPON_L04).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L05(string val)
	{
		return GetStringColumn(COL_WEAPON_L05).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L06(string val)
	{
		return GetStringColumn(COL_WEAPON_L06).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L07(string val)
	{
		return GetStringColumn(COL_WEAPON_L07).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L08(string val)
	{
		return GetStringColumn(COL_WEAPON_L08).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L09(string val)
	{
		return GetStringColumn(COL_WEAPON_L09).FindAllRows(val);
	}
	public List<Macro_Data> SelectByWEAPON_L10(string val)
	{
		return GetStringColumn(COL_WEAPON_L10).FindAllRows(val);
	}
	/// <summary>
	/// Armor queries read the third column of each set, from 3 up to 30.
	/// </summary>
	public List<Macro_Data> SelectByARMOR_01(string val)
	{
		return GetStringColumn(COL_ARMOR_01).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_02(string val)
	{
		return GetStringColumn(COL_ARMOR_02).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_03(string val)
	{
		return GetStringColumn(COL_ARMOR_03).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_04(string val)
	{
		return GetStringColumn(COL_ARMOR_04).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_05(string val)
	{
		return GetStringColumn(COL_ARMOR_05).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_06(string val)
	{
		return GetStringColumn(COL_ARMOR_06).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_07(string val)
	{
		return GetStringColumn(COL_ARMOR_07).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_08(string val)
	{
		return GetStringColumn(COL_ARMOR_08).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_09(string val)
	{
		return GetStringColumn(COL_ARMOR_09).FindAllRows(val);
	}
	public List<Macro_Data> SelectByARMOR_10(string val)
	{
		return GetStringColumn(COL_ARMOR_10).FindAllRows(val);
	}
}
/// <summary>
/// Each row reads ID through its named constant and the three equipment arrays through literal
/// index lists that mirror the table's constants.
/// </summary>
public class Macro_Data : M2TableRow<Macro_Table, Macro_Data> {
	public Macro_Data()
	{
	}
	public M2Int ID { get { return GetIntValue(Macro_Table.COL_ID); } }
	/// <summary>
	/// Cache for WEAPON_R; it is null until the first read and then holds the built array.
	/// </summary>
	string[] mWEAPON_R;
	/// <summary>
	/// Ten right-weapon strings from columns 1, 4, ... 28. WEAPON_R[i] is set i+1, so WEAPON_R[9]
	/// reads column 28, which is COL_WEAPON_R10. The literal list has to match the constants.
	/// </summary>
	public string[] WEAPON_R { get { return mWEAPON_R!=null? mWEAPON_R : mWEAPON_R=GetStringArray(new int[] { 1, 4, 7, 10, 13, 16, 19, 22, 25, 28 }); } }
	string[] mWEAPON_L;
	/// <summary>
	/// Indexes are one past the right-weapon ones, so WEAPON_L[i] and WEAPON_R[i] belong to the
	/// same set.
	/// </summary>
	public string[] WEAPON_L { get { return mWEAPON_L!=null? mWEAPON_L : mWEAPON_L=GetStringArray(new int[] { 2, 5, 8, 11, 14, 17, 20, 23, 26, 29 }); } }
	string[] mARMOR_;
	/// <summary>
	/// Takes the multiples of 3 from 3 to 30, the third column of each set, so ARMOR_[i] also pairs
	/// with WEAPON_R[i].
	/// </summary>
	public string[] ARMOR_ { get { return mARMOR_!=null? mARMOR_ : mARMOR_=GetStringArray(new int[] { 3, 6, 9, 12, 15, 18, 21, 24, 27, 30 }); } }
}
