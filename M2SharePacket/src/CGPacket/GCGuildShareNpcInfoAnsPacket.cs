/*
 * Passes 1539 to PacketBase with a long id and a GuildShareNpcReuseTimeData list, and declares no
 * error code field.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildShareNpcInfoAnsPacket : PacketBase
    {
        public long MyShareNpcDbId;
        public List<GuildShareNpcReuseTimeData> ReuseTimeList;

        public GCGuildShareNpcInfoAnsPacket()
            : base(1539)
        {
        }
    }
}
