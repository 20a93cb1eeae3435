/*
 * Extends ICombatInfo with the skill-facing surface of a combat unit: transform, owner, base and
 * current UnitStat, level, combo and layer values, plus the calls skill effects make on it for
 * damage, heal, dispel, resurrect, summon, spawn, teleport, damage-state flags and effect
 * lifecycle callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public interface ISkillCharacter : ICombatInfo
{
    Transform Tm { get; }
    M2CombatCharacterBase Owner { get; }
    string InstanceName { get; }
    CombatType CombatType { get; }
    UnitStat BaseStat { get; }
    UnitStat Stat { get; }
    int Level { get; }
    int CurComboIndex { get; }
    int TargetChangeRate { get; }
    float ScaleFactor { get; }
    SkillEffectSystem SkillEffectSystem { get; }
    int IntLayer { get; }

    /// <summary>
    /// ProcessDamage receives the AttackResultInfo and, separately, an int damage and
    /// AttackProcessFlags.
    /// </summary>
    void ProcessDamage(ICombatInfo attacker, AttackResultInfo result, int damage, AttackProcessFlags flags);
    void ProcessHeal(ICombatInfo caster, int amount);
    void ResetToBaseStat();
    void ApplyAllStats();
    bool WasHitFrom(int skillFxId, bool checkActivateSkillEffect, bool checkHitOnce);
    void DispelBuff(int count);
    void DispelDebuff(int count);
    void ProcessResurrect(int amount);
    void ProcessSummonPet(int skillId, bool sync);
    void ProcessSpawnMonster(InstantEffectResult effectResult);
    void ResetSkillCoolTime(InstantEffectResult effectResult);
    void ProcessTeleport(int amount, int angle);
    bool IsDisableCced();

    /// <summary>
    /// All three damage-state members share a DamageType key; only Add and Get return a bool.
    /// </summary>
    bool AddDamageState(DamageType type);
    void RemoveDamageState(DamageType type);
    bool GetDamageState(DamageType type);

    /// <summary>
    /// Returns a List of int values selected by a CalculateProcess value.
    /// </summary>
    List<int> GetNotAvailablePassiveSkillSnapshot(CalculateProcess processType);

    void SpawnInstantHitFx(ISkillCollider collider);
    void SpawnTemporalHitFx(ISkillColliderInfo colliderInfo);

    /// <summary>
    /// Callbacks for skill-effect events: failure, begin, end, apply, a successful hit on a target,
    /// and dispel.
    /// </summary>
    void OnSkillEffectFailed(FailureEffectResult effect);
    void OnBeginSkillEffect(ISkillEffect effect);
    void OnEndSkillEffect(ISkillEffect effect);
    void OnApplySkillEffect(ISkillEffect effect);
    void OnSuccessSkill(ISkillCollider collider, ISkillCharacter target);
    void OnDispelEffect(ISkillEffect effect);
}
