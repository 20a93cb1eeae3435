/*
 * Formula that ignores the stat and returns the base amount unchanged.
 */
using SytaVia;

namespace SkillEffectFormulas
{
	public class Absolute : ISkillEffectFormula
	{
		public Absolute() 
		{
		}

		public int Calculate( int baseAmount, int stat ) 
		{
			return baseAmount;
		}
	}
}
