/*
 * Protobuf message carrying a byte SiteIndex, a BuildingTableId, an IsInstant flag and LeftSec
 * under CGEndBuildingReq.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndBuildingReqPacket : TraceablePacketBase
    {
        public byte SiteIndex;
        public int BuildingTableId;
        /// <summary>
        /// Implicit tags follow alphabetical order: BuildingTableId is 1, IsInstant 2, LeftSec 3,
        /// SiteIndex 4.
        /// </summary>
        public bool IsInstant;

        /// <summary>
        /// Instant 건설시 남은 시간(초)
        /// </summary>
        public int LeftSec;

        public CGEndBuildingReqPacket() : base((int) GC.Code.CGEndBuildingReq)
        {
        }
    }
}
