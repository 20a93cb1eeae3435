/*
 * Equality comparer for StringType: equal under ==, hashed by the enum's integer value.
 */
using System.Collections.Generic;

public struct StringTypeComparer : IEqualityComparer<StringType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (StringType x, StringType y)
	{
		return x == y;
	}
	
	public int GetHashCode (StringType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
