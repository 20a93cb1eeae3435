using M2;

/// <summary>
/// One row of the Quest_7day_Event table. Each getter reads a fixed column index that must match Quest_7day_Event_Table.
/// </summary>
public class Quest_7day_Event_Data : M2TableRow<Quest_7day_Event_Table, Quest_7day_Event_Data> {
	public Quest_7day_Event_Data()
	{
	}

	string[] mEVENT_QUEST;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int DAY { get { return GetIntValue( 2 ); } }
	public string STR_EVENT { get { return GetStringValue( 3 ); } }
	public string STR_EVENT_DESC { get { return GetStringValue( 4 ); } }
	public string[] EVENT_QUEST { get { return mEVENT_QUEST ?? (mEVENT_QUEST = GetStringArray( 5, 6, 7, 8, 9 )); } }
}
