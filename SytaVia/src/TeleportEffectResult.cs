/*
 * Instant effect result that also stores an angle and hands it back through the GetAdditionalValue
 * override; every other value goes to the base constructor.
 */
namespace SytaVia
{
	public class TeleportEffectResult : InstantEffectResult
	{
		public int Angle;

		public TeleportEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex, int amount, int angle, CombatDamageResultData result = default(CombatDamageResultData))
			: base(attacker, skillInfo, effectIndex, amount, result)
		{
			Angle = angle;
		}

		public override int GetAdditionalValue()
		{
			return Angle;
		}
	}
}
