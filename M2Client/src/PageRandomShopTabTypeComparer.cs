/*
 * Equality comparer for PageRandomShop.TabType that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct PageRandomShopTabTypeComparer : IEqualityComparer<PageRandomShop.TabType>
{
    #region IEqualityComparer implementation

    public bool Equals(PageRandomShop.TabType x, PageRandomShop.TabType y)
    {
        return x == y;
    }

    public int GetHashCode(PageRandomShop.TabType obj)
    {
        return (int)obj;
    }
    #endregion
}
