/*
 * Equality comparer for FilterItemType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct FilterItemEquipTypeComparer : IEqualityComparer<FilterItemType>
{
    #region IEqualityComparer implementation

    public bool Equals(FilterItemType x, FilterItemType y)
    {
        return x == y;
    }

    public int GetHashCode(FilterItemType obj)
    {
        return (int)obj;
    }
    #endregion
}
