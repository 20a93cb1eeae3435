namespace SytaVia
{//=============================================================================
//<GENERATED>
	/// <summary>
	/// 타입
	/// </summary>
	public enum ShopType
	{
		/// <summary>
		/// PackageShop and everything after it are implicit: PackageShop = 4, CoinPackageShop = 5,
		/// Event7Shop = 6, MAX = 7.
		/// </summary>
		None = 0,
        CashShop = 1,
		CoinShop = 2,
        RandomShop = 3,
        PackageShop,		// 서버만 신경쓸 팩키지 샾
        CoinPackageShop,	// 클라 전용 상점임. 서버는 PackageShop 처럼 분리 안함.
        Event7Shop,      	// 클라 전용 상점임. 서버는 PackageShop 처럼 분리 안함. 첨에 입장시 노출.
        MAX,
        VIP = 8,
        EVENT_PACKAGE = 9,
        Gold = 10,
        VIPSHOP = 11,
        GAME = 12,
        Coin = 13,
        SALE_PACKAGE = 14,
        SALE_COIN_PACKAGE = 15,
	}
//<GENERATED>
}
