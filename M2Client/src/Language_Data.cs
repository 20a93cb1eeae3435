using M2;

/// <summary>
/// One row of the Language table. Each getter reads a fixed column index that must match Language_Table.
/// </summary>
public class Language_Data : M2TableRow<Language_Table, Language_Data> {
	public Language_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string ENABLE { get { return GetStringValue( 2 ); } }
	public string IMAGE { get { return GetStringValue( 3 ); } }
	public M2Int ALIGN { get { return GetIntValue( 4 ); } }
}
