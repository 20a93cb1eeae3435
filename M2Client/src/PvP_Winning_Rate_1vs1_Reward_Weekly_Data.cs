using M2;

/// <summary>
/// One row of the PvP_Winning_Rate_1vs1_Reward_Weekly table. Each getter reads a fixed column index that must match PvP_Winning_Rate_1vs1_Reward_Weekly_Table.
/// </summary>
public class PvP_Winning_Rate_1vs1_Reward_Weekly_Data : M2TableRow<PvP_Winning_Rate_1vs1_Reward_Weekly_Table, PvP_Winning_Rate_1vs1_Reward_Weekly_Data> {
	public PvP_Winning_Rate_1vs1_Reward_Weekly_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int RANK { get { return GetIntValue( 1 ); } }
	public string REWARD { get { return GetStringValue( 2 ); } }
	public M2Int REWARD_COUNT { get { return GetIntValue( 3 ); } }
}
