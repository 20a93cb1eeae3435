using M2;

/// <summary>
/// One row of the Credit table. Each getter reads a fixed column index that must match Credit_Table.
/// </summary>
public class Credit_Data : M2TableRow<Credit_Table, Credit_Data> {
	public Credit_Data()
	{
	}

	string[] mTEXT;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string STYLE { get { return GetStringValue( 1 ); } }
	public string[] TEXT { get { return mTEXT ?? (mTEXT = GetStringArray( 2, 3 )); } }
}
