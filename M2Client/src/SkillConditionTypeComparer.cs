/*
 * Equality comparer for SkillConditionType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct SkillConditionTypeComparer : IEqualityComparer<SytaVia.SkillConditionType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (SytaVia.SkillConditionType x, SytaVia.SkillConditionType y)
	{
		return x == y;
	}
	
	public int GetHashCode (SytaVia.SkillConditionType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
