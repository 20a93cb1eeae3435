using M2;

/// <summary>
/// One row of the Abyssal_Ranking_Reward table. Each getter reads a fixed column index that must match Abyssal_Ranking_Reward_Table.
/// </summary>
public class Abyssal_Ranking_Reward_Data : M2TableRow<Abyssal_Ranking_Reward_Table, Abyssal_Ranking_Reward_Data> {
	public Abyssal_Ranking_Reward_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int SET { get { return GetIntValue( 1 ); } }
	public M2Int RANK { get { return GetIntValue( 2 ); } }
	public string REWARD { get { return GetStringValue( 3 ); } }
	public M2Int REWARD_COUNT { get { return GetIntValue( 4 ); } }
}
