/*
 * Passes 3858 to PacketBase with an error code, four integer gains and a dictionary of reward
 * items grouped by StageFinishRewardType.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCInstantClearAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int GatheringFood;
        public int GatheringResources;
        public int GainExp;
        public int GainRubit;
        /// <summary>
        /// One list per reward type; a dictionary cannot hold the same type twice.
        /// </summary>
        public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectDic;

        public GCInstantClearAnsPacket()
            : base(3858)
        {
        }
    }
}
