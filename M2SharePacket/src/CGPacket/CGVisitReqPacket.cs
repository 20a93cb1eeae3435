/*
 * Traceable request naming one target by its long TargetPcId; the base receives 1162.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGVisitReqPacket : TraceablePacketBase
    {
        public long TargetPcId;
        public CGVisitReqPacket() : base(1162) { }
    }
}
