/*
 * Equality comparers for PageItemInventory.TabType and SubTabType; PageItemInventory passes them
 * to the dictionaries that map tabs to sub-tabs and sub-tabs to item categories. Each compares
 * with == and hashes a value as its integer cast, so, for example, SubTabType.CUBE hashes to 1.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;

public struct PageItemInventoryTabTypeComparer : System.Collections.Generic.IEqualityComparer<PageItemInventory.TabType>
{
	public bool Equals(PageItemInventory.TabType x, PageItemInventory.TabType y)
	{
		return x == y;
	}

	public int GetHashCode(PageItemInventory.TabType obj)
	{
		return (int)obj;
	}
}

public struct PageItemInventorySubTabTypeComparer : System.Collections.Generic.IEqualityComparer<PageItemInventory.SubTabType>
{
	public bool Equals(PageItemInventory.SubTabType x, PageItemInventory.SubTabType y)
	{
		return x == y;
	}

	public int GetHashCode(PageItemInventory.SubTabType obj)
	{
		return (int)obj;
	}
}
