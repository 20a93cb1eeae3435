/*
 * Read-only skill collider description: id, owning SkillFxInfo, effect activation flag, damage
 * percent and hit enums.
 */
using UnityEngine;

public interface ISkillColliderInfo
{
    int Id { get; }
    SkillFxInfo Owner { get; }
    bool ActivateSkillEffect { get; }
    int DamagePercent { get; }
    HitType HitType { get; }
    HitForceType HitForceType { get; }
    HitProcessType HitProcessType { get; }
}
