/*
 * Protobuf message carrying a byte Index, limited to 0 through 255, under the CGCancelDispatchReq
 * code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCancelDispatchReqPacket : TraceablePacketBase
    {
        public byte Index;

        public CGCancelDispatchReqPacket() : base((int) GC.Code.CGCancelDispatchReq)
        {
        }
    }
}
