/*
 * Equality comparer for PageCharacterSelect.TabType, comparing with == and hashing a tab value as
 * its integer cast.
 */
using SytaVia;
using M2Share;
using System.Collections.Generic;
using UnityEngine;

public struct PageCharacterSelectTabTypeComparer : System.Collections.Generic.IEqualityComparer<PageCharacterSelect.TabType>
{
	public bool Equals(PageCharacterSelect.TabType x, PageCharacterSelect.TabType y)
	{
		return x == y;
	}

	public int GetHashCode(PageCharacterSelect.TabType obj)
	{
		return (int)obj;
	}
}
