/*
 * Equality comparer for FilterEquipableType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct FilterEquipableTypeComparer : IEqualityComparer<FilterEquipableType>
{
    #region IEqualityComparer implementation

    public bool Equals(FilterEquipableType x, FilterEquipableType y)
    {
    return x == y;
    }

    public int GetHashCode(FilterEquipableType obj)
    {
        return (int)obj;
    }
    #endregion
}
