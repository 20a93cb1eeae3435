/*
 * Protobuf message carrying one long NpcId; the constructor gives TraceablePacketBase a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPromotionNpcReqPacket : TraceablePacketBase
    {
        public long NpcId;

        public CGPromotionNpcReqPacket() : base(2819)
        {
        }
    }
}
