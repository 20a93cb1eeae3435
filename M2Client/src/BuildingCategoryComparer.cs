/*
 * Equality comparer for BuildingCategory that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct BuildingCategoryComparer : IEqualityComparer<SytaVia.BuildingCategory>
{
	#region IEqualityComparer implementation
	
	public bool Equals (SytaVia.BuildingCategory x, SytaVia.BuildingCategory y)
	{
		return x == y;
	}
	
	public int GetHashCode (SytaVia.BuildingCategory obj)
	{
		return (int)obj;
	}
	
	#endregion
}
