using UnityEngine;

/// <summary>
/// None is 0, the default when no damage font type is set.
/// </summary>
public enum DamageFontType
{
    None,
    Normal,
    NormalEffect,
    Skill,
    SkillEffect,
    Buff,
    Debuff,
    BuffEffect,
    DebuffEffect,
    DispelBuffEffect,
    DispelDebuffEffect,
}
