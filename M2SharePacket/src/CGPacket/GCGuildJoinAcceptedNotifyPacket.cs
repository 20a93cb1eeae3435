/*
 * Passes 1698 to PacketBase with a long guild id, a name, a short level and a list of integer land
 * indexes.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinAcceptedNotifyPacket : PacketBase
    {
        public long GuildId;
        public string GuildName;
        public short GuildLevel;
        /// <summary>
        /// Null until assigned; an empty list that is sent is read back as null.
        /// </summary>
        public List<int> HelpReqPossibleLandIndexList;

        public GCGuildJoinAcceptedNotifyPacket()
            : base(1698)
        {
        }
    }
}
