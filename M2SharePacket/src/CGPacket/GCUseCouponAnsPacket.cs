/*
 * Protobuf-net answer tagged GC_UseCouponAns whose only field is the error code of the coupon use.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseCouponAnsPacket : PacketBase
    {
        public GCUseCouponAnsPacket() : base((short)PacketType.GC_UseCouponAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
