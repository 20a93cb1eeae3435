/*
 * A protobuf-net reply tagged in name order: ErrorCode is tag 1, NpcTableId tag 2 and the one-byte
 * StarScore tag 3.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVoteIllustratedNpcAnsPacket : PacketBase
	{
		public GCVoteIllustratedNpcAnsPacket() : base(2854) { }

		public ContentsErrorCode ErrorCode;
		public int NpcTableId;
		public byte StarScore;

	}

}
