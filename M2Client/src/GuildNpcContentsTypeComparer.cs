/*
 * Equality comparer for GuildNpcContentsType that compares with == and hashes a value as its
 * integer cast.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;

public struct GuildNpcContentsTypeComparer : IEqualityComparer<GuildNpcContentsType>
{
	public bool Equals(GuildNpcContentsType x, GuildNpcContentsType y)
	{
		return x == y;
	}

	public int GetHashCode(GuildNpcContentsType obj)
	{
		return (int)obj;
	}
}
