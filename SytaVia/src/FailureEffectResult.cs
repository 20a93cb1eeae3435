/*
 * Effect result for a failed cast: it always reports the Failure apply type and keeps the failure
 * reason that the constructor sets.
 */
namespace SytaVia
{
	/// <summary>
	/// 실패한 시전에 대한 효과 결과.
	/// </summary>
	public class FailureEffectResult : BaseEffectResult
	{
		public FailureEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex, EffectFailureType failureType)
			: base(attacker, skillInfo, effectIndex)
		{
			FailureType = failureType;
		}

		public override EffectApplyType ApplyType{ get { return EffectApplyType.Failure; } }

		public EffectFailureType FailureType { get; private set; }
	}
}
