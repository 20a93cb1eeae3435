/*
 * Equality comparer for AttackResult values: equal when == holds, hashed by the enum's integer
 * value.
 */
using SytaVia;
using System.Collections.Generic;

public struct AttackResultComparer : IEqualityComparer<AttackResult>
{
	#region IEqualityComparer implementation
	
	public bool Equals (AttackResult x, AttackResult y)
	{
		return x == y;
	}
	
	public int GetHashCode (AttackResult obj)
	{
		return (int)obj;
	}
	
	#endregion
}
