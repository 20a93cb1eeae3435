/*
 * Equality comparer for TexturePointType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using System.Collections.Generic;

public struct TexturePointTypeComparer : IEqualityComparer<TexturePointType>
{
    #region IEqualityComparer implementation

    public bool Equals(TexturePointType x, TexturePointType y)
    {
        return x == y;
    }

    public int GetHashCode(TexturePointType obj)
    {
        return (int)obj;
    }
    #endregion
}
