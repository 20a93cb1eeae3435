using System.Collections.Generic;

/// <summary>
/// Equality and hash use the HitType value as an int.
/// </summary>
public struct HitTypeComparer : IEqualityComparer<HitType>
{
	#region IEqualityComparer implementation

	public bool Equals (HitType x, HitType y)
	{
		return x == y;
	}

	public int GetHashCode (HitType obj)
	{
		return (int)obj;
	}
	#endregion
}
