/*
 * Answer tagged GC_MY_GUILD_RANK_ANS that returns one BaseGuildRankData for the given
 * GuildRankType, with no error code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMyGuildRankAnsPacket : PacketBase
    {
        public GCMyGuildRankAnsPacket() : base((ushort)ePacketType.GC_MY_GUILD_RANK_ANS) {}
        public GuildRankType Type;
        public BaseGuildRankData MyGuildRankData;
        

        
    } // end of 'GCMyGuildRankAnsPacket'
}
