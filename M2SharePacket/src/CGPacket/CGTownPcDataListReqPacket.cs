/*
 * Field-less protobuf message deriving straight from PacketBase, which receives a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTownPcDataListReqPacket : PacketBase
    {
        public CGTownPcDataListReqPacket() : base(1179)
        {
        }
    }
}
