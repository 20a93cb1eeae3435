/*
 * Compares NotifyType values directly and hashes each by its underlying integer, for use as an
 * equality comparer.
 */
using System.Collections.Generic;

public struct NotifyTypeComparer : IEqualityComparer<NotifyType>
{
    public bool Equals(NotifyType x, NotifyType y)
    {
        return x == y;
    }

    public int GetHashCode(NotifyType obj)
    {
        return (int)obj;
    }
}
