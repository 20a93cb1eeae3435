using M2;

/// <summary>
/// One row of the NPC_Exchange table. Each getter reads a fixed column index that must match NPC_Exchange_Table.
/// </summary>
public class NPC_Exchange_Data : M2TableRow<NPC_Exchange_Table, NPC_Exchange_Data> {
	public NPC_Exchange_Data()
	{
	}

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public string EXCHANGEENABLE { get { return GetStringValue( 1 ); } }
	public string EXCHANGE_COST { get { return GetStringValue( 2 ); } }
	public M2Int EXCHANGE_COST_NUM { get { return GetIntValue( 3 ); } }
	public M2Int EXCHANGE_RUBIT_COST { get { return GetIntValue( 4 ); } }
	public string EXCHANGE_REWARD { get { return GetStringValue( 5 ); } }
	public M2Int EXCHANGE_REWARD_COUNT { get { return GetIntValue( 6 ); } }
}
