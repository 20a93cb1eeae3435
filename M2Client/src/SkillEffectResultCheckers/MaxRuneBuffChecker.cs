/*
 * Sets current rune to the computed result on first processing and ignores later processing. When
 * the buff is removed, current rune is zeroed.
 */
using SytaVia;
using UnityEngine;

namespace SkillEffectResultCheckers
{
	public class MaxRuneBuffChecker : ISkillEffectResultChecker
	{
		public MaxRuneBuffChecker() 
		{
		}

		public void OnProcess( UnitStat stat, int amount, ref int result ) 
		{
		}

		public void OnFirstProcess( UnitStat stat, int amount, ref int result ) 
		{
			stat.CUR_RUNE = result;
		}

		public void OnRemove( UnitStat stat ) 
		{
			stat.CUR_RUNE = 0;
		}
	}
}
