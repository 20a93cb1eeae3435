/*
 * Equality comparer for PagePvpRankRewardInfo.TabType: tab values are equal under == and hash as
 * their integer cast.
 */
using SytaVia;
using M2Share;
using System.Collections.Generic;
using UnityEngine;

public struct PagePvpRankRewardInfoTabTypeComparer : System.Collections.Generic.IEqualityComparer<PagePvpRankRewardInfo.TabType>
{
	public bool Equals(PagePvpRankRewardInfo.TabType x, PagePvpRankRewardInfo.TabType y)
	{
		return x == y;
	}

	public int GetHashCode(PagePvpRankRewardInfo.TabType obj)
	{
		return (int)obj;
	}
}
