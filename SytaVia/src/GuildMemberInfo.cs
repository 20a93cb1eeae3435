/*
 * Guild member record extending shared player data with position, contribution, world boss damage
 * and entries, battle-field points, and guild war join and play counts plus previous-week counts.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildMemberInfo : SimplePcData
	{
		public GuildPosition Position;
		public int ContributionPoint; // 공적치
		public DateTime LastUpdateTime;
		
		//누적 월드보스 데미지
		public long TotalWorldBossDamage;
		public int WorldBossEnterCount;

		//영지전 관련
		public int GainBattleFieldPoint;

		#region GW 정보
		public int GuildWarJoinCount;
		public int GuildWarPlayCount;
		public int GuildWarJoinCountLastWeek;
		public int GuildWarPlayCountLastWeek;
		#endregion
	}
}
