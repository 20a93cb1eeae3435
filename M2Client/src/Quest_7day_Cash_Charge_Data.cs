/*
 * Reads one row of the 7-day cash charge table: scalar getters read their column on each access,
 * while each of the three arrays is built once from seven consecutive columns and kept in a
 * private field.
 */
using M2;

/// <summary>
/// One row of the Quest_7day_Cash_Charge table. Each getter reads a fixed column index that must match Quest_7day_Cash_Charge_Table.
/// </summary>
public class Quest_7day_Cash_Charge_Data : M2TableRow<Quest_7day_Cash_Charge_Table, Quest_7day_Cash_Charge_Data> {
	public Quest_7day_Cash_Charge_Data()
	{
	}

	M2Int[] mEVENT_OBJECTIVE_VALUE_;
	string[] mEVENT_REWARD_;
	M2Int[] mEVENT_REWARD_VALUE_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int EVENT_STRAIGHT_CLEAR_COUNT { get { return GetIntValue( 1 ); } }
	public string EVENT_STRAIGHT_CLEAR_REWARD { get { return GetStringValue( 2 ); } }
	public M2Int EVENT_STRAIGHT_CLEAR_REWARD_VALUE { get { return GetIntValue( 3 ); } }
	public string STR_MAIL_STRAIGHT_CLEAR_REWARD { get { return GetStringValue( 4 ); } }
	public string STR_MAIL_EVENT_REWARD { get { return GetStringValue( 5 ); } }
	/// <summary>
	/// Position i of the three arrays reads columns 6+i, 13+i and 20+i, so index 0 takes 6, 13 and
	/// 20 and index 6 takes 12, 19 and 26; the cached array is returned again later, so writes into
	/// it reach every later caller.
	/// </summary>
	public M2Int[] EVENT_OBJECTIVE_VALUE_ { get { return mEVENT_OBJECTIVE_VALUE_ ?? (mEVENT_OBJECTIVE_VALUE_ = GetIntArray( 6, 7, 8, 9, 10, 11, 12 )); } }
	public string[] EVENT_REWARD_ { get { return mEVENT_REWARD_ ?? (mEVENT_REWARD_ = GetStringArray( 13, 14, 15, 16, 17, 18, 19 )); } }
	public M2Int[] EVENT_REWARD_VALUE_ { get { return mEVENT_REWARD_VALUE_ ?? (mEVENT_REWARD_VALUE_ = GetIntArray( 20, 21, 22, 23, 24, 25, 26 )); } }
}
