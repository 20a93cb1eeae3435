/*
 * Protobuf-net answer tagged GC_SellNpcAns that returns the error code and the sale price as a
 * 32-bit int.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSellNpcAnsPacket : PacketBase
    {
        public GCSellNpcAnsPacket() : base((short)PacketType.GC_SellNpcAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int SellPrice;
    }
}
