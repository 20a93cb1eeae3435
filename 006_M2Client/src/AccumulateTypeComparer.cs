using System.Collections.Generic;

/// <summary>
/// Equality comparer for AccumulateType keys, using the enum's int value as the hash.
/// </summary>
public struct AccumulateTypeComparer : IEqualityComparer<SytaVia.AccumulateType>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.AccumulateType x, SytaVia.AccumulateType y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.AccumulateType obj)
    {
        return (int)obj;
    }
    #endregion
}
