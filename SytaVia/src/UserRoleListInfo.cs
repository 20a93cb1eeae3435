/*
 * Per-character role list entry: group, PC id, name, class id, guild, level, VIP level and last
 * logout time.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class UserRoleListInfo
	{
		public string GroupName;
		public long PcId;
		public string Name;
		public int PcClassId;
		public string GuildName;
		public short PcLevel;
		public short VipLevel;
		public DateTime LastLogoutTime;
	}
}
