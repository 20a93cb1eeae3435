/*
 * A protobuf-net notification with two uninitialized maps: VIPPackageMap keyed by int, and
 * VIPPackageBuyLimitGroupCountMap from string keys to int values.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVIPPackageMapNotifyPacket : PacketBase
	{
		public GCVIPPackageMapNotifyPacket() : base(4487) { }

		public Dictionary<int, VIPPackagePurchase> VIPPackageMap;
		public Dictionary<string, int> VIPPackageBuyLimitGroupCountMap;

	}

}
