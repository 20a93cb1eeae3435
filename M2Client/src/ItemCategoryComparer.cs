using SytaVia;
using System.Collections.Generic;

/// <summary>
/// Hashes an ItemCategory to its int value for dictionary key lookups.
/// </summary>
public struct ItemCategoryComparer : IEqualityComparer<ItemCategory>
{
    #region IEqualityComparer implementation

    public bool Equals(ItemCategory x, ItemCategory y)
    {
        return x == y;
    }

    public int GetHashCode(ItemCategory obj)
    {
        return (int)obj;
    }
    #endregion
}
