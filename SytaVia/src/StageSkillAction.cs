/*
 * Stage action for a skill use, tagged SKILL by its constructor. Beyond the skill id, level and
 * grade it carries the effect value, damage and heal-by-damage rates, an attack roll, the attack
 * result, combat type, combo number, and flags for no-defense, a kill and burst mode.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageSkillAction : StageAction
	{
		public int SkillTableId;
		public short SkillLevel;
		public short SkillGrade;
		public byte EffectIndex;
		public int EffectValue;
		public short DamagePercent;
		public short HealByDmgRate;
		public short AtkRnd;
		public AttackResult AttackResult;
		public CombatType CombatType;
		public byte ComboNum;
		public bool NoDef;
		public bool TargetKilled;
		public bool BurstMode;

		public StageSkillAction()	:	base()
		{
			Type = StageActionType.SKILL;
		}
	}
}
