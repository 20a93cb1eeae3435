/*
 * Serialized records for guild-shared NPCs. They cover cached NPC data keyed by owner, an NPC with
 * its combat power and owning member, a shareable NPC's class data with its owner and user name,
 * and reuse times.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GuildNpcCacheData
	{
		public long OwnerPcId;
		public NpcCacheData NpcCacheData;
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GuildNpcData
	{
		public NpcCacheData NpcCacheData;
		public int NpcCombatPower;
		public GuildMemberInfo MemberInfo;
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GuildShareNpcData
	{
		public long OwnerPcDbId;
		public string UserName;
		public NpcClassData NpcClassData;
		public int NpcCombatPower;
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GuildShareNpcReuseTimeData
	{
		public long OwnerPcId;
		/// <summary>
		/// Dictionary keys are unique, so an owner holds at most one reuse time per contents type.
		/// </summary>
		public Dictionary<GuildNpcContentsType, DateTime> ReuseTimeMap; 
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GuildShareNpcReuseTimeUpdateData
	{
		public long OwnerPcId;
		public DateTime ReuseTime;
	}
}
