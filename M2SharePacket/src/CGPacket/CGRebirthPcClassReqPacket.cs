/*
 * Protobuf message carrying one int ClassId; the constructor passes TraceablePacketBase a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRebirthPcClassReqPacket : TraceablePacketBase
    {
        public int ClassId;

        public CGRebirthPcClassReqPacket() : base(3088)
        {
        }
    }
}
