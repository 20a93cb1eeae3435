/*
 * Equality comparer for ShopCategoryType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using SytaVia;
using System.Collections.Generic;

public struct ShopCategoryTypeComparer : IEqualityComparer<ShopCategoryType>
{
	#region IEqualityComparer implementation
	
	public bool Equals (ShopCategoryType x, ShopCategoryType y)
	{
		return x == y;
	}
	
	public int GetHashCode (ShopCategoryType obj)
	{
		return (int)obj;
	}
	
	#endregion
}
