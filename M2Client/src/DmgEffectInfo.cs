using SytaVia;
using M2Share;
using UnityEngine;

/// <summary>
/// Queued damage display: who was hit, by whom, the result and value, and an optional skill effect.
/// </summary>
internal class DmgEffectInfo
{
    public ICombatable Owner;
    public SytaVia.ICombatInfo Attacker;
    public AttackResultInfo Result;
    public SkillFx Fx;
    public int Value;
    public bool Active;

    public void Init(ICombatable owner, SytaVia.ICombatInfo attacker, AttackResultInfo result, int value, SkillFx skillFx = null)
    {
        // Marks the entry as in use; Init fills every field so reused entries carry nothing over.
        Active = true;
        Owner = owner;
        Attacker = attacker;
        Result = result;
        Value = value;
        Fx = skillFx;
    }
}

/// <summary>
/// Queued buff or debuff display; ShowTime and IsDispel travel with the effect and stat.
/// </summary>
internal class DmgBuffInfo
{
    public ICombatable Owner;
    public SytaVia.ICombatInfo Attacker;
    public SytaVia.EffectType EffectType;
    public SytaVia.StatType StatType;
    public float ShowTime;
    public bool IsDispel;
    public bool Active;

    public void Init(ICombatable owner, SytaVia.ICombatInfo attacker, EffectType effectType, StatType statType, float showTime, bool isDispel = false)
    {
        Active = true;
        IsDispel = isDispel;
        Owner = owner;
        Attacker = attacker;
        EffectType = effectType;
        StatType = statType;
        ShowTime = showTime;
    }
}
