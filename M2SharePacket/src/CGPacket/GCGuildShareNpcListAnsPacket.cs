/*
 * Error code and a GuildShareNpcData list, passing 1541 to PacketBase; the list is null unless
 * assigned, or unless it was filled when received.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildShareNpcListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildShareNpcData> GuildShareNpcList;

        public GCGuildShareNpcListAnsPacket()
            : base(1541)
        {
        }
    }
}
