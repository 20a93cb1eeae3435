/*
 * Declares only an error code and passes 1933 to PacketBase, like the 1931 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarInvitationRefuseAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildWarInvitationRefuseAnsPacket()
            : base(1933)
        {
        }
    }
}
