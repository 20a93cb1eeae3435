/*
 * Field-less protobuf message built directly on PacketBase, whose constructor receives a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchRegisterCancelReqPacket : PacketBase
    {
        public CGRealtimeMatchRegisterCancelReqPacket() : base(2564)
        {
        }
    }
}
