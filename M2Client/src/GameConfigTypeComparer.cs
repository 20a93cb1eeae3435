using System.Collections.Generic;

/// <summary>
/// Equality comparer for GameConfigType keys, using the int value as the hash.
/// </summary>
public struct GameConfigTypeComparer : IEqualityComparer<SytaVia.GameConfigType>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.GameConfigType x, SytaVia.GameConfigType y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.GameConfigType obj)
    {
        return (int)obj;
    }
    #endregion
}
