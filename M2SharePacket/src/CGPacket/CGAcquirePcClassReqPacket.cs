/*
 * Protobuf message carrying a single ClassId under the CGAcquirePcClassReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAcquirePcClassReqPacket : TraceablePacketBase
    {
        public int ClassId;
        public CGAcquirePcClassReqPacket() : base((int) GC.Code.CGAcquirePcClassReq)
        {
        }
    }
}
