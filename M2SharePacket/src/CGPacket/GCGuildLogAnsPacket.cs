/*
 * Error code and a GuildEventLog list, passing 1707 to PacketBase; the list stays null unless
 * assigned, or unless it was non-empty when received.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildLogAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildEventLog> GuildLog;

        public GCGuildLogAnsPacket()
            : base(1707)
        {
        }
    }
}
