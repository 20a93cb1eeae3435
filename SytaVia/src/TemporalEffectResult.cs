/*
 * Result of a timed effect whose target stat, duration, check interval, crowd-control type and
 * stacking rule are read from the skill info once in the constructor and then exposed read-only.
 */
using System;

namespace SytaVia
{
	using System;
	using System.Linq;

	public class TemporalEffectResult : BaseEffectResult, IApplyEffectResult
	{
		public TemporalEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex, int amount, CcType ccType = CcType.NONE)
			:	base(attacker, skillInfo, effectIndex)
		{
			TargetStat = skillInfo.GetTargetStatType(effectIndex);
			Duration = skillInfo.GetDuration();
			CheckTime = skillInfo.GetChecktime();
			CcType = ccType;
			StackAlways = skillInfo.StackAlways;

			if ( CheckTime > 0 )
			{
				// Splits the total over ticks: duration 10000 with check time 3000 gives 3 ticks,
				// so amount 100 becomes 33 per tick; the Max calls keep both the tick count and
				// the per-tick amount at 1 or more, even for a zero or negative total.
				int tickNum = Math.Max(1, Duration / CheckTime);
				Amount = Math.Max(1, amount / tickNum);
			}
			else
				Amount = amount;
		}

		public override EffectApplyType ApplyType
		{
			get
			{
				return EffectApplyType.Temporal;
			}
		}

		public StatType TargetStat { get; private set; }
		public int Duration { get; private set; }
		public int CheckTime { get; private set; }
		public CcType CcType { get; private set; }
		public bool StackAlways { get; private set; }
		public int Amount { get; private set; }
	}
}
