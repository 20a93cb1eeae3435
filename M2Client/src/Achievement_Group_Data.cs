using M2;

/// <summary>
/// One row of the Achievement_Group table. Each getter reads a fixed column index that must match Achievement_Group_Table.
/// </summary>
public class Achievement_Group_Data : M2TableRow<Achievement_Group_Table, Achievement_Group_Data> {
	public Achievement_Group_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int INDEX { get { return GetIntValue( 2 ); } }
	public string ACHIEVE_GROUP { get { return GetStringValue( 3 ); } }
	public string STRING { get { return GetStringValue( 4 ); } }
	public string TYPE { get { return GetStringValue( 5 ); } }
	public string MINI_QUEST { get { return GetStringValue( 6 ); } }
}
