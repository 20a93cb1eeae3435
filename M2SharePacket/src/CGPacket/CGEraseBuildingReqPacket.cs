/*
 * Protobuf message carrying one byte SiteIndex under the CGEraseBuildingReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEraseBuildingReqPacket : TraceablePacketBase
    {
        public byte SiteIndex;

        public CGEraseBuildingReqPacket() : base((int) GC.Code.CGEraseBuildingReq)
        {
        }
    }
}
