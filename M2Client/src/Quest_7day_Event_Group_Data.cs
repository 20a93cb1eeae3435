using M2;

/// <summary>
/// One row of the Quest_7day_Event_Group table. Each getter reads a fixed column index that must match Quest_7day_Event_Group_Table.
/// </summary>
public class Quest_7day_Event_Group_Data : M2TableRow<Quest_7day_Event_Group_Table, Quest_7day_Event_Group_Data> {
	public Quest_7day_Event_Group_Data()
	{
	}

	string[] mEVENT;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int DAY { get { return GetIntValue( 1 ); } }
	public string STRING { get { return GetStringValue( 2 ); } }
	public M2Int SHOW_SALE_EVENT_COST { get { return GetIntValue( 3 ); } }
	public string[] EVENT { get { return mEVENT ?? (mEVENT = GetStringArray( 4, 5, 6 )); } }
}
