/*
 * Guild war standing of one guild: id, name, rank, points and emblem.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWarInfoData
	{
		public long GuildId;
		public string GuildName;
		public int Rank;
		public int GuildWarPoint;
		public GuildEmblem Emblem;
	}
}
