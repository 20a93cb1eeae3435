using M2;

/// <summary>
/// One row of the Land_Event_Type table. Each getter reads a fixed column index that must match Land_Event_Type_Table.
/// </summary>
public class Land_Event_Type_Data : M2TableRow<Land_Event_Type_Table, Land_Event_Type_Data> {
	public Land_Event_Type_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string TYPE { get { return GetStringValue( 1 ); } }
	public M2Int CLEAR_COUNT { get { return GetIntValue( 2 ); } }
	public M2Int EVENT_TIME { get { return GetIntValue( 3 ); } }
}
