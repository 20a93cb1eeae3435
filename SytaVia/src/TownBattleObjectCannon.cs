/*
 * Town battle cannon object that adds only a skill name.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectCannon : TownBattleObjectBase
	{
		public string SkillName;
	}
}
