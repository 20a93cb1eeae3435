/*
 * Traceable request with an NpcTableId and a byte StarScore, so scores fit in 0–255; the base gets
 * 2853.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGVoteIllustratedNpcReqPacket : TraceablePacketBase
    {
        public int NpcTableId;
        public byte StarScore;
        public CGVoteIllustratedNpcReqPacket() : base(2853) { }
    }
}
