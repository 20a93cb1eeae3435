using M2;

/// <summary>
/// One row of the Achievement table. Each getter reads a fixed column index that must match Achievement_Table.
/// </summary>
public class Achievement_Data : M2TableRow<Achievement_Table, Achievement_Data> {
	public Achievement_Data()
	{
	}

	string[] mSTEP_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string COMPLETE_STRING { get { return GetStringValue( 2 ); } }
	public string[] STEP_ { get { return mSTEP_ ?? (mSTEP_ = GetStringArray( 3, 4, 5, 6, 7 )); } }
}
