/*
 * Equality comparer for ClassAttribute values: equal when == holds, hashed by the enum's integer
 * value.
 */
using SytaVia;
using System.Collections.Generic;

public struct ClassAttributeComparer : IEqualityComparer<ClassAttribute>
{
	#region IEqualityComparer implementation
	
	public bool Equals (ClassAttribute x, ClassAttribute y)
	{
		return x == y;
	}
	
	public int GetHashCode (ClassAttribute obj)
	{
		return (int)obj;
	}
	
	#endregion
}
