/*
 * Error code and a NoticeMessage string, passing 1697 to PacketBase, shaped like the 1693 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildUpdateNoticeAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string NoticeMessage;

        public GCGuildUpdateNoticeAnsPacket()
            : base(1697)
        {
        }
    }
}
