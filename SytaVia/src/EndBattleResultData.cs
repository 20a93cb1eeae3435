/*
 * Protobuf-serialized end-of-battle records. A shared base holds the player id, name and group
 * name, the outcome, a connection flag and the start and end times. Subclasses add fields for
 * their mode: stage and stars for PvE, PvP and glory points with tier changes for PvP, place and
 * reward text for guild war, and guild points with the clear reward for battle fields.
 * ImplicitFields.AllFields makes every public field of each class part of its serialized form.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EndBattleResultData
	{
		public long PcId;
		public string Name;
		public string GroupName;
		public BattleResult Result;
		public bool Connect;
		public DateTime StartTime;
		public DateTime EndTime;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EndPveBattleResultData : EndBattleResultData
	{
		public int StageId;
		public int ResultStar;
		public bool SameGuild;
		public bool ConsumePlayCost;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EndPvpBattleResultData : EndBattleResultData
	{
		public int PvpPoint;
		public int GloryPoint;
		public int GainPvpPoint;
		public int GainGloryPoint;
		public bool OneVsOne;

		/// <summary>
		/// 티어시스템 도입하면서 추가된 필드 (GLORY_POINT 유저 현재 teir)
		/// </summary>
		public byte CurrTier;

		/// <summary>
		/// 0 :None / 1 : Promotion / 2 : Demotion
		/// </summary>
		public byte TierChangeType;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EndGuildWarResultData : EndBattleResultData
	{
		public int PlaceId;
		public int GloryPoint;
		public int GainGloryPoint;
		public string Reward;
		public int RewardCount;
		public string MailString;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EndBattleFieldResultData : EndBattleResultData
	{
		public long GuildId;
		public int GainPoint;
		public string ClearReward;
		public int ClearRewardAmount;
		public string MailString;
	}
}
