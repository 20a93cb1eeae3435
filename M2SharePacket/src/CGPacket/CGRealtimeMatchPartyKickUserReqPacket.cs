/*
 * Protobuf message carrying a single long KickPcId, constructed over TraceablePacketBase with a
 * fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchPartyKickUserReqPacket : TraceablePacketBase
    {
        public long KickPcId;

        public CGRealtimeMatchPartyKickUserReqPacket() : base(2581)
        {
        }
    }
}
