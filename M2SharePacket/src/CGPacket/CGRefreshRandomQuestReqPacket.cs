/*
 * Protobuf message carrying a single bool Free, constructed with a fixed number for
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRefreshRandomQuestReqPacket : TraceablePacketBase
    {
        public bool Free;

        public CGRefreshRandomQuestReqPacket() : base(3346)
        {
        }
    }
}
