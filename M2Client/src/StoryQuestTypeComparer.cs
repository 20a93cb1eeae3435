/*
 * Equality comparer for QuestType that compares with == and hashes by the enum's underlying
 * integer value.
 */
using SytaVia;
using System.Collections.Generic;

public struct StoryQuestTypeComparer : IEqualityComparer<QuestType>
{
    #region IEqualityComparer implementation

    public bool Equals(QuestType x, QuestType y)
    {
        return x == y;
    }

    public int GetHashCode(QuestType obj)
    {
        return (int)obj;
    }
    #endregion
}
