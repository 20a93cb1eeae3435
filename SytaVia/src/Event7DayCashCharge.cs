namespace SytaVia
{
	//7Day 동안 별빛상점에서 구매한 결과를 담아두는 Data 구조
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class Event7DayCashCharge
	{
		public int Amount;
		public bool IsComplete;
		public bool IsReceiveReward;
		public int Id;
	}
}
