/*
 * Styles for floating damage and buff numbers.
 */
using UnityEngine;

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
    Skill_Dmg_B = 11,
    Normal_Dmg_B = 12,
    /// <summary>
    /// Alias that shares the value 7 with BuffEffect, so the two compare equal.
    /// </summary>
    Effect = BuffEffect,
}
