/*
 * Declares only an error code field and passes 1799 to PacketBase; that single field is serialized
 * implicitly.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildDonateRefillAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildDonateRefillAnsPacket()
            : base(1799)
        {
        }
    }
}
