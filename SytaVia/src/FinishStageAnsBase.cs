/*
 * Base answer packet for finishing a stage, carrying gained experience, boosted NPC ids, the
 * finish reason, bonus lists and rewards grouped by reward type; subclasses supply the packet id.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FinishStageAnsBase : PacketBase
	{
		public int GainExp;
		public int GainNpcExp;
		public List<long> BoostNpcIdList;
		public StageFinishReason FinishReason;
		public List<AdditionalBonusData> AdditionalBonusDataList;
		public List<AdditionalBonusData> AdditionalNpcBonusDataList;
		public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectDic;

		public FinishStageAnsBase(int packetId) : base(packetId) { }
	}
}
