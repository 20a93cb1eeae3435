/*
 * Error code and a GuildInfo list, passing 1673 to PacketBase; the list has no initializer, so it
 * may be null on either side.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWantJoinAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildInfo> JoinReqGuildList;

        public GCGuildWantJoinAnsPacket()
            : base(1673)
        {
        }
    }
}
