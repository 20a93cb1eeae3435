/*
 * Traceable request carrying an NpcTableId and the commnet string; the constructor passes 2859 to
 * the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGWriteIllustratedNpcCommentReqPacket : TraceablePacketBase
    {
        public int NpcTableId;
        public string commnet;
        public CGWriteIllustratedNpcCommentReqPacket() : base(2859) { }
    }
}
