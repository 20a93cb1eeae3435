/*
 * Spawn instance subtype that adds a PC id to the shared spawn fields.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnEnemyInstance : SpawnInstance
	{
		public long PcId;
	}
}
