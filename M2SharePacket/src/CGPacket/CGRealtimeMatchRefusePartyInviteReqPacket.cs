/*
 * Protobuf message carrying a long RequestorPcId and a RefusePartyPvpInviteType value; it derives
 * from PacketBase and passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchRefusePartyInviteReqPacket : PacketBase
    {
        public long RequestorPcId;
        public RefusePartyPvpInviteType RefuseType;

        public
            CGRealtimeMatchRefusePartyInviteReqPacket() : base(2576)
        {
        }
    }
}
