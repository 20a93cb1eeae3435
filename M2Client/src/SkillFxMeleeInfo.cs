/*
 * Exposes SkillFxMeleeData through the SkillFxColliderInfo properties so generic collider code can
 * read melee settings. Frame counts are turned into seconds at 60 frames per second and
 * Euler-angle vectors into quaternions, while the explosion members return fixed empty values
 * because a melee collider never explodes. Init must have stored non-null data before most getters
 * are read, since they dereference Data directly; HasData reports whether that happened.
 */
using UnityEngine;

public class SkillFxMeleeInfo : SkillFxColliderInfo
{
    public SkillFxMeleeInfo()
    {
        
    }

    /// <summary>
    /// Null until Init receives non-null data; set only through Init.
    /// </summary>
    public SkillFxMeleeData Data { get; private set; }

    // overrides

    public override bool HasData
    {
        get { return Data != null; }
    }

    public override bool Collidable
    {
        // Only the None collision type counts as not collidable.
        get { return Data.CollisionType != SkillFxMeleeCollisionType.None; }
    }

    public override bool ActivateSkillEffect
    {
        get { return Data.ActivateSkillEffect; }
    }

    public override SkillFxBone Bone
    {
        get { return Data.Bone; }
    }

    public override string CustomBone
    {
        get { return Data.CustomBone; }
    }

    public override float StartTime
    {
        // Frames at 60 per second; a StartFrame of 30 gives 0.5 s.
        get { return Data.StartFrame / 60.0f; }
    }

    public override float EndTime
    {
        get { return Data.EndFrame / 60.0f; }
    }

    public override HitType HitType
    {
        get { return Data.HitType; }
    }

    public override HitForceType HitForceType
    {
        get { return Data.HitForceType; }
    }

    public override int DamagePercent
    {
        get { return Data.DamageRate; }
    }

    public override int HitGroup
    {
        get { return Data.HitGroup; }
    }

    public override bool Explosion
    {
        // Always false, matching SkillFxMelee's explosion test, which never reports hits.
        get { return false; }
    }

    public override HitProcessType HitProcessType
    {
        get { return Data.HitProcessType; }
    }

    public override string Fx
    {
        get { return Data.Fx; }
    }

    public override Vector3 FxOffset
    {
        get { return Data.FxOffset; }
    }

    public override Quaternion FxRotation
    {
        // The data holds Euler angles in degrees, converted to a rotation on every read.
        get { return Quaternion.Euler(Data.FxRotation); }
    }

    public override Vector3 FxScale
    {
        get { return Data.FxScale; }
    }

    public override float FxDelay
    {
        // A delay of 15 frames gives 0.25 s.
        get { return Data.FxDelayFrame / 60.0f; }
    }

    public override bool UseFxSpeedCurve
    {
        get { return Data.UseFxSpeedCurve; }
    }
    public override AnimationCurve FxSpeedCurve
    {
        get { return Data.FxSpeedCurve; }
    }

    public override string HitFx
    {
        get { return Data.HitFx; }
    }

    public override FxLinkType HitFxLinkType
    {
        get { return Data.HitFxLinkType; }
    }

    public override SkillFxHitFxLocation HitFxLocation
    {
        get { return Data.HitFxLocation; }
    }

    public override SkillFxBone HitFxBone
    {
        get { return Data.HitFxBone; }
    }

    public override bool HitFxInPlace
    {
        get { return Data.HitFxInPlace; }
    }

    public override Vector3 HitFxOffset
    {
        get { return Data.HitFxOffset; }
    }

    public override Quaternion HitFxRotation
    {
        get { return Quaternion.Euler(Data.HitFxRotation); }
    }

    public override float HitFxDelay
    {
        get { return Data.HitFxDelayFrame / 60.0f; }
    }

    public override bool UseHitFxSpeedCurve
    {
        get { return Data.UseHitFxSpeedCurve; }
    }

    public override AnimationCurve HitFxSpeedCurve
    {
        get { return Data.HitFxSpeedCurve; }
    }

    public override string ExplosionFx
    {
        // With no explosion, every explosion member returns a null or identity value.
        get { return null; }
    }

    public override Vector3 ExplosionFxOffset
    {
        get { return Vector3.zero; }
    }

    public override Quaternion ExplosionFxRotation
    {
        get { return Quaternion.identity; }
    }

    public override float ExplosionFxDelay
    {
        get { return 0f; }
    }

    public override bool UseExplosionFxSpeedCurve
    {
        get { return false; }
    }

    public override AnimationCurve ExplosionFxSpeedCurve
    {
        get { return null; }
    }

    public override SkillFxSound Sound
    {
        get { return Data.Sound; }
    }

    public override SkillFxSound HitSound
    {
        get { return Data.HitSound; }
    }

    //  Common

    public bool Init(SkillFxMeleeData data, SkillFxInfo owner, int skillFxInfoIndex, int colliderIndex)
    {
        // Packs both indices into one id that SkillFxManager.GetColliderInfoById can decode back
        // to this info.
        return Init(data, owner, SkillFxHelper.CombineColliderInfoId(skillFxInfoIndex, colliderIndex));
    }

    public bool Init(SkillFxMeleeData data, SkillFxInfo owner, int id)
    {
        // Id and Owner are stored even when the data is null and Init returns false.
        Id = id;
        Owner = owner;

        if (data == null)
        {
            return false;
        }

        // A zero FxScale is written back into the passed data as one, so the spawned effect is
        // never scaled to nothing.
        if (VectorUtil.IsZero(data.FxScale))
        {
            data.FxScale = Vector3.one;
        }

        Data = data;

        return true;
    }
}
