/*
 * Protobuf-net answer tagged GC_SellAssetAns whose only payload is the error code for the sale.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSellAssetAnsPacket : PacketBase
    {
        public GCSellAssetAnsPacket() : base((short)PacketType.GC_SellAssetAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
