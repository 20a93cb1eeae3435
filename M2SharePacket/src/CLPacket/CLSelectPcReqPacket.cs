/*
 * A protobuf-net request built with 6 that names a PcId along with vendor, market, access token
 * and VipLevel values. Its SDKMap starts as an empty dictionary, so it is never null.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class CLSelectPcReqPacket : PacketBase
	{
		public CLSelectPcReqPacket() : base(6) { }

		public long PcId;
		public string VendorType;
		public string ServiceMarketType;
		public string MachineIdOrAccessToken;
		public short VipLevel;
		public Dictionary<SDKType, string> SDKMap = new Dictionary<SDKType, string>();

	}

}
