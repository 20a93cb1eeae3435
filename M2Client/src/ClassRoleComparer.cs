/*
 * Equality comparer for ClassRole: equal when == holds, hashed by the enum's integer value.
 */
using SytaVia;
using System.Collections.Generic;

public struct ClassRoleComparer : IEqualityComparer<ClassRole>
{
	#region IEqualityComparer implementation
	
	public bool Equals (ClassRole x, ClassRole y)
	{
		return x == y;
	}
	
	public int GetHashCode (ClassRole obj)
	{
		return (int)obj;
	}
	
	#endregion
}
