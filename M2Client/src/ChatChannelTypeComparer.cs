/*
 * Equality comparer for ChatChannelType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using SytaVia;
using System.Collections.Generic;

public struct ChatChannelTypeComparer : IEqualityComparer<ChatChannelType>
{
    #region IEqualityComparer implementation

    public bool Equals(ChatChannelType x, ChatChannelType y)
    {
        return x == y;
    }

    public int GetHashCode(ChatChannelType obj)
    {
        return (int)obj;
    }
    #endregion
}
