/*
 * Protobuf-net answer tagged GC_UpdateProfileImageUrlAns whose only payload is the error code; the
 * URL itself is not sent back.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateProfileImageUrlAnsPacket : PacketBase
    {
        public GCUpdateProfileImageUrlAnsPacket() : base((short)PacketType.GC_UpdateProfileImageUrlAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
