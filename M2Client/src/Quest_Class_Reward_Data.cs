using M2;

/// <summary>
/// One row of the Quest_Class_Reward table. Each getter reads a fixed column index that must match Quest_Class_Reward_Table.
/// </summary>
public class Quest_Class_Reward_Data : M2TableRow<Quest_Class_Reward_Table, Quest_Class_Reward_Data> {
	public Quest_Class_Reward_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string WARRIOR { get { return GetStringValue( 2 ); } }
	public string THIEF { get { return GetStringValue( 3 ); } }
	public string PRIEST { get { return GetStringValue( 4 ); } }
	public string EXPLORER { get { return GetStringValue( 5 ); } }
	public string KNIGHT { get { return GetStringValue( 6 ); } }
	public string SNIPER { get { return GetStringValue( 7 ); } }
	public string ASSASSIN { get { return GetStringValue( 8 ); } }
	public string SAGE { get { return GetStringValue( 9 ); } }
	public string EXCAVATOR { get { return GetStringValue( 10 ); } }
	public string TRACKER { get { return GetStringValue( 11 ); } }
}
