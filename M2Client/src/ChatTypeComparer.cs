/*
 * Equality comparer for ChattingTabType, hashing by its integer value, plus CoolTimeData pairing a
 * start DateTime with an integer CoolTime.
 */
using System.Collections.Generic;

public struct ChatTypeComparer : IEqualityComparer<ChattingTabType>
{
    #region IEqualityComparer implementation

    public bool Equals(ChattingTabType x, ChattingTabType y)
    {
        return x == y;
    }

    public int GetHashCode(ChattingTabType obj)
    {
        return (int)obj;
    }
    #endregion
}
public class CoolTimeData
{
    public System.DateTime StartTime;
    public int CoolTime;
}
