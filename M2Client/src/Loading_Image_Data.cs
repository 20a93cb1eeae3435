using M2;

/// <summary>
/// One row of the Loading_Image table. Each getter reads a fixed column index that must match Loading_Image_Table.
/// </summary>
public class Loading_Image_Data : M2TableRow<Loading_Image_Table, Loading_Image_Data> {
	public Loading_Image_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string LOADING_IMAGE { get { return GetStringValue( 1 ); } }
	public M2Int MIN_LEVEL { get { return GetIntValue( 2 ); } }
	public M2Int MAX_LEVEL { get { return GetIntValue( 3 ); } }
}
