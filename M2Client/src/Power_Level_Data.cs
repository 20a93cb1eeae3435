using M2;

/// <summary>
/// One row of the Power_Level table. Each getter reads a fixed column index that must match Power_Level_Table.
/// </summary>
public class Power_Level_Data : M2TableRow<Power_Level_Table, Power_Level_Data> {
	public Power_Level_Data()
	{
	}

	M2Int[] mLV;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] LV { get { return mLV ?? (mLV = GetIntArray( 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 )); } }
}
