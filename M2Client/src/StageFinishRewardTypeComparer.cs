/*
 * Equality comparer for StageFinishRewardType keys that compares with == and hashes by the enum's
 * underlying integer value.
 */
using System.Collections.Generic;

public struct StageFinishRewardTypeComparer : IEqualityComparer<SytaVia.StageFinishRewardType>
{
    #region IEqualityComparer implementation

    public bool Equals(SytaVia.StageFinishRewardType x, SytaVia.StageFinishRewardType y)
    {
        return x == y;
    }

    public int GetHashCode(SytaVia.StageFinishRewardType obj)
    {
        return (int)obj;
    }
    #endregion
}
