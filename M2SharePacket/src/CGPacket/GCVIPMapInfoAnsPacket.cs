/*
 * A protobuf-net reply made only of dictionaries keyed by int or string, each written as a map.
 * None is initialized, so any map that was sent empty or null arrives as null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVIPMapInfoAnsPacket : PacketBase
	{
		public GCVIPMapInfoAnsPacket() : base(671) { }

		public Dictionary<int, SaleCashItemPurchase> VIPItemMap;
		public Dictionary<string, int> VIPItemPurchaseGroupCountMap;
		public Dictionary<int, PackageCheckData> VIPCheckLevelMap;
		public Dictionary<int, PaymentCountItem> PaymentCountMap;
		public Dictionary<int, DateTime> VIPProvideMap;
		public Dictionary<int, ProvideCount> VIPProvideCountMap;
		public Dictionary<string, PurchaseLitmitGoods> VIPPurchaseLimitGoodsMap;

	}

}
