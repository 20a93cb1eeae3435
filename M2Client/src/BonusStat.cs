using System;
using SytaVia;
using M2;

/// <summary>
/// 보너스 스탯 계산용 구조체
/// </summary>
[Serializable]
public class BonusStat : ICloneable
{
    /// <summary>
    /// Flat bonuses for one group; only ATK and DEF are supported.
    /// </summary>
    public M2Int ATK;
    public M2Int DEF;

    #region >>> 생성자
    public BonusStat(SharedBonusStat bonusStat)
    {
        this.ATK = (M2Int)bonusStat.ATK;
        this.DEF = (M2Int)bonusStat.DEF;
    }

    public BonusStat(int amount = 0)
    {
        SetAllStat(amount);
    }
    #endregion

    #region >>> public 메소드
    public void Clear()
    {
        SetAllStat(0);
    }

    public void SetAllStat(int amount)
    {
        this.ATK = (M2Int)amount;
        this.DEF = (M2Int)amount;
    }

    /// <summary>
    /// Any other stat type logs an error and reads as 0.
    /// </summary>
    public int GetValue(StatType type)
    {
        switch (type)
        {
            case StatType.ATK:
                return (int)this.ATK;
            case StatType.DEF:
                return (int)this.DEF;
        }

        Debug.LogErrorFormat("정의 되지 않은 보너스 StatType( {0} ) 입니다.", type);
        return 0;
    }

    public void AddValue(StatType type, int value)
    {
        switch (type)
        {
            case StatType.ATK:
                this.ATK = (M2Int)((int)this.ATK + value);
                break;
            case StatType.DEF:
                this.DEF = (M2Int)((int)this.DEF + value);
                break;
            default:
                Debug.LogErrorFormat("정의 되지 않은 보너스 StatType( {0} ) 입니다.", type);
                break;
        }
    }
    #endregion

    #region >>> 연산자 오버로딩
    /// <summary>
    /// A negative b subtracts: a.ATK 10 plus b.ATK -5 gives 5, while plus 5 gives 15. A null side
    /// yields a copy of the other, and two nulls give null.
    /// </summary>
    public static BonusStat operator +(BonusStat a, BonusStat b)
    {
        if (a == null && b == null)
            return null;
        if (a == null)
            return b.Clone() as BonusStat;
        if (b == null)
            return a.Clone() as BonusStat;

        BonusStat diffStat = new BonusStat(0);
        diffStat.ATK = (M2Int)((int)a.ATK + (int)b.ATK);
        diffStat.DEF = (M2Int)((int)a.DEF + (int)b.DEF);
        return diffStat;
    }

    /// <summary>
    /// Takes off only b's positive part: 10 minus -5 stays 10. A null a counts as all
    /// zeros; a null b returns a copy of a.
    /// </summary>
    public static BonusStat operator -(BonusStat a, BonusStat b)
    {
        if (a == null && b == null)
            return null;
        if (b == null)
            return a.Clone() as BonusStat;
        if (a == null)
            a = new BonusStat(0);

        BonusStat diffStat = new BonusStat(0);
        diffStat.ATK = (M2Int)((int)a.ATK - Math.Max(0, (int)b.ATK));
        diffStat.DEF = (M2Int)((int)a.DEF - Math.Max(0, (int)b.DEF));
        return diffStat;
    }
    #endregion

    #region ICloneable
    /// <summary>
    /// A shallow copy is enough while the class holds only the two value fields.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
    #endregion
}
