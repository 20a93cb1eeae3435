/*
 * Protobuf message pairing an int NpcTableId with a long PcId; the constructor passes a fixed
 * number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRecomandIllustratedNpcCommentReqPacket : TraceablePacketBase
    {
        public int NpcTableId;
        public long PcId;

        public CGRecomandIllustratedNpcCommentReqPacket() : base(2863)
        {
        }
    }
}
