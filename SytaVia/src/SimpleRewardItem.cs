/*
 * Serialized reward entry that pairs a reward type with an id and an amount.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SimpleRewardItem
	{
		public RewardType RewardType;
		public long RewardId;
		public int RewardAmount;
	}
}
