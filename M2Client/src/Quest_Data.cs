/*
 * Reads one Quest row: columns 0 to 14 are single values read on every access, and columns 15 to
 * 26 form three four-slot arrays that are built on first access and then cached.
 */
using M2;

/// <summary>
/// One row of the Quest table. Each getter reads a fixed column index that must match Quest_Table.
/// </summary>
public class Quest_Data : M2TableRow<Quest_Table, Quest_Data> {
	public Quest_Data()
	{
	}

	string[] mREWARD_TYPE_;
	string[] mREWARD_;
	M2Int[] mREWARD_VALUE_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string TYPE { get { return GetStringValue( 2 ); } }
	public string SUB_TYPE { get { return GetStringValue( 3 ); } }
	public M2Int INDEX { get { return GetIntValue( 4 ); } }
	public string STRING { get { return GetStringValue( 5 ); } }
	public string STRING_TARGET { get { return GetStringValue( 6 ); } }
	public string STRING_DESC { get { return GetStringValue( 7 ); } }
	public string OBJECTIVE_TYPE { get { return GetStringValue( 8 ); } }
	public string OBJECTIVE_VALUE_TYPE { get { return GetStringValue( 9 ); } }
	public string OBJECTIVE_STRING_VALUE { get { return GetStringValue( 10 ); } }
	public M2Int OBJECTIVE_COUNT { get { return GetIntValue( 11 ); } }
	public string MINI_QUEST_VISIBLE { get { return GetStringValue( 12 ); } }
	public string SHORTCUT { get { return GetStringValue( 13 ); } }
	public M2Int TOWN_EXP { get { return GetIntValue( 14 ); } }
	/// <summary>
	/// Slot i of REWARD_TYPE_, REWARD_ and REWARD_VALUE_ reads columns 15+i, 19+i and 23+i, so slot
	/// 2 takes columns 17, 21 and 25; the cached array is shared, so changing an element changes it
	/// for all later reads of this row.
	/// </summary>
	public string[] REWARD_TYPE_ { get { return mREWARD_TYPE_ ?? (mREWARD_TYPE_ = GetStringArray( 15, 16, 17, 18 )); } }
	public string[] REWARD_ { get { return mREWARD_ ?? (mREWARD_ = GetStringArray( 19, 20, 21, 22 )); } }
	public M2Int[] REWARD_VALUE_ { get { return mREWARD_VALUE_ ?? (mREWARD_VALUE_ = GetIntArray( 23, 24, 25, 26 )); } }
}
