/*
 * Protobuf message carrying a RealtimeMatchType, a long RequestorPcId and an int StageId; the enum
 * value travels as an integer, and the constructor passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchAcceptPartyRoomReqPacket : TraceablePacketBase
    {
        public RealtimeMatchType RealtimeMatchType;
        public long RequestorPcId;
        public int StageId;

        public
            CGRealtimeMatchAcceptPartyRoomReqPacket() : base(2573)
        {
        }
    }
}
