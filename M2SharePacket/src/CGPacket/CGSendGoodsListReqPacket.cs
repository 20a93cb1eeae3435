/*
 * Protobuf message carrying a BuildingCategory value in SearchType, with a fixed number passed to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSendGoodsListReqPacket : TraceablePacketBase
    {
        public BuildingCategory SearchType;

        public CGSendGoodsListReqPacket() : base(4098)
        {
        }
    }
}
