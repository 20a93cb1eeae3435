/*
 * Spot reward record that keeps received rewards as bits of one byte.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpotRewardInfo
	{
		public int SpotId;
		public byte RewardMask;

		public bool IsRecvRewardByMaskType(byte rewardMaskType)
		{
			// Any shared bit counts as received: mask 5 checked with 4 gives true, checked with 2
			// gives false.
			return (RewardMask & rewardMaskType) > 0;
		}
	}
}
