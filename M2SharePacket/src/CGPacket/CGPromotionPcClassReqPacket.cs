/*
 * Protobuf message carrying one int ClassId, built on TraceablePacketBase with a fixed constructor
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPromotionPcClassReqPacket : TraceablePacketBase
    {
        public int ClassId;

        public CGPromotionPcClassReqPacket() : base(3075)
        {
        }
    }
}
