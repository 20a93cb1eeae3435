/*
 * Base spawn payload extended by the enemy, environment-object, gathering and monster subtypes: an
 * object key, a stage-goal flag, an instance name and an event kind.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnInstance
	{
		public StageObjectKey ObjectKey;
		public bool StageGoal;
		public string InstanceName;
		public SpawnEventKind SpawnEventKind;
	}
}
