/*
 * Town battle tutorial monster with an instance name and grade; its two-argument constructor
 * passes through to the base with stageGoal fixed at false.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectTutorialMonster : TownBattleObjectBase
	{
		public string InstanceName;
		public int Grade;

		public TownBattleObjectTutorialMonster() {}

		public TownBattleObjectTutorialMonster(TownBattleObjectType objectType, StageObjectKey objectKey) : base(objectType, objectKey, false) { }
	}
}
