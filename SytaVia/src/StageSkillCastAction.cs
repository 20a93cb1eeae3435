/*
 * Stage action tagged SKILL_CAST by its constructor, naming the skill with its level and grade
 * plus flags for burst mode and ignoring cooldown.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageSkillCastAction : StageAction
	{
		public int SkillTableId;
		public short SkillLevel;
		public short SkillGrade;
		public bool BurstMode;
		public bool IgnoreCoolTime;
		
		public StageSkillCastAction()	:	base()
		{
			Type = StageActionType.SKILL_CAST;
		}
	}
}
