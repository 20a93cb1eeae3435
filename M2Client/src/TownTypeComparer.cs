/*
 * Equality comparer for TownType: equal under ==, hashed by the enum's underlying integer value.
 */
using System.Collections.Generic;

public struct TownTypeComparer : IEqualityComparer<TownType>
{
    #region IEqualityComparer implementation

    public bool Equals(TownType x, TownType y)
    {
        return x == y;
    }

    public int GetHashCode(TownType obj)
    {
        return (int)obj;
    }
    #endregion
}
