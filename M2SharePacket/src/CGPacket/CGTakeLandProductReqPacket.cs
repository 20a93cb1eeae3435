/*
 * Protobuf message carrying an int Index and a bool Instant flag, built on TraceablePacketBase
 * with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTakeLandProductReqPacket : TraceablePacketBase
    {
        public int Index;
        public bool Instant;

        public CGTakeLandProductReqPacket() : base(2182)
        {
        }
    }
}
