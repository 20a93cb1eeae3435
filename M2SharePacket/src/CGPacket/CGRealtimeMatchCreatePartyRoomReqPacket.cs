/*
 * Protobuf message carrying a RealtimeMatchType and an int StageId, built on TraceablePacketBase
 * with a fixed number from the constructor.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchCreatePartyRoomReqPacket : TraceablePacketBase
    {
        public RealtimeMatchType RealtimeMatchType;
        public int StageId;

        public CGRealtimeMatchCreatePartyRoomReqPacket() : base(2568)
        {
        }
    }
}
