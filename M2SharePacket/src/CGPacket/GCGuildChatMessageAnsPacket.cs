/*
 * Error code plus a PrevChatPacketMessage list, passing 3087 to PacketBase; the list has no
 * initializer and may arrive null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildChatMessageAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<PrevChatPacketMessage> GuildMessage;

        public GCGuildChatMessageAnsPacket()
            : base(3087)
        {
        }
    }
}
