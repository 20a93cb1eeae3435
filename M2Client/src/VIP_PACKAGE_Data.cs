/*
 * Exposes one VIP_PACKAGE row, with columns 0–7 and 17–21 as single properties and the nine
 * columns 8–16 as three parallel arrays of three entries each. Each array index reads adjacent
 * columns across the three arrays, so index 0 reads columns 8, 9 and 10 and index 2 reads 14, 15
 * and 16.
 */
using M2;
public class VIP_PACKAGE_Data : M2TableRow<VIP_PACKAGE_Table, VIP_PACKAGE_Data>
{
	public VIP_PACKAGE_Data() {}
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
	public string STRING_DESC { get { return GetStringValue(3); } }
	public M2Int LEVEL { get { return GetIntValue(4); } }
	public M2Int PACKAGE_VALUE { get { return GetIntValue(5); } }
	public M2Int BUY_COST { get { return GetIntValue(6); } }
	public string MAIL_STRING { get { return GetStringValue(7); } }
	public M2Int BUY_LIMIT { get { return GetIntValue(17); } }
	public string RESET_CYCLE { get { return GetStringValue(18); } }
	public string BUY_LIMIT_GROUP { get { return GetStringValue(19); } }
	public string PACKAGE_ICON { get { return GetStringValue(20); } }
	public string COST_ITEM { get { return GetStringValue(21); } }

	private string[] mREWARD_TYPE_;
	private string[] mREWARD_;
	private M2Int[] mVALUE_;
	/// <summary>
	/// Each array is built on its first read and cached in its field, and all three share index
	/// positions: REWARD_TYPE_[1], REWARD_[1] and VALUE_[1] come from the adjacent columns 11, 12
	/// and 13.
	/// </summary>
	public string[] REWARD_TYPE_ { get { return mREWARD_TYPE_ ?? (mREWARD_TYPE_ = GetStringArray(new int[] { 8, 11, 14 })); } }
	public string[] REWARD_ { get { return mREWARD_ ?? (mREWARD_ = GetStringArray(new int[] { 9, 12, 15 })); } }
	public M2Int[] VALUE_ { get { return mVALUE_ ?? (mVALUE_ = GetIntArray(new int[] { 10, 13, 16 })); } }
}
