/*
 * Equality comparer for CalculateProcess keys, comparing with == and using the enum's underlying
 * integer value as hash.
 */
using System.Collections.Generic;

public struct CalculateProcessComparer : IEqualityComparer<SytaVia.CalculateProcess>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.CalculateProcess x, SytaVia.CalculateProcess y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.CalculateProcess obj)
    {
        return (int)obj;
    }
    #endregion
}
