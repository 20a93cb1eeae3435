/*
 * A protobuf-net reply built with 7 that holds a result code, a Uuid string, three long rank
 * values and a DeleteUserList that decodes as null when no entries are sent.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class LCSelectPcAnsPacket : PacketBase
	{
		public LCSelectPcAnsPacket() : base(7) { }

		public ContentsErrorCode ErrorCode;
		public string Uuid;
		public long LaytencyLoginRank;
		public long WaitPoolRank;
		public long VipWaitPoolRank;
		public List<DeleteUserInfo> DeleteUserList;

	}

}
