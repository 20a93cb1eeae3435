/*
 * Equality comparer for M2ObjectType: equal under ==, hashed by the enum's integer value.
 */
using System.Collections.Generic;

public struct M2ObjectTypeComparer : IEqualityComparer<M2ObjectType>
{
	#region IEqualityComparer implementation

	public bool Equals (M2ObjectType x, M2ObjectType y)
	{
		return x == y;
	}

    public int GetHashCode(M2ObjectType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
