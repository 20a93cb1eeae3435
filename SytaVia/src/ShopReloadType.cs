/*
 * Byte flags in which PackageShop 0x03 equals CashShop | CoinShop and All is 0x06. CASH, COIN and
 * PACKAGE take 8, 16 and 32.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
	[System.Flags]
	public enum ShopReloadType:byte
	{
		None					= 0
		,CashShop				= 0x01
		,CoinShop				= 0x02
		,PackageShop			= 0x03
		,CoinPackage			= 0x04

		,All					= CoinShop | CoinPackage,
		CASH = 8,
		COIN = 16,
		PACKAGE = 32,
	}
//</GENERATED>
}
