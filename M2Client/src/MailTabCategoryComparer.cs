/*
 * Equality comparer for MailTabCategory that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct MailTabCategoryComparer : IEqualityComparer<SytaVia.MailTabCategory>
{
	#region IEqualityComparer implementation
	
	public bool Equals (SytaVia.MailTabCategory x, SytaVia.MailTabCategory y)
	{
		return x == y;
	}
	
	public int GetHashCode (SytaVia.MailTabCategory obj)
	{
		return (int)obj;
	}
	
	#endregion
}
