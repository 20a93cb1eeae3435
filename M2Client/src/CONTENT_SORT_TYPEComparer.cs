/*
 * Equality comparer for CONTENT_SORT_TYPE: values are equal under == and hash to their integer
 * value.
 */
using System.Collections.Generic;

public struct CONTENT_SORT_TYPEComparer : IEqualityComparer<CONTENT_SORT_TYPE>
{
	#region IEqualityComparer implementation
	
	public bool Equals (CONTENT_SORT_TYPE x, CONTENT_SORT_TYPE y)
	{
		return x == y;
	}
	
	public int GetHashCode (CONTENT_SORT_TYPE obj)
	{
		return (int)obj;
	}
	
	#endregion
}
