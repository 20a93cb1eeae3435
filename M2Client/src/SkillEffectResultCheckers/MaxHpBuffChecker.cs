/*
 * Raises current HP by the buff amount on first processing and ignores later processing. On
 * removal it clamps current HP down to MAX_HP.
 */
using SytaVia;
using UnityEngine;

namespace SkillEffectResultCheckers
{
	public class MaxHpBuffChecker : ISkillEffectResultChecker
	{
		public MaxHpBuffChecker() 
		{
		}

		public void OnProcess( UnitStat stat, int amount, ref int result ) 
		{
		}

		public void OnFirstProcess( UnitStat stat, int amount, ref int result ) 
		{
			stat.CUR_HP += amount;
		}

		public void OnRemove( UnitStat stat ) 
		{
			if( stat.CUR_HP > stat.MAX_HP ) 
			{
				stat.CUR_HP = stat.MAX_HP;
			}
		}
	}
}
