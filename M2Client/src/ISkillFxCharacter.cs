/*
 * Character surface that skill Fx works against: transform, a bone map keyed by string, model and
 * gender, stat, layer masks, pet and boss flags, weapon trails, and hit handling through
 * CheckSkillFxHit, WasHitFrom and LastHitCollider, with QueueFx and QueueHitFx accepting Fx
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public interface ISkillFxCharacter
{
    M2CombatCharacterBase Owner { get; }
    Transform Tm { get; }
    StageObjectKey ObjectKey { get; }
    Dictionary<string, Transform> BoneMap { get; }
    string ModelName { get; }
    Gender Gender { get; }
    CombatType CombatType { get; }
    UnitStat Stat { get; }
    int LayerMask { get; }
    int DamageLayerMask { get; }
    bool IsPet { get; }
    bool IsBoss { get; }
    bool ForceColliderHit { get; }
    /// <summary>
    /// LastHitCollider is the only settable member of this interface.
    /// </summary>
    Collider LastHitCollider { get; set; }
    SkillEffectSystem SkillEffectSystem { get; }
    bool IsAffectableFromOthersSkillEffect { get; }
    Xft.XWeaponTrail PrimaryWeaponTrail { get; }
    Xft.XWeaponTrail SecondaryWeaponTrail { get; }

    void UpdateWarpMainTarget(SkillFxData skillFxData);
    bool CheckSkillFxHit(ISkillCollider collider);
    void QueueFx(Fx fx);
    void QueueHitFx(Fx fx);
    bool WasHitFrom(int skillFxId, bool checkActivateSkillEffect, bool checkHitOnce);
}
