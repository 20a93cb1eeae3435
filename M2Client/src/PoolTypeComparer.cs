/*
 * Equality comparer for UIPoolType: equal under ==, hashed by the enum's underlying integer value.
 */
using System.Collections.Generic;

public struct PoolTypeComparer : IEqualityComparer<UIPoolType>
{
    #region IEqualityComparer implementation

    public bool Equals(UIPoolType x, UIPoolType y)
    {
        return x == y;
    }

    public int GetHashCode(UIPoolType obj)
    {
        return (int)obj;
    }
    #endregion
}
