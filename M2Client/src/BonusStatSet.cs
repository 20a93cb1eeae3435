/*
 * Holds four arrays of BonusStat, one for each target category (attribute, role, class, race),
 * each indexed by the enum value. A SkillTargetCondition picks which array a write goes to. Writes
 * create arrays and entries lazily. Reads return 0 for a missing array, an out-of-range index or a
 * null entry. The + and - operators and the copy constructor combine or clone the arrays element
 * by element through BonusStatHelper.
 */
using SytaVia;
using System;

/// <summary>
/// 보너스 스탯 셋
/// </summary>
[Serializable]
public class BonusStatSet : ICloneable
{
    #region >>> 속성 필드
    [ArrayNameEnum(typeof(ClassAttribute))]
    public BonusStat[] AttributeStats;

    [ArrayNameEnum(typeof(ClassRole))]
    public BonusStat[] RoleStats;

    [ArrayNameEnum(typeof(SytaVia.Class))]
    public BonusStat[] ClassStats;

    [ArrayNameEnum(typeof(Race))]
    public BonusStat[] RaceStats;
    #endregion

    #region >>> 생성자
    /// <summary>
    /// Leaves all four arrays null. Readers handle this by returning 0, and writers by allocating.
    /// </summary>
    public BonusStatSet() { }

    /// <summary>
    /// Sizes every array to its enum's MAX and fills every slot from the shared set, so no entry is
    /// left null.
    /// </summary>
    public BonusStatSet(SharedBonusStatSet bonusStatSet)
        : this()
    {
        AttributeStats = new BonusStat[(int)ClassAttribute.MAX];
        for (int i = 0, max = (int)ClassAttribute.MAX; i < max; i++)
        {
            AttributeStats[i] = new BonusStat(bonusStatSet.GetSharedBonusStat((ClassAttribute)i));
        }

        RoleStats = new BonusStat[(int)ClassRole.MAX];
        for (int i = 0, max = (int)ClassRole.MAX; i < max; i++)
        {
            RoleStats[i] = new BonusStat(bonusStatSet.GetSharedBonusStat((ClassRole)i));
        }

        ClassStats = new BonusStat[(int)SytaVia.Class.MAX];
        for (int i = 0, max = (int)SytaVia.Class.MAX; i < max; i++)
        {
            ClassStats[i] = new BonusStat(bonusStatSet.GetSharedBonusStat((SytaVia.Class)i));
        }

        RaceStats = new BonusStat[(int)Race.MAX];
        for (int i = 0, max = (int)Race.MAX; i < max; i++)
        {
            RaceStats[i] = new BonusStat(bonusStatSet.GetSharedBonusStat((Race)i));
        }
    }

    /// <summary>
    /// this() leaves the arrays null, so Copy allocates fresh arrays of the source lengths and
    /// clones each non-null entry. A null source array stays null here.
    /// </summary>
    public BonusStatSet(BonusStatSet bonusStatSet) :
        this()
    {
        BonusStatHelper.Copy(bonusStatSet.AttributeStats, ref AttributeStats);
        BonusStatHelper.Copy(bonusStatSet.RoleStats, ref RoleStats);
        BonusStatHelper.Copy(bonusStatSet.ClassStats, ref ClassStats);
        BonusStatHelper.Copy(bonusStatSet.RaceStats, ref RaceStats);
    }
    #endregion

    #region >>> publlic 메소드
    /// <summary>
    /// Zeroes existing entries in place; arrays and null slots are kept as they are.
    /// </summary>
    public void Clear()
    {
        BonusStatHelper.Clear(AttributeStats);
        BonusStatHelper.Clear(RoleStats);
        BonusStatHelper.Clear(ClassStats);
        BonusStatHelper.Clear(RaceStats);
    }

    /// <summary>
    /// A negative or too-large index, or a condition without an array, is ignored. For example,
    /// Role, index 2, ATK, 5 raises RoleStats[2].ATK by 5, creating the entry at zero first if
    /// needed.
    /// </summary>
    public void AddStatValue(SkillTargetCondition cond, int enumIndex, StatType statType, int value)
    {
        if (enumIndex < 0)
            return;

        BonusStat[] stats = GetStats(cond);
        if (stats == null || enumIndex >= stats.Length)
            return;
        if (stats[enumIndex] == null)
            stats[enumIndex] = new BonusStat(0);

        stats[enumIndex].AddValue(statType, value);
    }

    /// <summary>
    /// Allocates a missing array sized to the enum's MAX, so after a write the array exists even if
    /// the write stores nothing. Any other condition gives null.
    /// </summary>
    private BonusStat[] GetStats(SkillTargetCondition cond)
    {
        switch (cond)
        {
            case SkillTargetCondition.Attribute:
                if (this.AttributeStats == null)
                    this.AttributeStats = new BonusStat[(int)ClassAttribute.MAX];
                return this.AttributeStats;

            case SkillTargetCondition.Role:
                if (this.RoleStats == null)
                    this.RoleStats = new BonusStat[(int)ClassRole.MAX];
                return this.RoleStats;

            case SkillTargetCondition.Class:
                if (this.ClassStats == null)
                    this.ClassStats = new BonusStat[(int)SytaVia.Class.MAX];
                return this.ClassStats;

            case SkillTargetCondition.Race:
                if (this.RaceStats == null)
                    this.RaceStats = new BonusStat[(int)Race.MAX];
                return this.RaceStats;
        }

        return null;
    }

    public int GetAttributeStatValue(ClassAttribute attribute, StatType statType)
    {
        return GetStatValue(AttributeStats, (int)attribute, statType);
    }

    public int GetRoleStatValue(ClassRole role, StatType statType)
    {
        return GetStatValue(RoleStats, (int)role, statType);
    }

    public int GetClassStatValue(SytaVia.Class _class, StatType statType)
    {
        return GetStatValue(ClassStats, (int)_class, statType);
    }

    public int GetRaceStatValue(Race race, StatType statType)
    {
        return GetStatValue(RaceStats, (int)race, statType);
    }

    /// <summary>
    /// Each failed check returns 0 rather than throwing. BonusStat.GetValue itself returns 0 and
    /// logs an error for stat types other than ATK and DEF.
    /// </summary>
    private int GetStatValue(BonusStat[] stats, int enumIndex, StatType statType)
    {
        if (stats == null)
            return 0;
        if (enumIndex < 0 || enumIndex >= stats.Length)
            return 0;

        BonusStat stat = stats[enumIndex];
        if (stat == null)
            return 0;

        return stat.GetValue(statType);
    }
    #endregion

    #region >>> 연산자 오버로딩
    /// <summary>
    /// Returns null if either set is null, unlike BonusStat's +, which treats a null side as a copy
    /// of the other.
    /// </summary>
    public static BonusStatSet operator +(BonusStatSet a, BonusStatSet b)
    {
        if (a == null || b == null)
            return null;

        BonusStatSet diffSet = new BonusStatSet();
        BonusStatHelper.Add(a.AttributeStats, b.AttributeStats, ref diffSet.AttributeStats);
        BonusStatHelper.Add(a.RoleStats, b.RoleStats, ref diffSet.RoleStats);
        BonusStatHelper.Add(a.ClassStats, b.ClassStats, ref diffSet.ClassStats);
        BonusStatHelper.Add(a.RaceStats, b.RaceStats, ref diffSet.RaceStats);
        return diffSet;
    }

    /// <summary>
    /// Per entry, only the positive part of b is taken off. A missing array in a reads as all
    /// zeros, and a missing array in b leaves a copy of a.
    /// </summary>
    public static BonusStatSet operator -(BonusStatSet a, BonusStatSet b)
    {
        if (a == null || b == null)
            return null;

        BonusStatSet diffSet = new BonusStatSet();
        BonusStatHelper.Subtract(a.AttributeStats, b.AttributeStats, ref diffSet.AttributeStats);
        BonusStatHelper.Subtract(a.RoleStats, b.RoleStats, ref diffSet.RoleStats);
        BonusStatHelper.Subtract(a.ClassStats, b.ClassStats, ref diffSet.ClassStats);
        BonusStatHelper.Subtract(a.RaceStats, b.RaceStats, ref diffSet.RaceStats);
        return diffSet;
    }
    #endregion

    #region ICloneable
    /// <summary>
    /// Deep copy: the arrays and every non-null entry are new objects.
    /// </summary>
    public object Clone()
    {
        return new BonusStatSet(this);
    }
    #endregion
}

public static class BonusStatHelper
{
    /// <summary>
    /// A null source zeroes the entries of dest instead of nulling dest. When dest already exists,
    /// only the first src.Length slots are written, and null source entries leave the old dest slot
    /// as it was.
    /// </summary>
    public static void Copy(BonusStat[] src, ref BonusStat[] dest)
    {
        if (src == null)
        {
            Clear(dest);
            return;
        }

        if (dest == null)
            dest = new BonusStat[src.Length];

        for (int i = 0, max = src.Length; i < max; i++)
        {
            BonusStat stat = src[i];
            if (stat == null)
                continue;

            dest[i] = stat.Clone() as BonusStat;
        }
    }

    /// <summary>
    /// Returns null for a null source; otherwise returns a new array of cloned entries.
    /// </summary>
    public static BonusStat[] Clone(BonusStat[] src)
    {
        BonusStat[] dest = null;
        Copy(src, ref dest);
        return dest;
    }

    public static void Clear(BonusStat[] stats)
    {
        if (stats == null)
            return;

        for (int i = 0; i < stats.Length; i++)
        {
            BonusStat stat = stats[i];
            if (stat == null)
                continue;

            stat.Clear();
        }
    }

    /// <summary>
    /// If only one side is null, the result is a clone of the other side. Otherwise dest is sized
    /// to a, and a[i] and b[i] are read for every dest index, so b must be at least as long as
    /// dest. Null entries on one side are handled by BonusStat's +.
    /// </summary>
    public static void Add(BonusStat[] a, BonusStat[] b, ref BonusStat[] dest)
    {
        if (a == null && b == null) { Clear(dest); return; }
        if (a == null) { dest = Clone(b); return; }
        if (b == null) { dest = Clone(a); return; }
        if (dest == null) dest = new BonusStat[a.Length];

        for (int i = 0; i < dest.Length; i++)
        {
            dest[i] = a[i] + b[i];
        }
    }

    /// <summary>
    /// A null a becomes an array of nulls the length of b. BonusStat's - then counts each null as
    /// zeros, so a b entry with ATK 7 yields -7 and one with ATK -3 yields 0. Where both entries
    /// are null, the result entry is null.
    /// </summary>
    public static void Subtract(BonusStat[] a, BonusStat[] b, ref BonusStat[] dest)
    {
        if (a == null && b == null) { Clear(dest); return; }
        if (b == null) { dest = Clone(a); return; }
        if (a == null) a = new BonusStat[b.Length];
        if (dest == null) dest = new BonusStat[a.Length];

        for (int i = 0; i < dest.Length; i++)
        {
            dest[i] = a[i] - b[i];
        }
    }
}
