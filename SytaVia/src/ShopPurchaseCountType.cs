namespace SytaVia
{//=============================================================================
//<GENERATED>
	// <summary>
	// 상점 구매 타입
	// </summary>
	public enum ShopPurchaseCountType
	{
		/// <summary>
		/// NONE is 0 and means no purchase limit period.
		/// </summary>
		NONE = 0,
		ACCOUNT = 1,
		MONTHLY = 2,
		WEEKLY = 3,
		DAILY = 4
    }
//<GENERATED>
}
