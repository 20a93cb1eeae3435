/*
 * Protobuf message carrying a byte Index and an IsInstant flag under the CGEndDispatchReq code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndDispatchReqPacket : TraceablePacketBase
    {
        public byte Index;
        public bool IsInstant;

        public CGEndDispatchReqPacket() : base((int) GC.Code.CGEndDispatchReq)
        {
        }
    }
}
