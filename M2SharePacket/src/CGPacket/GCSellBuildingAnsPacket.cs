/*
 * Protobuf-net answer tagged GC_SellBuildingAns that returns the error code and a byte site index,
 * which limits sites to 0 through 255.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSellBuildingAnsPacket : PacketBase
    {
        public GCSellBuildingAnsPacket() : base((short)PacketType.GC_SellBuildingAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public byte SiteIndex;
    }
}
