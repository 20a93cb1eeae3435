using System;
using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// Purchase tracking for one VIP package, reset by ResetCycle.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class VIPPackagePurchase
	{
		public int PackageId;
		public ShopPurchaseCountType ResetCycle;
		public int BuyCount;		//	Stores the purchased count if packageProductList is empty
		public string BuyLimitGroup;
		public DateTime ExpireBuyTime;
	}
}
