/*
 * Base for town battle objects, holding the object type, the stage key and a stage-goal flag; the
 * empty constructor leaves all three at their defaults, while the other sets them, with stageGoal
 * false unless given.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectBase
	{
		public TownBattleObjectType ObjectType;
		public StageObjectKey ObjectKey;
		public bool StageGoal;

		public TownBattleObjectBase()
		{
		}

		public TownBattleObjectBase(TownBattleObjectType objectType, StageObjectKey objectKey, bool stageGoal = false)
		{
			ObjectType = objectType;
			ObjectKey = objectKey;
			StageGoal = stageGoal;
		}
	}
}
