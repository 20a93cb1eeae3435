/*
 * Equality comparer for RankSubTabType: equal under ==, hashed by the enum's underlying integer
 * value.
 */
using System.Collections.Generic;

public struct RankSubTabTypeComparer : IEqualityComparer<RankSubTabType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (RankSubTabType x, RankSubTabType y)
	{
		return x == y;
	}
	
	public int GetHashCode (RankSubTabType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
