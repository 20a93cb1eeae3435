namespace SytaVia
{
	/// <summary>
	/// 즉시 버프 효과.
	/// </summary>
	public class InstantBuffEffectResult : BaseEffectResult, IApplyEffectResult
	{
		/// <summary>
		/// The target stat is read from the skill info for this effect index.
		/// </summary>
		public InstantBuffEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex, int amount)
			: base(attacker, skillInfo, effectIndex)
		{
			// skillInfo is used directly here, so a null skillInfo throws.
			TargetStat = skillInfo.GetTargetStatType(effectIndex);
			Amount = amount;
		}

		public override EffectApplyType ApplyType { get { return EffectApplyType.InstantBuff; } }

		/// <summary>
		/// 버프의 타겟 스탯
		/// </summary>
		public StatType TargetStat { get; private set; }

		/// <summary>
		/// CC 타입
		/// </summary>
		public CcType CcType { get { return CcType.NONE; } }

		/// <summary>
		///  버프량
		/// </summary>
		public int Amount { get; private set; }

		/// <summary>
		/// 스택 처리에 대한 정보.
		/// </summary>
		public bool StackAlways { get { return true; } }

		/// <summary>
		/// Instant buffs have no duration.
		/// </summary>
		public int Duration { get { return 0; } }
	}
}
