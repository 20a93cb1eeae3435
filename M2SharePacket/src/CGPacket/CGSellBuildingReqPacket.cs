/*
 * Protobuf message carrying a byte SiteIndex, limited to 0 through 255, over TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSellBuildingReqPacket : TraceablePacketBase
    {
        public byte SiteIndex;

        public CGSellBuildingReqPacket() : base(532)
        {
        }
    }
}
