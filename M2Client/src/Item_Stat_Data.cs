/*
 * Reads one Item_Stat row: seven scalar columns are fetched from the row on every access, and
 * thirteen array properties each gather six consecutive columns, from 7 through 84, into an array
 * built on first use and kept for later calls.
 */
using M2;

/// <summary>
/// One row of the Item_Stat table. Each getter reads a fixed column index that must match Item_Stat_Table.
/// </summary>
public class Item_Stat_Data : M2TableRow<Item_Stat_Table, Item_Stat_Data> {
	public Item_Stat_Data()
	{
	}

	/// <summary>
	/// Each array field stays null until its property is first read; the property then fills it
	/// once, so later callers get the same array instance and a change to its elements is seen by
	/// them all.
	/// </summary>
	M2Int[] mMAIN_G;
	M2Int[] mMAIN_LV_G;
	M2Int[] mMAIN1_BREAK_LIMIT_G;
	M2Int[] mMAIN2_G;
	M2Int[] mMAIN2_LV_G;
	M2Int[] mMAIN2_BREAK_LIMIT_G;
	M2Int[] mSUB_G;
	M2Int[] mSUB_LV_G;
	M2Int[] mPOWER_MAIN_G;
	M2Int[] mPOWER_MAIN_LV_G;
	M2Int[] mPOWER_BREAK_LIMIT_G;
	M2Int[] mPOWER_SUB_G;
	M2Int[] mPOWER_SUB_LV_G;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int RARITY { get { return GetIntValue( 2 ); } }
	public string STAT { get { return GetStringValue( 3 ); } }
	public string VALUE_TYPE { get { return GetStringValue( 4 ); } }
	public string STAT2 { get { return GetStringValue( 5 ); } }
	public string VALUE_TYPE2 { get { return GetStringValue( 6 ); } }
	/// <summary>
	/// Element k of each array comes from the group's first column plus k; for example, MAIN_LV_G
	/// starts at 13, so MAIN_LV_G[2] reads column 15, and the next group begins six columns on.
	/// </summary>
	public M2Int[] MAIN_G { get { return mMAIN_G ?? (mMAIN_G = GetIntArray( 7, 8, 9, 10, 11, 12 )); } }
	public M2Int[] MAIN_LV_G { get { return mMAIN_LV_G ?? (mMAIN_LV_G = GetIntArray( 13, 14, 15, 16, 17, 18 )); } }
	public M2Int[] MAIN1_BREAK_LIMIT_G { get { return mMAIN1_BREAK_LIMIT_G ?? (mMAIN1_BREAK_LIMIT_G = GetIntArray( 19, 20, 21, 22, 23, 24 )); } }
	public M2Int[] MAIN2_G { get { return mMAIN2_G ?? (mMAIN2_G = GetIntArray( 25, 26, 27, 28, 29, 30 )); } }
	public M2Int[] MAIN2_LV_G { get { return mMAIN2_LV_G ?? (mMAIN2_LV_G = GetIntArray( 31, 32, 33, 34, 35, 36 )); } }
	public M2Int[] MAIN2_BREAK_LIMIT_G { get { return mMAIN2_BREAK_LIMIT_G ?? (mMAIN2_BREAK_LIMIT_G = GetIntArray( 37, 38, 39, 40, 41, 42 )); } }
	public M2Int[] SUB_G { get { return mSUB_G ?? (mSUB_G = GetIntArray( 43, 44, 45, 46, 47, 48 )); } }
	public M2Int[] SUB_LV_G { get { return mSUB_LV_G ?? (mSUB_LV_G = GetIntArray( 49, 50, 51, 52, 53, 54 )); } }
	public M2Int[] POWER_MAIN_G { get { return mPOWER_MAIN_G ?? (mPOWER_MAIN_G = GetIntArray( 55, 56, 57, 58, 59, 60 )); } }
	public M2Int[] POWER_MAIN_LV_G { get { return mPOWER_MAIN_LV_G ?? (mPOWER_MAIN_LV_G = GetIntArray( 61, 62, 63, 64, 65, 66 )); } }
	public M2Int[] POWER_BREAK_LIMIT_G { get { return mPOWER_BREAK_LIMIT_G ?? (mPOWER_BREAK_LIMIT_G = GetIntArray( 67, 68, 69, 70, 71, 72 )); } }
	public M2Int[] POWER_SUB_G { get { return mPOWER_SUB_G ?? (mPOWER_SUB_G = GetIntArray( 73, 74, 75, 76, 77, 78 )); } }
	public M2Int[] POWER_SUB_LV_G { get { return mPOWER_SUB_LV_G ?? (mPOWER_SUB_LV_G = GetIntArray( 79, 80, 81, 82, 83, 84 )); } }
}
