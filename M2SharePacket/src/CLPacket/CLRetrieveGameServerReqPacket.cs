/*
 * A protobuf-net request built with 2 that carries a MachineId string and an int Key; Key sorts
 * before MachineId, so Key is tag 1.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class CLRetrieveGameServerReqPacket : PacketBase
	{
		public CLRetrieveGameServerReqPacket() : base(2) { }

		public string MachineId;
		public int Key;

	}

}
