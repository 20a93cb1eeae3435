/*
 * Equality comparer for ResetTimeCountType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct ResetTimeCountTypeComparer : IEqualityComparer<SytaVia.ResetTimeCountType>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.ResetTimeCountType x, SytaVia.ResetTimeCountType y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.ResetTimeCountType obj)
    {
        return (int)obj;
    }
    #endregion
}
