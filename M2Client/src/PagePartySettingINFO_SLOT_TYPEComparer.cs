/*
 * Equality comparer for PagePartySetting.INFO_SLOT_TYPE that compares with == and hashes by the
 * enum's underlying integer value.
 */
using System.Collections.Generic;

public struct PagePartySettingINFO_SLOT_TYPEComparer : IEqualityComparer<PagePartySetting.INFO_SLOT_TYPE>
{
	#region IEqualityComparer implementation
	
	public bool Equals (PagePartySetting.INFO_SLOT_TYPE x, PagePartySetting.INFO_SLOT_TYPE y)
	{
		return x == y;
	}
	
	public int GetHashCode (PagePartySetting.INFO_SLOT_TYPE obj)
	{
		return (int)obj;
	}
	
	#endregion
}
