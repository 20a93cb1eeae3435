/*
 * A protobuf-net reply type that declares no fields, so it carries nothing beyond what PacketBase
 * holds, and it is built with 2953.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCWebVoteOperationEventAnsPacket : PacketBase
	{
		public GCWebVoteOperationEventAnsPacket() : base(2953) { }

	}

}
