/*
 * Exposes one Cube row as named properties. Two groups of ten columns are returned as string
 * arrays.
 */
using M2;

/// <summary>
/// One row of the Cube table. Each getter reads a fixed column index that must match Cube_Table.
/// </summary>
public class Cube_Data : M2TableRow<Cube_Table, Cube_Data> {
	public Cube_Data()
	{
	}

	/// <summary>
	/// These fields keep each array once it is built, so later reads of REWARD_ and TYPE_ return
	/// the same array instance.
	/// </summary>
	string[] mREWARD_;
	string[] mTYPE_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int INDEX { get { return GetIntValue( 2 ); } }
	public string UI_CATEGORY { get { return GetStringValue( 3 ); } }
	public string SELECT { get { return GetStringValue( 4 ); } }
	public string REWARD_TYPE { get { return GetStringValue( 5 ); } }
	public M2Int USE_COUNT { get { return GetIntValue( 6 ); } }
	public string INVEN_CHECK_TYPE { get { return GetStringValue( 7 ); } }
	public string SOULSTONE_REWARD { get { return GetStringValue( 8 ); } }
	/// <summary>
	/// Reads columns 9 through 18 in order, so REWARD_[0] comes from column 9 and REWARD_[9] from
	/// column 18. TYPE_ does the same for columns 19 through 28.
	/// </summary>
	public string[] REWARD_ { get { return mREWARD_ ?? (mREWARD_ = GetStringArray( 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 )); } }
	public string[] TYPE_ { get { return mTYPE_ ?? (mTYPE_ = GetStringArray( 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 )); } }
}
