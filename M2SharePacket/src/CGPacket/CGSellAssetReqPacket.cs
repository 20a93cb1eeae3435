/*
 * Protobuf message carrying an int ItemTableId and an int SellCount, built on TraceablePacketBase
 * with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSellAssetReqPacket : TraceablePacketBase
    {
        public int ItemTableId;
        public int SellCount;

        public CGSellAssetReqPacket() : base(2087)
        {
        }
    }
}
