using System;

namespace SytaVia
{
	/// <summary>
	/// Friend entry with times of the last friendship-point change and of the last shared battle.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FriendData : SimplePcData
	{
		public DateTime LastUpdateFriendShipPointTime; // 단순히 우정포인트 증가량 확인 용도
		public DateTime LastEnteredStageTime;		// 함께 전투를 했던 시간
	}
}
