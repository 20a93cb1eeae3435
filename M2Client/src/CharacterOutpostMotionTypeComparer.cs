/*
 * Equality comparer for OutpostMotionType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct CharacterOutpostMotionTypeComparer : IEqualityComparer<OutpostMotionType>
{
    #region IEqualityComparer implementation

    public bool Equals(OutpostMotionType x, OutpostMotionType y)
    {
        return x == y;
    }

    public int GetHashCode(OutpostMotionType obj)
    {
        return (int)obj;
    }
    #endregion
}
