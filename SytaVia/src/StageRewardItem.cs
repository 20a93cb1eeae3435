/*
 * Serialized stage reward entry giving an item category, a reward id and an amount.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageRewardItem
	{
		public ItemCategory ItemCategory;
		public long RewardId;
		public int RewardAmount;
	}
}
