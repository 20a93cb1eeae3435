/*
 * Equality comparer for AutoTestSystem.ButtonKind that compares values with == and hashes each
 * value as its integer cast.
 */
using SytaVia;
using System.Collections.Generic;

public struct AutoTestSystemButtonKindComparer : IEqualityComparer<AutoTestSystem.ButtonKind>
{
	public bool Equals(AutoTestSystem.ButtonKind x, AutoTestSystem.ButtonKind y)
	{
		return x == y;
	}

	public int GetHashCode(AutoTestSystem.ButtonKind obj)
	{
		return (int)obj;
	}
}
