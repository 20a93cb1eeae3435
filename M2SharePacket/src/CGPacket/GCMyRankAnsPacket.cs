/*
 * Answer tagged GC_MY_RANK_ANS that returns a RankUser for a UserRankType, plus two int values
 * whose meaning is not fixed here.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMyRankAnsPacket : PacketBase
    {
        public GCMyRankAnsPacket() : base((ushort)ePacketType.GC_MY_RANK_ANS) {}
        public UserRankType Type;
        public RankUser MyRank;
        public int Value1;
        public int Value2;
        

        
    } // end of 'GCMyRankAnsPacket'
}
