/*
 * A protobuf-net reply holding one Name string, which takes tag 1 as the only declared field.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCWorldBossFinishUserNameAnsPacket : PacketBase
	{
		public GCWorldBossFinishUserNameAnsPacket() : base(2348) { }

		public string Name;

	}

}
