/*
 * Equality comparer for VIPPowerType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct VIPPowerTypeComparer : IEqualityComparer<SytaVia.VIPPowerType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (SytaVia.VIPPowerType x, SytaVia.VIPPowerType y)
	{
		return x == y;
	}
	
	public int GetHashCode (SytaVia.VIPPowerType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
