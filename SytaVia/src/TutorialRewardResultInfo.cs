using System;
using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// 튜토리얼 결과 보상 정보
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TutorialRewardResultInfo
	{
		/// <summary>
		/// Fields filled in depend on Type: ItemTableId for item rewards, DbId for NPC rewards.
		/// </summary>
		public RewardType Type;		// 보상 종류
		public int ItemTableId;		// 보상이 아이템일 경우 ItemTableId
		public long DbId;			// 보상이 Npc일 경우 DbId
		public int Amount;			// 보상 수량
	}
}
