/*
 * Answer tagged GC_OFFLINEBATTLEREWARD_ANS with an error code and offline battle figures: UseAp,
 * ConsumeSec, gathered food and resources, gained exp and rubit, a RewardItem, PC and NPC ids with
 * before-level and before-exp values, and a MessageId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOfflineBattleRewardAnsPacket : PacketBase
    {
        public GCOfflineBattleRewardAnsPacket() : base((ushort)ePacketType.GC_OFFLINEBATTLEREWARD_ANS) {}
        public ContentsErrorCode ErrorCode;
        public int UseAp;
        public int ConsumeSec;
        public int GatheringFood;
        public int GatheringResources;
        public int GainExp;
        public int GainRubit;
        public RewardItem RewardItem;
        public long PcDbId;
        /// <summary>
        /// The before-level fields are short and the before-exp fields are int, which matches the
        /// types used by the level-up answers.
        /// </summary>
        public short BeforePcLevel;
        public int BeforePcExp;
        public long NpcDbId;
        public short BeforeNpcLevel;
        public int BeforeNpcExp;
        public int MessageId;
        

        
    } // end of 'GCOfflineBattleRewardAnsPacket'
}
