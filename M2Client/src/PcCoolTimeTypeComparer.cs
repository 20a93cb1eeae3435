/*
 * Equality comparer for PcData.PcCoolTimeType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct PcCoolTimeTypeComparer : IEqualityComparer<M2Client.PcData.PcCoolTimeType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (M2Client.PcData.PcCoolTimeType x, M2Client.PcData.PcCoolTimeType y)
	{
		return x == y;
	}
	
	public int GetHashCode (M2Client.PcData.PcCoolTimeType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
