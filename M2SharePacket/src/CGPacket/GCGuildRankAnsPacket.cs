/*
 * Passes 3469 to PacketBase with a GuildRankType, a BeforeSeason flag and a BaseGuildRankData
 * list; it declares no error code field.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildRankAnsPacket : PacketBase
    {
        public GuildRankType Type;
        public bool BeforeSeason;
        /// <summary>
        /// Created up front, so it is empty rather than null when nothing arrives.
        /// </summary>
        public List<BaseGuildRankData> GuildRankList = new List<BaseGuildRankData>();

        public GCGuildRankAnsPacket()
            : base(3469)
        {
        }
    }
}
