/*
 * Equality comparer for ClassEquipSlot values: equal when == holds, hashed by the enum's integer
 * value.
 */
using SytaVia;
using System.Collections.Generic;

public struct ClassEquipSlotComparer : IEqualityComparer<ClassEquipSlot>
{
	#region IEqualityComparer implementation
	
	public bool Equals (ClassEquipSlot x, ClassEquipSlot y)
	{
		return x == y;
	}
	
	public int GetHashCode (ClassEquipSlot obj)
	{
		return (int)obj;
	}
	
	#endregion
}
