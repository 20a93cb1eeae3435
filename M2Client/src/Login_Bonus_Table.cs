/*
 * Gives typed access to the "Login_Bonus" table. Column index constants name every cell, the table
 * class queries columns by those indexes, and the row class reads a single record through them.
 * OnCreate prepares the ID column for keyed lookup, and GetDataByID relies on that lookup. Every
 * SelectBy method instead asks one column for all rows matching a value and returns them as a
 * list. Each row carries twenty-eight reward slots, each a triple of reward, value and rarity
 * columns. The row class gathers these into three parallel arrays that it builds on first read and
 * keeps in fields.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// The COL_ constants are the only named form of the column indexes. Login_Bonus_Data repeats the
/// reward indexes as literal arrays, so moving a column means changing both the constant and the
/// matching literal.
/// </summary>
public class Login_Bonus_Table : M2TableView<Login_Bonus_Table, Login_Bonus_Data> {
	public Login_Bonus_Table()
	{
	}
	/// <summary>
	/// The table name this view is bound to; every column constant below is a position within that
	/// table's rows.
	/// </summary>
	public override string TableName { get { return "Login_Bonus"; } }
	/// <summary>
	/// ID and NEXT_ID sit after the reward block, at 84 and 85, rather than at 0 as in the other
	/// tables here. Code that assumes ID is the first column would read REWARD_01 instead.
	/// </summary>
	public const int COL_ID = 84;
	/// <summary>
	/// NEXT_ID is read and queried as an int column, the same as ID.
	/// </summary>
	public const int COL_NEXT_ID = 85;
	/// <summary>
	/// Reward slots run as triples starting at column 0. Slot n has its reward at 3*(n-1), its
	/// value at 3*(n-1)+1 and its rarity at 3*(n-1)+2. So slot 05 occupies 12, 13 and 14, and slot
	/// 28 ends at 83, just below COL_ID.
	/// </summary>
	public const int COL_REWARD_01 = 0;
	public const int COL_REWARD_VALUE_01 = 1;
	public const int COL_RARE_01 = 2;
	public const int COL_REWARD_02 = 3;
	public const int COL_REWARD_VALUE_02 = 4;
	public const int COL_RARE_02 = 5;
	public const int COL_REWARD_03 = 6;
	public const int COL_REWARD_VALUE_03 = 7;
	public const int COL_RARE_03 = 8;
	public const int COL_REWARD_04 = 9;
	public const int COL_REWARD_VALUE_04 = 10;
	public const int COL_RARE_04 = 11;
	public const int COL_REWARD_05 = 12;
	public const int COL_REWARD_VALUE_05 = 13;
	public const int COL_RARE_05 = 14;
	public const int COL_REWARD_06 = 15;
	public const int COL_REWARD_VALUE_06 = 16;
	public const int COL_RARE_06 = 17;
	public const int COL_REWARD_07 = 18;
	public const int COL_REWARD_VALUE_07 = 19;
	public const int COL_RARE_07 = 20;
	public const int COL_REWARD_08 = 21;
	public const int COL_REWARD_VALUE_08 = 22;
	public const int COL_RARE_08 = 23;
	public const int COL_REWARD_09 = 24;
	public const int COL_REWARD_VALUE_09 = 25;
	public const int COL_RARE_09 = 26;
	/// <summary>
	/// Slot 10 starts at 27, which is 3*(10-1), consistent with the triple rule.
	/// </summary>
	public const int COL_REWARD_10 = 27;
	public const int COL_REWARD_VALUE_10 = 28;
	public const int COL_RARE_10 = 29;
	public const int COL_REWARD_11 = 30;
	public const int COL_REWARD_VALUE_11 = 31;
	public const int COL_RARE_11 = 32;
	public const int COL_REWARD_12 = 33;
	public const int COL_REWARD_VALUE_12 = 34;
	public const int COL_RARE_12 = 35;
	public const int COL_REWARD_13 = 36;
	public const int COL_REWARD_VALUE_13 = 37;
	public const int COL_RARE_13 = 38;
	public const int COL_REWARD_14 = 39;
	public const int COL_REWARD_VALUE_14 = 40;
	public const int COL_RARE_14 = 41;
	public const int COL_REWARD_15 = 42;
	public const int COL_REWARD_VALUE_15 = 43;
	public const int COL_RARE_15 = 44;
	public const int COL_REWARD_16 = 45;
	public const int COL_REWARD_VALUE_16 = 46;
	public const int COL_RARE_16 = 47;
	public const int COL_REWARD_17 = 48;
	public const int COL_REWARD_VALUE_17 = 49;
	public const int COL_RARE_17 = 50;
	public const int COL_REWARD_18 = 51;
	public const int COL_REWARD_VALUE_18 = 52;
	public const int COL_RARE_18 = 53;
	public const int COL_REWARD_19 = 54;
	public const int COL_REWARD_VALUE_19 = 55;
	public const int COL_RARE_19 = 56;
	public const int COL_REWARD_20 = 57;
	public const int COL_REWARD_VALUE_20 = 58;
	public const int COL_RARE_20 = 59;
	public const int COL_REWARD_21 = 60;
	public const int COL_REWARD_VALUE_21 = 61;
	public const int COL_RARE_21 = 62;
	public const int COL_REWARD_22 = 63;
	public const int COL_REWARD_VALUE_22 = 64;
	public const int COL_RARE_22 = 65;
	public const int COL_REWARD_23 = 66;
	public const int COL_REWARD_VALUE_23 = 67;
	public const int COL_RARE_23 = 68;
	public const int COL_REWARD_24 = 69;
	public const int COL_REWARD_VALUE_24 = 70;
	public const int COL_RARE_24 = 71;
	public const int COL_REWARD_25 = 72;
	public const int COL_REWARD_VALUE_25 = 73;
	public const int COL_RARE_25 = 74;
	public const int COL_REWARD_26 = 75;
	public const int COL_REWARD_VALUE_26 = 76;
	public const int COL_RARE_26 = 77;
	public const int COL_REWARD_27 = 78;
	public const int COL_REWARD_VALUE_27 = 79;
	public const int COL_RARE_27 = 80;
	/// <summary>
	/// Slot 28 is the last triple; 81, 82 and 83 are also the final entries of the three literal
	/// index arrays in Login_Bonus_Data.
	/// </summary>
	public const int COL_REWARD_28 = 81;
	public const int COL_REWARD_VALUE_28 = 82;
	public const int COL_RARE_28 = 83;
	/// <summary>
	/// This column is the one OnCreate prepares for keyed lookup.
	/// </summary>
	public M2IntColumn<Login_Bonus_Data> rowsByID
	{
		// The column is fetched by COL_ID on each access rather than held in a field. OnCreate and
		// GetDataByID both reach it through here, so both address whatever column COL_ID names.
		get { return GetIntColumn(COL_ID); }
	}
	/// <summary>
	/// Keyed lookup on the ID column is set up here, through rowsByID, so changing COL_ID is enough
	/// to move it along with the column.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}
	/// <summary>
	/// Resolves one row for key through the lookup prepared in OnCreate. SelectByID, by contrast,
	/// returns a list from FindAllRows for the same column.
	/// </summary>
	public Login_Bonus_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	/// <summary>
	/// Goes to the column by COL_ID directly instead of through rowsByID; it is the same column,
	/// but queried with FindAllRows rather than the prepared lookup.
	/// </summary>
	public List<Login_Bonus_Data> SelectByID(int val)
	{
		return GetIntColumn(COL_ID).FindAllRows(val);
	}
	/// <summary>
	/// Matches rows whose NEXT_ID, column 85, equals val.
	/// </summary>
	public List<Login_Bonus_Data> SelectByNEXT_ID(int val)
	{
		return GetIntColumn(COL_NEXT_ID).FindAllRows(val);
	}
	/// <summary>
	/// Reward and rarity columns are read as strings and their queries take a string. Value columns
	/// are read as ints and take an int, matching how Login_Bonus_Data reads the same columns.
	/// </summary>
	public List<Login_Bonus_Data> SelectByREWARD_01(string val)
	{
		return GetStringColumn(COL_REWARD_01).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_02(string val)
	{
		return GetStringColumn(COL_REWARD_02).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_03(string val)
	{
		return GetStringColumn(COL_REWARD_03).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_04(string val)
	{
		return GetStringColumn(COL_REWARD_04).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_05(string val)
	{
		return GetStringColumn(COL_REWARD_05).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_06(string val)
	{
		return GetStringColumn(COL_REWARD_06).FindAllRows(val);
	}
	/// <summary>
	/// Method numbers follow the slot, not the column index: SelectByREWARD_07 queries column 18.
	/// </summary>
	public List<Login_Bonus_Data> SelectByREWARD_07(string val)
	{
		return GetStringColumn(COL_REWARD_07).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_08(string val)
	{
		return GetStringColumn(COL_REWARD_08).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_09(string val)
	{
		return GetStringColumn(COL_REWARD_09).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_10(string val)
	{
		return GetStringColumn(COL_REWARD_10).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_11(string val)
	{
		return GetStringColumn(COL_REWARD_11).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_12(string val)
	{
		return GetStringColumn(COL_REWARD_12).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_13(string val)
	{
		return GetStringColumn(COL_REWARD_13).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_14(string val)
	{
		return GetStringColumn(COL_REWARD_14).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_15(string val)
	{
		return GetStringColumn(COL_REWARD_15).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_16(string val)
	{
		return GetStringColumn(COL_REWARD_16).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_17(string val)
	{
		return GetStringColumn(COL_REWARD_17).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_18(string val)
	{
		return GetStringColumn(COL_REWARD_18).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_19(string val)
	{
		return GetStringColumn(COL_REWARD_19).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_20(string val)
	{
		return GetStringColumn(COL_REWARD_20).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_21(string val)
	{
		return GetStringColumn(COL_REWARD_21).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_22(string val)
	{
		return GetStringColumn(COL_REWARD_22).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_23(string val)
	{
		return GetStringColumn(COL_REWARD_23).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_24(string val)
	{
		return GetStringColumn(COL_REWARD_24).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_25(string val)
	{
		return GetStringColumn(COL_REWARD_25).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_26(string val)
	{
		return GetStringColumn(COL_REWARD_26).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_27(string val)
	{
		return GetStringColumn(COL_REWARD_27).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_28(string val)
	{
		return GetStringColumn(COL_REWARD_28).FindAllRows(val);
	}
	/// <summary>
	/// Value columns go through GetIntColumn, so these queries take an int. The same columns appear
	/// in each row through GetIntArray.
	/// </summary>
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_01(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_01).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_02(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_02).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_03(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_03).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_04(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_04).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_05(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_05).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_06(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_06).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_07(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_07).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_08(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_08).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_09(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_09).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_10(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_10).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_11(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_11).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_12(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_12).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_13(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_13).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_14(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_14).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_15(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_15).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_16(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_16).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_17(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_17).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_18(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_18).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_19(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_19).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_20(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_20).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_21(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_21).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_22(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_22).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_23(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_23).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_24(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_24).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_25(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_25).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_26(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_26).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_27(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_27).FindAllRows(val);
	}
	/// <summary>
	/// Reads column 82, the middle of the last triple.
	/// </summary>
	public List<Login_Bonus_Data> SelectByREWARD_VALUE_28(int val)
	{
		return GetIntColumn(COL_REWARD_VALUE_28).FindAllRows(val);
	}
	/// <summary>
	/// Rarity columns are string-typed even though they follow the same triple pattern as the int
	/// value columns.
	/// </summary>
	public List<Login_Bonus_Data> SelectByRARE_01(string val)
	{
		return GetStringColumn(COL_RARE_01).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_02(string val)
	{
		return GetStringColumn(COL_RARE_02).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_03(string val)
	{
		return GetStringColumn(COL_RARE_03).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_04(string val)
	{
		return GetStringColumn(COL_RARE_04).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_05(string val)
	{
		return GetStringColumn(COL_RARE_05).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_06(string val)
	{
		return GetStringColumn(COL_RARE_06).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_07(string val)
	{
		return GetStringColumn(COL_RARE_07).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_08(string val)
	{
		return GetStringColumn(COL_RARE_08).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_09(string val)
	{
		return GetStringColumn(COL_RARE_09).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_10(string val)
	{
		return GetStringColumn(COL_RARE_10).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_11(string val)
	{
		return GetStringColumn(COL_RARE_11).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_12(string val)
	{
		return GetStringColumn(COL_RARE_12).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_13(string val)
	{
		return GetStringColumn(COL_RARE_13).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_14(string val)
	{
		return GetStringColumn(COL_RARE_14).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_15(string val)
	{
		return GetStringColumn(COL_RARE_15).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_16(string val)
	{
		return GetStringColumn(COL_RARE_16).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_17(string val)
	{
		return GetStringColumn(COL_RARE_17).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_18(string val)
	{
		return GetStringColumn(COL_RARE_18).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_19(string val)
	{
		return GetStringColumn(COL_RARE_19).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_20(string val)
	{
		return GetStringColumn(COL_RARE_20).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_21(string val)
	{
		return GetStringColumn(COL_RARE_21).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_22(string val)
	{
		return GetStringColumn(COL_RARE_22).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_23(string val)
	{
		return GetStringColumn(COL_RARE_23).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_24(string val)
	{
		return GetStringColumn(COL_RARE_24).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_25(string val)
	{
		return GetStringColumn(COL_RARE_25).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_26(string val)
	{
		return GetStringColumn(COL_RARE_26).FindAllRows(val);
	}
	public List<Login_Bonus_Data> SelectByRARE_27(string val)
	{
		return GetStringColumn(COL_RARE_27).FindAllRows(val);
	}
	/// <summary>
	/// Column 83 is the highest index in the reward block and sits directly below COL_ID.
	/// </summary>
	public List<Login_Bonus_Data> SelectByRARE_28(string val)
	{
		return GetStringColumn(COL_RARE_28).FindAllRows(val);
	}
}
/// <summary>
/// A row reads its cells through GetIntValue and the array getters, using the table's column
/// indexes. ID and NEXT_ID use the named constants, while the three arrays list their indexes as
/// literals.
/// </summary>
public class Login_Bonus_Data : M2TableRow<Login_Bonus_Table, Login_Bonus_Data> {
	public Login_Bonus_Data()
	{
	}
	/// <summary>
	/// Cache for REWARD_; it is null until the property is first read, after which it holds the
	/// array that later reads return.
	/// </summary>
	string[] mREWARD_;
	/// <summary>
	/// Reads column 84 through COL_ID, so ID comes out correctly even though it is not the first
	/// column.
	/// </summary>
	public M2Int ID { get { return GetIntValue(Login_Bonus_Table.COL_ID); } }
	public M2Int NEXT_ID { get { return GetIntValue(Login_Bonus_Table.COL_NEXT_ID); } }
	/// <summary>
	/// On first access, builds the 28 reward entries from every third column starting at 0 and
	/// stores them in mREWARD_. Entry i is slot i+1, so REWARD_[4] comes from column 12, the same
	/// column as COL_REWARD_05. The literal list must stay in step with the COL_REWARD constants.
	/// </summary>
	public string[] REWARD_ { get { return mREWARD_!=null? mREWARD_ : mREWARD_=GetStringArray(new int[] { 0, 3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 45, 48, 51, 54, 57, 60, 63, 66, 69, 72, 75, 78, 81 }); } }
	/// <summary>
	/// Cache for REWARD_VALUE_, filled on first read in the same way as mREWARD_.
	/// </summary>
	M2Int[] mREWARD_VALUE_;
	/// <summary>
	/// Indexes 1, 4, ... 82 are each one past a reward index, so REWARD_VALUE_[i] pairs with
	/// REWARD_[i]. The elements are M2Int values produced by GetIntArray.
	/// </summary>
	public M2Int[] REWARD_VALUE_ { get { return mREWARD_VALUE_!=null? mREWARD_VALUE_ : mREWARD_VALUE_=GetIntArray(new int[] { 1, 4, 7, 10, 13, 16, 19, 22, 25, 28, 31, 34, 37, 40, 43, 46, 49, 52, 55, 58, 61, 64, 67, 70, 73, 76, 79, 82 }); } }
	string[] mRARE_;
	/// <summary>
	/// Takes the third column of each triple, 2 through 83. For slot 1, the row therefore holds
	/// REWARD_[0] from column 0, REWARD_VALUE_[0] from column 1 and RARE_[0] from column 2.
	/// </summary>
	public string[] RARE_ { get { return mRARE_!=null? mRARE_ : mRARE_=GetStringArray(new int[] { 2, 5, 8, 11, 14, 17, 20, 23, 26, 29, 32, 35, 38, 41, 44, 47, 50, 53, 56, 59, 62, 65, 68, 71, 74, 77, 80, 83 }); } }
}
