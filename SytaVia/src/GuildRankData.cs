/*
 * Guild ranking entries, each extending BaseGuildRankData with the score of one ranking: total
 * combat power, PvP points, guild war points with tier, win/lose/draw counts with a destroy point,
 * battle-field points, or world boss damage.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildCombatPowerRankData : BaseGuildRankData
	{
		public long TotalCombatPower;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildPvpPointRankData : BaseGuildRankData
	{
		public int TotalPvpPoint;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWarRankData : BaseGuildRankData
	{
		public int Point;
		public byte Tier;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWinPointRankData : BaseGuildRankData
	{
		public int WinCount;
		public int LoseCount;
		public int DrawCount;
		/// <summary>
		/// A double, unlike the other integer scores, so it can carry fractional values.
		/// </summary>
		public double DestroyPoint;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildBattleFieldRankData : BaseGuildRankData
	{
		public int Point;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWorldBossRankData : BaseGuildRankData
	{
		public long TotalDamage;
	}
}
