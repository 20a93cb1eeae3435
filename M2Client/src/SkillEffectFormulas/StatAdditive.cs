/*
 * Formula that adds base amount to stat, so stat 200 with base 50 gives 250.
 */
using SytaVia;

namespace SkillEffectFormulas
{
	public class StatAdditive : ISkillEffectFormula
	{
		public StatAdditive() 
		{
		}

		public int Calculate( int baseAmount, int stat ) 
		{
			return ( stat + baseAmount );
		}
	}
}
