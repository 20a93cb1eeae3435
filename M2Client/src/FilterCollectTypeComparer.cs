/*
 * Equality comparer for FilterCollectType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct FilterCollectTypeComparer : IEqualityComparer<FilterCollectType>
{
    #region IEqualityComparer implementation

    public bool Equals(FilterCollectType x, FilterCollectType y)
    {
        return x == y;
    }

    public int GetHashCode(FilterCollectType obj)
    {
        return (int)obj;
    }
    #endregion
}
