/*
 * Data sequence entry that carries a single world boss event info.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WorldBossEventSequence : ICDataSequence
	{
		public ICWorldBossEventInfo WorldBossEvent;
	}
}
