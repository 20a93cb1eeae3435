/*
 * A protobuf-net reply with a result code and an NpcTableId, tagged by name: ErrorCode is 1 and
 * NpcTableId is 2.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCWriteIllustratedNpcCommentAnsPacket : PacketBase
	{
		public GCWriteIllustratedNpcCommentAnsPacket() : base(2860) { }

		public ContentsErrorCode ErrorCode;
		public int NpcTableId;

	}

}
