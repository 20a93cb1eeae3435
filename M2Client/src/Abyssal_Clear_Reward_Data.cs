using M2;

/// <summary>
/// One row of the Abyssal_Clear_Reward table. Each getter reads a fixed column index that must match Abyssal_Clear_Reward_Table.
/// </summary>
public class Abyssal_Clear_Reward_Data : M2TableRow<Abyssal_Clear_Reward_Table, Abyssal_Clear_Reward_Data> {
	public Abyssal_Clear_Reward_Data()
	{
	}

	string[] mREWARD;
	M2Int[] mREWARD_COUNT;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int STAGE { get { return GetIntValue( 1 ); } }
	public string FIRST_CLEAR_REWARD { get { return GetStringValue( 2 ); } }
	public M2Int FIRST_CLEAR_REWARD_COUNT { get { return GetIntValue( 3 ); } }
	public string[] REWARD { get { return mREWARD ?? (mREWARD = GetStringArray( 4, 5, 6, 7 )); } }
	public M2Int[] REWARD_COUNT { get { return mREWARD_COUNT ?? (mREWARD_COUNT = GetIntArray( 8, 9, 10, 11 )); } }
}
