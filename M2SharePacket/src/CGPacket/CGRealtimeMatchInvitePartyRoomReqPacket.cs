/*
 * Protobuf message naming a target by long TargetPcId and string TargetName, plus a bool Friend
 * flag and an int StageId; the constructor passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchInvitePartyRoomReqPacket : TraceablePacketBase
    {
        public long TargetPcId;
        public string TargetName;
        public bool Friend;
        public int StageId;

        public CGRealtimeMatchInvitePartyRoomReqPacket()
            : base(2570)
        {
        }
    }
}
