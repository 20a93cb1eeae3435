/*
 * Field-less protobuf message built on PacketBase, which receives a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartLatencyReqPacket : PacketBase
    {
        public CGStartLatencyReqPacket() : base(2351)
        {
        }
    }
}
