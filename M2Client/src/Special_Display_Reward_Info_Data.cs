using M2;

/// <summary>
/// One row of the Special_Display_Reward_Info table. Each getter reads a fixed column index that must match Special_Display_Reward_Info_Table.
/// </summary>
public class Special_Display_Reward_Info_Data : M2TableRow<Special_Display_Reward_Info_Table, Special_Display_Reward_Info_Data> {
	public Special_Display_Reward_Info_Data()
	{
	}

	string[] mREWARD_;
	M2Int[] mREWARD_VALUE_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string STAGE_NAME { get { return GetStringValue( 1 ); } }
	public string[] REWARD_ { get { return mREWARD_ ?? (mREWARD_ = GetStringArray( 2, 3, 4, 5 )); } }
	public M2Int[] REWARD_VALUE_ { get { return mREWARD_VALUE_ ?? (mREWARD_VALUE_ = GetIntArray( 6, 7, 8, 9 )); } }
}
