/*
 * A protobuf-net reply built with 3 that holds a result code and a game server's domain, IP string
 * and int port.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class LCRetrieveGameServerAnsPacket : PacketBase
	{
		public LCRetrieveGameServerAnsPacket() : base(3) { }

		public ContentsErrorCode ErrorCode;
		public string GameServerDomain;
		public string GameServerIp;
		public int GameServerPort;

	}

}
