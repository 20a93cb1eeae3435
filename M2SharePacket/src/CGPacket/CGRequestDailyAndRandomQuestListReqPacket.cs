/*
 * Protobuf message with no fields of its own, constructed with a fixed number for
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRequestDailyAndRandomQuestListReqPacket : TraceablePacketBase
    {
        public CGRequestDailyAndRandomQuestListReqPacket() : base(3330)
        {
        }
    }
}
