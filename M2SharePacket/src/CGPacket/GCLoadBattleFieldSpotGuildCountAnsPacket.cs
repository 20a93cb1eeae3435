/*
 * Answer tagged GC_LOAD_BATTLEFIELDSPOT_GUILDCOUNT_ANS that carries per-spot guild counts as a
 * plain int list, plus ranked guild info.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadBattleFieldSpotGuildCountAnsPacket : PacketBase
    {
        public GCLoadBattleFieldSpotGuildCountAnsPacket() : base((ushort)ePacketType.GC_LOAD_BATTLEFIELDSPOT_GUILDCOUNT_ANS) {}
        /// <summary>
        /// The counts are positional and the list carries no spot ids, so sender and receiver must
        /// agree on the order of the spots.
        /// </summary>
        public List<int> SpotGuildCount;
        public List<BattleFieldRankGuildInfo> RankGuildInfoList;
        

        
    } // end of 'GCLoadBattleFieldSpotGuildCountAnsPacket'
}
