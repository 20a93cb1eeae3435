/*
 * A protobuf-net notification holding a one-byte AbuseType and a text AbuseInfo; AbuseInfo sorts
 * first by name, so it takes tag 1.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVerifyBattleAbuseLogNotifyPacket : PacketBase
	{
		public GCVerifyBattleAbuseLogNotifyPacket() : base(4356) { }

		public byte AbuseType;
		public string AbuseInfo;

	}

}
