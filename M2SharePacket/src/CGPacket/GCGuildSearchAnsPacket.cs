/*
 * Passes 1669 to PacketBase with an error code, a GuildInfo list that is null when unset, and a
 * LastPage flag.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildSearchAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildInfo> GuildList;
        /// <summary>
        /// False by default, so it reads true only when a sender sets it.
        /// </summary>
        public bool LastPage;

        public GCGuildSearchAnsPacket()
            : base(1669)
        {
        }
    }
}
