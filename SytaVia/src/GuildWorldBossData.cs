/*
 * One player's world boss damage total and a byte-sized entry count (0 to 255).
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWorldBossData
	{
		public SimplePcData PcData;
		public long TotalDamage;
		public byte EnterCount;
	}
}
