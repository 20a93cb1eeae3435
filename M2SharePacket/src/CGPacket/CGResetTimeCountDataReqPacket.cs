/*
 * Protobuf message carrying one ResetTimeCountType value, sent as an integer, with a fixed number
 * for TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGResetTimeCountDataReqPacket : TraceablePacketBase
    {
        public ResetTimeCountType Type;

        public CGResetTimeCountDataReqPacket() : base(3208)
        {
        }
    }
}
