/*
 * Exposes one VIP_SET row, keyed by LEVEL in column 0, with twelve entries held in four parallel
 * arrays that are built on first read and cached. Each entry uses four adjacent columns, read in
 * the order POWER_, VALUE_TYPE_, POWER_VALUE_, POWER_STRING_.
 */
using M2;
public class VIP_SET_Data : M2TableRow<VIP_SET_Table, VIP_SET_Data>
{
	public VIP_SET_Data() {}
	public M2Int LEVEL { get { return GetIntValue(0); } }
	public M2Int REQUIRE_EXP { get { return GetIntValue(1); } }
	public string MARK { get { return GetStringValue(42); } }
	public string BANNER { get { return GetStringValue(43); } }
	public string VIP_PACKAGE { get { return GetStringValue(44); } }
	public string MARK_ICON { get { return GetStringValue(45); } }

	private string[] mPOWER_;
	private string[] mVALUE_TYPE_;
	private M2Int[] mPOWER_VALUE_;
	private string[] mPOWER_STRING_;
	/// <summary>
	/// Indexes 0 to 9 start at columns 2, 6 and so on up to 38, but index 10 jumps to 46 because
	/// columns 42 to 45 hold MARK, BANNER, VIP_PACKAGE and MARK_ICON; for example, POWER_[10] is
	/// column 46 and POWER_STRING_[11] is column 53.
	/// </summary>
	public string[] POWER_ { get { return mPOWER_ ?? (mPOWER_ = GetStringArray(new int[] { 2, 6, 10, 14, 18, 22, 26, 30, 34, 38, 46, 50 })); } }
	public string[] VALUE_TYPE_ { get { return mVALUE_TYPE_ ?? (mVALUE_TYPE_ = GetStringArray(new int[] { 3, 7, 11, 15, 19, 23, 27, 31, 35, 39, 47, 51 })); } }
	public M2Int[] POWER_VALUE_ { get { return mPOWER_VALUE_ ?? (mPOWER_VALUE_ = GetIntArray(new int[] { 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 48, 52 })); } }
	public string[] POWER_STRING_ { get { return mPOWER_STRING_ ?? (mPOWER_STRING_ = GetStringArray(new int[] { 5, 9, 13, 17, 21, 25, 29, 33, 37, 41, 49, 53 })); } }
}
