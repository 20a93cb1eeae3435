using M2;

/// <summary>
/// One row of the Quest_Accumulate table. Each getter reads a fixed column index that must match Quest_Accumulate_Table.
/// </summary>
public class Quest_Accumulate_Data : M2TableRow<Quest_Accumulate_Table, Quest_Accumulate_Data> {
	public Quest_Accumulate_Data()
	{
	}

	M2Int[] mOBJECTIVE_COUNT_;
	string[] mREWARD_;
	M2Int[] mREWARD_VALUE_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string TYPE { get { return GetStringValue( 2 ); } }
	public string SUB_TYPE { get { return GetStringValue( 3 ); } }
	public M2Int[] OBJECTIVE_COUNT_ { get { return mOBJECTIVE_COUNT_ ?? (mOBJECTIVE_COUNT_ = GetIntArray( 4, 5, 6, 7, 8 )); } }
	public string[] REWARD_ { get { return mREWARD_ ?? (mREWARD_ = GetStringArray( 9, 10, 11, 12, 13 )); } }
	public M2Int[] REWARD_VALUE_ { get { return mREWARD_VALUE_ ?? (mREWARD_VALUE_ = GetIntArray( 14, 15, 16, 17, 18 )); } }
}
