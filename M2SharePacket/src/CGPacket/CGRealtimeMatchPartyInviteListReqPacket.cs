/*
 * Protobuf message carrying one PartyPvpInviteType value, serialized as an integer, with a fixed
 * number passed to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchPartyInviteListReqPacket : TraceablePacketBase
    {
        public PartyPvpInviteType InviteType;

        public CGRealtimeMatchPartyInviteListReqPacket() : base(2586)
        {
        }
    }
}
