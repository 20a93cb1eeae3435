/*
 * Defines the key that names one kind of stat bonus, a value that pairs such a key with an amount,
 * and a comparer that treats two keys as equal only when every field matches. Keys are mutable
 * classes with no equality of their own. Dictionaries that merge bonuses by key must be built with
 * AddStatSpecialComparer. A key must not be changed while it is stored in one of these
 * dictionaries, because its hash would then no longer match its bucket.
 */
using System.Collections.Generic;
using SytaVia;
using M2;

public class AddStatKey
{
    public AddStatKey() { }

    public AddStatKey(StatType statType, StatType baseStatType, StatValueType valueType, SkillTargetCondition targetCondition = SkillTargetCondition.NONE, int targetTypeIndex = -1,
        SkillTargetCondition countCondition = SkillTargetCondition.NONE, int countTypeIndex = -1, bool stackCheck = false)
    {
        StatType = statType;
        BaseStatType = baseStatType;
        ValueType = valueType;
        TargetCondition = targetCondition;
        TargetTypeIndex = targetTypeIndex;
        CountCondition = countCondition;
        CountTypeIndex = countTypeIndex;
        StackCheck = stackCheck;
    }

    /// <summary>
    /// Uses statType as both StatType and BaseStatType; both index parameters default to -1 and
    /// both conditions default to NONE.
    /// </summary>
    public AddStatKey(StatType statType, StatValueType valueType, SkillTargetCondition targetCondition = SkillTargetCondition.NONE, int targetTypeIndex = -1,
        SkillTargetCondition countCondition = SkillTargetCondition.NONE, int countTypeIndex = -1, bool stackCheck = false) : this(statType, statType, valueType, targetCondition, targetTypeIndex, countCondition, countTypeIndex, stackCheck) { }

    /// <summary>
    /// Copies field by field, so later changes to either key leave the other unchanged.
    /// </summary>
    public AddStatKey(AddStatKey key) : this(key.StatType, key.BaseStatType, key.ValueType, key.TargetCondition, key.TargetTypeIndex, key.CountCondition, key.CountTypeIndex, key.StackCheck) { }

    public StatType StatType;
    public StatType BaseStatType;
    public StatValueType ValueType;
    public SkillTargetCondition TargetCondition;
    public int TargetTypeIndex;
    public SkillTargetCondition CountCondition;
    public int CountTypeIndex;
    public bool StackCheck;
}

public class AddStatValue
{
    public AddStatKey Key;
    public M2Int Value;

    /// <summary>
    /// Both properties read through Key, so they throw if Key is null.
    /// </summary>
    public StatType StatType { get { return Key.StatType; } }
    public StatValueType ValueType { get { return Key.ValueType; } }

    public AddStatValue(AddStatKey key, M2Int value)
    {
        Key = key;
        Value = value;
    }
}
public class AddStatSpecialComparer : IEqualityComparer<AddStatKey>
{
    public AddStatSpecialComparer()
    {

    }

    /// <summary>
    /// Compares all eight fields; Equals and GetHashCode must stay in step, so a field added to the
    /// key has to be added to both.
    /// </summary>
    public static bool CheckEquals(AddStatKey x, AddStatKey y)
    {
        return x.StatType == y.StatType && x.BaseStatType == y.BaseStatType && x.ValueType == y.ValueType && x.TargetCondition == y.TargetCondition && x.TargetTypeIndex == y.TargetTypeIndex && x.CountCondition == y.CountCondition && x.CountTypeIndex == y.CountTypeIndex && x.StackCheck == y.StackCheck;
    }

    public bool Equals(AddStatKey x, AddStatKey y)
    {
        return CheckEquals(x, y);
    }

    public int GetHashCode(AddStatKey x)
    {
        // Multiplication binds tighter than ^, so each field is scaled by its own factor before
        // the XORs. Each condition is folded with its index as condition + index * 5; for example,
        // condition 2 with index 3 gives 17 before scaling.
        return (int)x.StatType * 797 ^ (int)x.BaseStatType * 23911 ^ (int)x.ValueType ^ ((int)x.TargetCondition + x.TargetTypeIndex * 5) * 717331 ^
            ((int)x.CountCondition + x.CountTypeIndex * 5) * 2152001 ^ (x.StackCheck ? 257 : 0);
    }
}
