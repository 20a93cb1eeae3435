/*
 * Acts as a skill collider with no owning skill effect. Its position and rotation follow the
 * caster's transform, and damage is fixed at 100 percent. Its damage, sync and skill effect ids
 * are all 0, which DamageSystem's hit checks treat as already matched.
 */
using UnityEngine;

public class FallbackSkillCollider : ISkillCollider, ISkillEffectConstraintValue
{
    public FallbackSkillCollider(ISkillColliderInfo colliderInfo, ISkillCharacter caster, M2Client.SkillData skillData)
    {
        ColliderInfo = colliderInfo;
        Caster = caster;
        SkillData = skillData;
    }

    #region ISkillCollider

    public Vector3 Pos { get { return Caster.Owner.Tm.position; } }
    public Quaternion Rot { get { return Caster.Owner.Tm.rotation; } }
    public ISkillColliderInfo ColliderInfo { get; private set; }
    public ISkillCharacter Caster { get; private set; }
    public SytaVia.CombatType CombatType { get { return Caster.CombatType; } }
    public M2Client.SkillData SkillData { get; private set; }
    public SkillFx Owner { get { return null; } }
    public int DamagePercent { get { return 100; } }
    public int DamageId { get { return 0; } }
    public int SyncId { get { return 0; } }
    public int SkillFxId { get { return 0; } }
    public bool ActivateSkillEffect { get { return true; } }

    public void PostProcessSkillFxHit(ISkillFxCharacter target, bool comboSuccess, bool explosion)
    {
        // A hit effect spawns only on a successful combo against a target that is also an
        // ISkillCharacter; the explosion flag is not used.
        if (comboSuccess)
        {
            ISkillCharacter hero = target as ISkillCharacter;
            if (hero != null)
                hero.SpawnTemporalHitFx(ColliderInfo);
        }
    }

    #endregion
}
