/*
 * Declares only an error code field and passes 1931 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarInvitationAcceptAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildWarInvitationAcceptAnsPacket()
            : base(1931)
        {
        }
    }
}
