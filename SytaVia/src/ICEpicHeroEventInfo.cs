/*
 * Epic hero event definition: id, spot id, time window, image URL, an array of reward tiers and a
 * calculated reward item. Each tier pairs a cost count with a reward item id and amount.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EpicHeroRewardItemData
	{
		public int CostCount;
		public String RewardItemId;
		public int RewardAmount;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICEpicHeroEventInfo
	{
		public int Id;
		public int SpotId;
		public DateTime StartTime;
		public DateTime EndTime;
		public String ImgUrl;
		public EpicHeroRewardItemData[] RewardList;
		public EpicHeroRewardItemData CalculateItem;
	}
}
