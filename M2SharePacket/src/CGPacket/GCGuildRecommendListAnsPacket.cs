/*
 * Error code plus a GuildInfo list passing 1705 to PacketBase; the list is created up front, so it
 * is empty, not null, when none are sent.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildRecommendListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildInfo> GuildRecommendList = new List<GuildInfo>();

        public GCGuildRecommendListAnsPacket()
            : base(1705)
        {
        }
    }
}
