/*
 * Spawn instance subtype carrying a reward object and the key of its source object.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnEnvObjectInstance : SpawnInstance
	{
		public RewardObject Reward;
		public StageObjectKey SourceObjectKey;
	}
}
