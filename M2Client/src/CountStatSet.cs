/*
 * Keeps integer counters for the same four target categories as BonusStatSet, each indexed by its
 * enum value and selected by a SkillTargetCondition. The add methods skip indexes outside the enum
 * range and allocate an array sized to MAX on first use. Reads never allocate, and they give 0 for
 * a missing array or an out-of-range index. Copying goes through CountStatHelper, which duplicates
 * the arrays.
 */
using SytaVia;
using System;

/// <summary>
/// 보너스 스탯 카운트 셋
/// </summary>
[Serializable]
public class CountStatSet : ICloneable
{
    #region >>> 속성 필드
    public int[] AttributeCounts;
    public int[] RoleCounts;
    public int[] ClassCounts;
    public int[] RaceCounts;
    #endregion

    #region >>> 생성자
    /// <summary>
    /// All arrays start null, so GetCount returns 0 until the first add.
    /// </summary>
    public CountStatSet() { }

    /// <summary>
    /// Each destination array starts null, so Copy always allocates a new one and the clone shares
    /// no arrays with the source.
    /// </summary>
    public CountStatSet(CountStatSet countStatSet)
        : this()
    {
        CountStatHelper.Copy(countStatSet.AttributeCounts, ref AttributeCounts);
        CountStatHelper.Copy(countStatSet.RoleCounts, ref RoleCounts);
        CountStatHelper.Copy(countStatSet.ClassCounts, ref ClassCounts);
        CountStatHelper.Copy(countStatSet.RaceCounts, ref RaceCounts);
    }
    #endregion

    #region >>> publlic 메소드
    public void Clear()
    {
        CountStatHelper.Clear(AttributeCounts);
        CountStatHelper.Clear(RoleCounts);
        CountStatHelper.Clear(ClassCounts);
        CountStatHelper.Clear(RaceCounts);
    }

    /// <summary>
    /// count can be any int, so a negative count lowers the counter.
    /// </summary>
    public void AddAttributeCount(ClassAttribute attribute, int count = 1)
    {
        if ((int)attribute <= -1 || (int)attribute >= (int)ClassAttribute.MAX)
            return;
        if (AttributeCounts == null)
            AttributeCounts = new int[(int)ClassAttribute.MAX];

        AttributeCounts[(int)attribute] += count;
    }

    public void AddRoleCount(ClassRole role, int count = 1)
    {
        if ((int)role <= -1 || (int)role >= (int)ClassRole.MAX)
            return;
        if (RoleCounts == null)
            RoleCounts = new int[(int)ClassRole.MAX];

        RoleCounts[(int)role] += count;
    }

    public void AddClassCount(SytaVia.Class _class, int count = 1)
    {
        if ((int)_class <= 1 || (int)_class >= (int)SytaVia.Class.MAX)
            return;
        if (ClassCounts == null)
            ClassCounts = new int[(int)SytaVia.Class.MAX];

        ClassCounts[(int)_class] += count;
    }

    public void AddRaceCount(Race race, int count = 1)
    {
        if ((int)race <= -1 || (int)race >= (int)Race.MAX)
            return;
        if (RaceCounts == null)
            RaceCounts = new int[(int)Race.MAX];

        RaceCounts[(int)race] += count;
    }

    /// <summary>
    /// Returns 0 instead of throwing for an unknown condition, an array that was never written, or
    /// an index outside its length.
    /// </summary>
    public int GetCount(SkillTargetCondition cond, int enumIndex)
    {
        int[] counts = GetCounts(cond);
        if (counts == null)
            return 0;
        if (enumIndex < 0 || enumIndex >= counts.Length)
            return 0;

        return counts[enumIndex];
    }

    /// <summary>
    /// Unlike BonusStatSet.GetStats, this never allocates; it returns the field as it is, possibly
    /// null.
    /// </summary>
    private int[] GetCounts(SkillTargetCondition cond)
    {
        switch (cond)
        {
            case SkillTargetCondition.Attribute:
                return this.AttributeCounts;

            case SkillTargetCondition.Role:
                return this.RoleCounts;

            case SkillTargetCondition.Class:
                return this.ClassCounts;

            case SkillTargetCondition.Race:
                return this.RaceCounts;
        }

        return null;
    }
    #endregion

    #region ICloneable
    public object Clone()
    {
        return new CountStatSet(this);
    }
    #endregion
}

public static class CountStatHelper
{
    /// <summary>
    /// A null source zeroes dest in place instead of setting it to null.
    /// </summary>
    public static void Copy(int[] src, ref int[] dest)
    {
        if (src == null)
        {
            Clear(dest);
            return;
        }

        if (dest == null)
            dest = new int[src.Length];

        int length = src.Length;
        // Array.Copy throws ArgumentException if an existing dest is shorter than src; a newly
        // allocated dest always fits.
        Array.Copy(src, dest, length);
    }

    public static void Clear(int[] counts)
    {
        if (counts == null)
            return;

        for (int i = 0; i < counts.Length; i++)
            counts[i] = 0;
    }
}
