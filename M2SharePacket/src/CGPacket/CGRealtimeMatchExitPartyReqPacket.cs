/*
 * Protobuf message carrying one long MasterPcId; the constructor hands TraceablePacketBase a fixed
 * number on creation.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchExitPartyReqPacket : TraceablePacketBase
    {
        public long MasterPcId;

        public CGRealtimeMatchExitPartyReqPacket() : base(2584)
        {
        }
    }
}
