/*
 * Treats the base amount as per mille of the stat, using integer division: stat 2000 with base 150
 * gives 300, and fractions are truncated.
 */
using SytaVia;

namespace SkillEffectFormulas
{
	public class StatRelative : ISkillEffectFormula
	{
		public StatRelative() 
		{
		}

		public int Calculate( int baseAmount, int stat ) 
		{
			return ( stat * baseAmount / 1000 );
		}
	}
}
