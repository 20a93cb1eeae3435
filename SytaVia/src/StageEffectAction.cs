/*
 * Stage action for one skill effect on a target, tagged EFFECT by its constructor: skill id, level
 * and grade, the effect index and value, a kill flag, the event type and a damage percent.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageEffectAction : StageAction
	{
		public int SkillTableId;
		public short SkillLevel;
		public short SkillGrade;
		public byte EffectIndex;
		public int EffectValue;
		public bool TargetKilled;
		public StageEffectEventType EventType;
		public short DamagePercent;

		public StageEffectAction() : base()
		{
			Type = StageActionType.EFFECT;
		}
	}
}
