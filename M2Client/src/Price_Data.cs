using M2;

/// <summary>
/// One row of the Price table. Each getter reads a fixed column index that must match Price_Table.
/// </summary>
public class Price_Data : M2TableRow<Price_Table, Price_Data> {
	public Price_Data()
	{
	}

	M2Int[] mSELL_PRICE_G;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public M2Int[] SELL_PRICE_G { get { return mSELL_PRICE_G ?? (mSELL_PRICE_G = GetIntArray( 2, 3, 4, 5, 6, 7 )); } }
}
