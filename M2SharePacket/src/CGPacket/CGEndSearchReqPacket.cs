/*
 * Protobuf message carrying a BuildingCategory SearchType and an IsInstant flag under the
 * CGEndSearchReq code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndSearchReqPacket : TraceablePacketBase
    {
        public BuildingCategory SearchType;
        public bool IsInstant;

        public CGEndSearchReqPacket() : base((int) GC.Code.CGEndSearchReq)
        {
        }
    }
}
