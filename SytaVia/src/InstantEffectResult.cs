/*
 * Result of an instantly triggered effect, holding the produced amount and damage result data;
 * GetAdditionalValue returns 0 unless a subclass overrides it.
 */
namespace SytaVia
{
	/// <summary>
	/// 즉시 발동 계열 효과에 대한 결과
	/// </summary>
	public class InstantEffectResult : BaseEffectResult
	{
		/// <summary>
		/// A default of new CombatDamageResultData() compiles only for a struct, so omitting the
		/// argument gives a zero-initialized value.
		/// </summary>
		public InstantEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex, int amount, CombatDamageResultData result = new CombatDamageResultData())
			: base(attacker, skillInfo, effectIndex)
		{
			Amount = amount;
			ResultData = result;
		}

		public override EffectApplyType ApplyType { get { return EffectApplyType.Instant; } }

		/// <summary>
		/// 수행 결과.
		/// </summary>
		public int Amount { get; private set; }

		public CombatDamageResultData ResultData { get; private set; }

		public virtual int GetAdditionalValue() { return 0; }
	}
}
