/*
 * Protobuf message carrying a byte SiteIndex and an int BuildingTableId, constructed over
 * TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartBuildingReqPacket : TraceablePacketBase
    {
        public byte SiteIndex;
        public int BuildingTableId;

        public CGStartBuildingReqPacket() : base(517)
        {
        }
    }
}
