/*
 * Equality comparer for RankTabType: equal under ==, hashed by the enum's underlying integer
 * value.
 */
using System.Collections.Generic;

public struct RankTabTypeComparer : IEqualityComparer<RankTabType>
{
    #region IEqualityComparer implementation

    public bool Equals(RankTabType x, RankTabType y)
    {
        return x == y;
    }

    public int GetHashCode(RankTabType obj)
    {
        return (int)obj;
    }
    #endregion
}
