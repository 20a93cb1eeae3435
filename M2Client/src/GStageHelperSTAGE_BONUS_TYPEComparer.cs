/*
 * Equality comparer for GStageHelper.STAGE_BONUS_TYPE: values are equal under == and the hash is
 * the value cast to int.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;

public struct GStageHelperSTAGE_BONUS_TYPEComparer : IEqualityComparer<GStageHelper.STAGE_BONUS_TYPE>
{
	public bool Equals(GStageHelper.STAGE_BONUS_TYPE x, GStageHelper.STAGE_BONUS_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(GStageHelper.STAGE_BONUS_TYPE obj)
	{
		return (int)obj;
	}
}
