/*
 * Lightweight player character summary serialized with implicit protobuf-net fields: identity,
 * faction, representative class, guild, combat power, last login, profile look, VIP state, honor
 * title and admin level.
 */
using ProtoBuf;
using System;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SimplePcData
	{
		public long Id;
		public string Name;
		public Faction Faction;
		public int RepresentClassId;
		public byte RepresentClassGrade;
		public short RepresentClassLevel;
		public long GuildId;
		public string GuildName;
		public int CombatPower;
		public DateTime LastLoginTime;
		public int ProfileId;
		public int FrameId;
		public Gender Gender;
		public ClassAttribute AttrType;
		public short VIPLevel;
		public int VIPExp;
		public byte RepresentClassRebirth;
		public int SelectHonorTitle;

		public AdminLevel AdminInfo;
	}
}
