/*
 * Extends ISkillEffectConstraintValue with a hit volume's pose, collider info, caster, skill data,
 * owning SkillFx, damage values and sync id, plus a post-hit callback.
 */
using UnityEngine;
using M2Client;

public interface ISkillCollider : ISkillEffectConstraintValue
{
    Vector3 Pos { get; }
    Quaternion Rot { get; }
    ISkillColliderInfo ColliderInfo { get; }
    ISkillCharacter Caster { get; }
    SkillData SkillData { get; }
    SkillFx Owner { get; }
    int DamagePercent { get; }
    int DamageId { get; }
    int SyncId { get; }

    void PostProcessSkillFxHit(ISkillFxCharacter target, bool comboSuccess, bool explosion);
}
