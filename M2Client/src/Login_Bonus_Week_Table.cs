/*
 * Gives typed access to the "Login_Bonus_Week" table through column constants, a table class of
 * queries and a row class for single records. ID is column 0; OnCreate prepares it for keyed
 * lookup, which GetDataByID uses. The SelectBy methods return every row a column matches. Seven
 * reward triples fill columns 1 to 21, followed by a STRING column at 22. The row class gathers
 * the triples into three seven-entry arrays, built on first read and kept in fields.
 */
using System.Collections.Generic;
using M2;

public class Login_Bonus_Week_Table : M2TableView<Login_Bonus_Week_Table, Login_Bonus_Week_Data> {
	public Login_Bonus_Week_Table()
	{
	}
	public override string TableName { get { return "Login_Bonus_Week"; } }
	/// <summary>
	/// Because ID leads at 0, every triple is shifted by one compared with Login_Bonus. Slot n has
	/// its reward at 3n-2, its value at 3n-1 and its rarity at 3n, so slot 07 occupies 19, 20 and
	/// 21.
	/// </summary>
	public const int COL_ID = 0;
	public const int COL_REWARD_01 = 1;
	public const int COL_REWARD_VALUE_01 = 2;
	public const int COL_RARE_01 = 3;
	public const int COL_REWARD_02 = 4;
	public const int COL_REWARD_VALUE_02 = 5;
	public const int COL_RARE_02 = 6;
	public const int COL_REWARD_03 = 7;
	public const int COL_REWARD_VALUE_03 = 8;
	public const int COL_RARE_03 = 9;
	public const int COL_REWARD_04 = 10;
	public const int COL_REWARD_VALUE_04 = 11;
	public const int COL_RARE_04 = 12;
	public const int COL_REWARD_05 = 13;
	public const int COL_REWARD_VALUE_05 = 14;
	public const int COL_RARE_05 = 15;
	public const int COL_REWARD_06 = 16;
	public const int COL_REWARD_VALUE_06 = 17;
	public const int COL_RARE_06 = 18;
	public const int COL_REWARD_07 = 19;
	public const int COL_REWARD_VALUE_07 = 20;
	public const int COL_RARE_07 = 21;
	/// <summary>
	/// STRING follows the last triple, so adding an eighth slot would require moving this column.
	/// </summary>
	public const int COL_STRING = 22;
	public M2IntColumn<Login_Bonus_Week_Data> rowsByID
	{
		// Fetches the ID column by COL_ID on each access; OnCreate and GetDataByID both go through
		// here.
		get { return GetIntColumn(COL_ID); }
	}
	/// <summary>
	/// The ID column is prepared for keyed lookup through rowsByID, which GetDataByID then relies
	/// on.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}
	/// <summary>
	/// Returns a single row for key via the prepared lookup, whereas SelectByID returns a list from
	/// FindAllRows.
	/// </summary>
	public Login_Bonus_Week_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	public List<Login_Bonus_Week_Data> SelectByID(int val)
	{
		return GetIntColumn(COL_ID).FindAllRows(val);
	}
	/// <summary>
	/// Takes a string and matches it against the single STRING column at 22.
	/// </summary>
	public List<Login_Bonus_Week_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(COL_STRING).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_01(string val)
	{
		return GetStringColumn(COL_REWARD_01).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_02(string val)
	{
		return GetStringColumn(COL_REWARD_02).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_03(string val)
	{
		return GetStringColumn(COL_REWARD_03).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_04(string val)
	{
		return GetStringColumn(COL_REWARD_04).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_05(string val)
	{
		return GetStringColumn(COL_REWARD_05).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_06(string val)
	{
		return GetStringColumn(COL_REWARD_06).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_07(string val)
	{
		return GetStringColumn(COL_REWARD_07).FindAllRows(val);
	}
	/// <summary>
	/// Value columns are int columns, so these queries take an int; reward and rarity queries take
	/// a string.
	/// </summary>
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_01(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_01).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_02(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_02).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_03(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_03).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_04(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_04).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_05(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_05).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_06(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_06).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByREWARD_VALUE_07(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_07).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_01(string val)
	{
		return GetStringColumn(COL_RARE_01).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_02(string val)
	{
		return GetStringColumn(COL_RARE_02).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_03(string val)
	{
		return GetStringColumn(COL_RARE_03).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_04(string val)
	{
		return GetStringColumn(COL_RARE_04).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_05(string val)
	{
		return GetStringColumn(COL_RARE_05).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_06(string val)
	{
		return GetStringColumn(COL_RARE_06).FindAllRows(val);
	}
	public List<Login_Bonus_Week_Data> SelectByRARE_07(string val)
	{
		return GetStringColumn(COL_RARE_07).FindAllRows(val);
	}
}
public class Login_Bonus_Week_Data : M2TableRow<Login_Bonus_Week_Table, Login_Bonus_Week_Data> {
	public Login_Bonus_Week_Data()
	{
	}
	string[] mREWARD_;
	public M2Int ID { get { return GetIntValue(Login_Bonus_Week_Table.COL_ID); } }
	/// <summary>
	/// STRING is read as a single value and is not part of any array.
	/// </summary>
	public string STRING { get { return GetStringValue(Login_Bonus_Week_Table.COL_STRING); } }
	/// <summary>
	/// Seven reward entries from columns 1, 4, ... 19. REWARD_[i] is slot i+1, so REWARD_[6] reads
	/// column 19, which is COL_REWARD_07.
	/// </summary>
	public string[] REWARD_ { get { return mREWARD_!=null? mREWARD_ : mREWARD_=GetStringArray(new int[] { 1, 4, 7, 10, 13, 16, 19 }); } }
	M2Int[] mREWARD_VALUE_;
	/// <summary>
	/// Each index is one past the matching reward index, keeping REWARD_VALUE_[i] paired with
	/// REWARD_[i].
	/// </summary>
	public M2Int[] REWARD_VALUE_ { get { return mREWARD_VALUE_!=null? mREWARD_VALUE_ : mREWARD_VALUE_=GetIntArray(new int[] { 2, 5, 8, 11, 14, 17, 20 }); } }
	string[] mRARE_;
	/// <summary>
	/// The rarity indexes are the multiples of 3 from 3 to 21, the last column of each triple.
	/// </summary>
	public string[] RARE_ { get { return mRARE_!=null? mRARE_ : mRARE_=GetStringArray(new int[] { 3, 6, 9, 12, 15, 18, 21 }); } }
}
