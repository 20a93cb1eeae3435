/*
 * Builds per-hit attack results on the client by handing the damage math to SharedCombatCalculator
 * and wrapping its CombatDamageResultData in AttackResultInfo. The skill-character overload of
 * CalculateComboDamage gathers first activation, the elapsed level tick and the collider's damage
 * percent. It then calls the lower-level overload, which adds the current battlefield type and
 * copies the seeds from the result. CalculateProtectDamage applies the defense step on its own,
 * from the target's and attacker's stats.
 */
using System;
using SytaVia;
using UnityEngine;

public class AttackResultInfo 
{
    public AttackResult Type;
    public int DamagePercent;
    public int DamageBeforeDef;
    public int DamageDefendedRate;
    public int SkillId;
    public int EffectIndex;
    public int AttributeBonusPercent;
    public int StartSeed;
    public int PrevSeedUpdateCount;
    public int StiffRandom;
    public bool FirstActivation;
    public ISkillCollider SkillCollider;
    public CalculateProcess CalculateProcess;
    public NoDefResult NoDefType;    
    public bool IsTemporal;

    /// <summary>
    /// Direct result with neutral defaults: 100 for DamagePercent and StiffRandom, -1 for a skill
    /// ID or effect index not supplied, and no defense bypass.
    /// </summary>
    public AttackResultInfo( AttackResult type, int skillId = -1, int skillEffectIndex = -1, bool isTemporal = false )
    {
        Type                  = type;
        DamagePercent         = 100;
        DamageBeforeDef       = 0;
        NoDefType             = NoDefResult.NONE;
        SkillId               = skillId;
        EffectIndex           = skillEffectIndex;
        AttributeBonusPercent = 0;
        StartSeed             = 0;
        StiffRandom           = 100;
        SkillCollider         = null;
        IsTemporal            = isTemporal;
    }

    /// <summary>
    /// Copies the calculator's outcome; SkillId and EffectIndex stay -1 here. SkillCollider is set
    /// only when the result's UserObject is an ISkillCollider, since the as cast yields null
    /// otherwise.
    /// </summary>
    public AttackResultInfo( CombatDamageResultData data, int startSeed, int seedUpdateCount )
    {
        FirstActivation       = data.FirstActivation;
        Type                  = data.Type;
        DamagePercent         = data.DamagePercent;
        DamageDefendedRate    = data.DamageDefendedRate;
        NoDefType             = data.NoDefType;
        SkillId               = -1;
        EffectIndex           = -1;
        StartSeed             = startSeed;
        PrevSeedUpdateCount   = seedUpdateCount;
        StiffRandom           = data.StiffRandom;
        CalculateProcess      = data.ProcessType;
        IsTemporal            = false;

        if ( data.UserObject != null )
        {
            SkillCollider     = data.UserObject as ISkillCollider;
        }
        AttributeBonusPercent = data.AttributeBonusPercent;
    }

    /// <summary>
    /// Runs the data constructor first, then overwrites SkillId, EffectIndex and FirstActivation
    /// with the effect's own values, so the effect's FirstActivation replaces the one copied from
    /// ResultData.
    /// </summary>
    public AttackResultInfo( InstantEffectResult effectResult )
    : this( effectResult.ResultData, effectResult.SkillStartSeed, effectResult.PrevSeedUpdateCount )
    {
        SkillId           = effectResult.SkillId;
        EffectIndex       = effectResult.EffectIndex;
        FirstActivation   = effectResult.FirstActivation;
    }
}

public static class GDamageHelper
{ 
    public static AttackResultInfo CalculateComboDamage( ISkillCharacter attacker, ISkillCharacter target, ISkillCollider collider,  out int damage )
    {
        bool firstActivation = SkillEffectHelper.IsFirstActivation( collider, target );
        int elapsedTick = 0;
        // Without a running LevelController the tick stays 0.
        if ( LevelController.Instance != null )
        {
            elapsedTick = LevelController.Instance.GetElapasedTick(); 
        }
        // attacker.Attribute fills both attribute arguments.
        AttackResultInfo resultInfo = CalculateComboDamage( attacker, target, attacker.Attribute, collider.DamagePercent, firstActivation, attacker.Attribute, out damage, elapsedTick, collider );
        
        return resultInfo;
    }

    public static AttackResultInfo CalculateComboDamage( ICombatInfo attacker, ICombatInfo target, ClassAttribute attackerAttr, int damagePercent, bool firstActivation, ClassAttribute attribute, out int damageResult, int elapsedTick, ISkillCollider collider )
    {
        CombatDamageResultData data = SharedCombatCalculator.CalculateComboDamage( attacker, target, attackerAttr, damagePercent, firstActivation, GBattleZoneHelper.GetCurrentBattleFieldType(), elapsedTick, collider );

        // Only FinalDamage is passed out; the rest of the outcome travels in the returned
        // AttackResultInfo.
        damageResult = data.FinalDamage;

        AttackResultInfo resultInfo = new AttackResultInfo( data, data.AttackStartSeed, data.PrevSeedUpdateCount );
        
        return resultInfo;
    }

    public static int CalculateProtectDamage( int damage_before_def, ISkillCharacter attacker, ISkillCharacter target, NoDefResult noDef, int damagePercent, out int defendedRate )
    {
        // Target DEF and attacker DEF_PENETRATION are truncated to int before the defense step;
        // the defended rate comes back through the out parameter.
        return SharedCombatCalculator.CalculateDamageAfterDef( damage_before_def, attacker, target, noDef, (int)target.Stat.DEF, target.DEF_REQ, (int)attacker.Stat.DEF_PENETRATION, damagePercent, GBattleZoneHelper.GetCurrentBattleFieldType(), out defendedRate );
    }
}
