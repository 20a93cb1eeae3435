/*
 * Equality comparer for AccumulateType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct AccumulateTypeComparer : IEqualityComparer<AccumulateType>
{
    #region IEqualityComparer implementation

    public bool Equals(AccumulateType x, AccumulateType y)
    {
        return x == y;
    }

    public int GetHashCode(AccumulateType obj)
    {
        return (int)obj;
    }
    #endregion
}
