using M2;

/// <summary>
/// One row of the Land_Income table. Each getter reads a fixed column index that must match Land_Income_Table.
/// </summary>
public class Land_Income_Data : M2TableRow<Land_Income_Table, Land_Income_Data> {
	public Land_Income_Data()
	{
	}

	M2Int[] mLEVEL_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] LEVEL_ { get { return mLEVEL_ ?? (mLEVEL_ = GetIntArray( 2, 3, 4, 5, 6 )); } }
}
