/*
 * Equality comparer for WorldMapTargetType: equal under ==, hashed by the enum's integer value.
 */
using System.Collections.Generic;

public struct WorldMapTargetTypeComparer : IEqualityComparer<WorldMapTargetType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (WorldMapTargetType x, WorldMapTargetType y)
	{
		return x == y;
	}
	
	public int GetHashCode (WorldMapTargetType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
