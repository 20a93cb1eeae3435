/*
 * Extension method that maps each of the four damaging effect types to its damage type; every
 * other effect type maps to DamageType.NONE.
 */
namespace SytaVia
{
	public static class EffectTypeHelper
	{
		public static DamageType GetDamageType(this EffectType type)
		{
			switch(type)
			{
				case EffectType.DAMAGE:
					return DamageType.NORMAL;
				case EffectType.DAMAGE_BLEED:
					return DamageType.BLEED;
				case EffectType.DAMAGE_BURN:
					return DamageType.BURN;
				case EffectType.DAMAGE_POISON:
					return DamageType.POISON;
				default:
					return DamageType.NONE;
			}
		}
	}
}
