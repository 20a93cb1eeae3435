/*
 * Serialized guild summary: id, faction, emblem, level, experience, name, member count, total
 * combat power and the master's id, profile, frame, gender, name and VIP level.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildInfo
	{
		public long GuildId;
		public Faction Faction;
		public GuildEmblem Emblem;
		public long MasterPcId;
		public int MasterProfileId;
		public int MasterFrameId;
		public Gender MasterGender;
		public short GuildLevel;
		public int Exp;
		public string GuildName;
		public string MasterCharacterName;
		public short CurrentMemberCount;
		public long GuildTotalCombatPower;
		public short MasterVipLevel;
		public byte SelectedBattleField;
	}
}
