/*
 * A protobuf-net request built with the number 4; the similarly named
 * LCGetRepresentPcServerGroupAnsPacket uses 5, and the other request/answer pairs here follow the
 * same n, n+1 pattern.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class CLGetRepresentPcServerGroupReqPacket : PacketBase
	{
		public CLGetRepresentPcServerGroupReqPacket() : base(4) { }

		public string VendorType;
		public string ServiceMarketType;
		public string MachineIdOrAccessToken;
		/// <summary>
		/// Initialized at construction, so SDKMap is never null, even when no SDK entries arrive.
		/// </summary>
		public Dictionary<SDKType, string> SDKMap = new Dictionary<SDKType, string>();

	}

}
