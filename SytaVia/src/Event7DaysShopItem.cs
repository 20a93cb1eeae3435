namespace SytaVia
{
	/// <summary>
	/// One item of the 7-day event shop, with the day it belongs to and its reward.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class Event7DaysShopItem
	{
		//Event Operation Table 에서 Day에서 받아온 값
		public int Day;
		//각 아이템 별 Reward 값
		public RewardObject Reward;
		//각 아이템 별 보상 개수
		public int RewardCount;
	}
}
