/*
 * Equality comparer for StageType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct StageTypeComparer : IEqualityComparer<SytaVia.StageType>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.StageType x, SytaVia.StageType y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.StageType obj)
    {
        return (int)obj;
    }
    #endregion
}
