/*
 * A protobuf-net reply with a result code, a rank type, a user list, two integers Value1 and
 * Value2, and a BeforeSeason flag; because tags follow name order, BeforeSeason, declared last, is
 * tag 1.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCUserRankListAnsPacket : PacketBase
	{
		public GCUserRankListAnsPacket() : base(3459) { }

		public ContentsErrorCode ErrorCode;
		public UserRankType Type;
		/// <summary>
		/// Not initialized, so a receiver gets null rather than an empty list when no entries were
		/// sent.
		/// </summary>
		public List<RankUser> UserRankList;
		public int Value1;
		public int Value2;
		public bool BeforeSeason;

	}

}
