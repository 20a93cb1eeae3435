/*
 * Equality comparers for the INDICATOR_UPDATE_TYPE, INDICATOR_TYPE and NEW_DATA_CLEAR_UPDATE_TYPE
 * enums, usable as the comparer argument of a Dictionary keyed by them; each compares with == and
 * hashes a value as its integer cast, so equal values always land in the same bucket.
 */
using SytaVia;
using M2Share;
using System.Collections.Generic;

public struct INDICATOR_UPDATE_TYPEComparer : IEqualityComparer<INDICATOR_UPDATE_TYPE>
{
	public bool Equals(INDICATOR_UPDATE_TYPE x, INDICATOR_UPDATE_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(INDICATOR_UPDATE_TYPE obj)
	{
		return (int)obj;
	}
}

public struct INDICATOR_TYPEComparer : IEqualityComparer<INDICATOR_TYPE>
{
	public bool Equals(INDICATOR_TYPE x, INDICATOR_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(INDICATOR_TYPE obj)
	{
		return (int)obj;
	}
}

public struct NEW_DATA_CLEAR_UPDATE_TYPEComparer : IEqualityComparer<NEW_DATA_CLEAR_UPDATE_TYPE>
{
	public bool Equals(NEW_DATA_CLEAR_UPDATE_TYPE x, NEW_DATA_CLEAR_UPDATE_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(NEW_DATA_CLEAR_UPDATE_TYPE obj)
	{
		return (int)obj;
	}
}
