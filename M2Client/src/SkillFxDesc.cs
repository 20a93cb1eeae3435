/*
 * Wraps one SkillFxInfo. On construction it preloads the effects and sounds that the data
 * references, and it derives an AI attack range from the melee and ammo entries. GetRange later
 * scales that range and adds animation travel distance, unless warp or data flags override this.
 */
using UnityEngine;

public class SkillFxDesc
{
    public SkillFxInfo Info;
    public bool IsMelee;

    private float mRange = float.MaxValue;
    private bool mRangeInheritScaleFactor;

    /// <summary>
    /// info and its Data must be non-null because BuildAiHint reads Data without checks; Info is
    /// assigned first because Data reads through it.
    /// </summary>
    public SkillFxDesc(SkillFxInfo info)
    {
        Info = info;
        BuildAiHint();
    }

    public SkillFxData Data { get { return Info == null ? null : Info.Data; } }

    public bool IsHomingAttack { get { return Info.HomingAmmoCount > 0; } }

    public float ActionCancellableTime { get { return Data == null ? 0f : Data.CancelFrameTime; } }

    /// <summary>
    /// True only for SKILL_CENTER_CAMERA_ANIM with at least one camera entry, or for FBX_ANIMATION
    /// with a file name that passes the check; every other play type returns false.
    /// </summary>
    public bool HasSkillFxCameraData()
    {
        if (Data == null) return false;

        if (Data.CameraPlayType == SkillFxCameraPlayType.SKILL_CENTER_CAMERA_ANIM)
        {
            if (Data.Cameras == null || Data.Cameras.Count <= 0) return false;
        }
        else if (Data.CameraPlayType == SkillFxCameraPlayType.FBX_ANIMATION)
        {
            if (Data.CameraFbxAnimationFileName.IsNullOrEmtpyOrZero())
                return false;
        }
        else
            return false;

        return true;
    }

    public float GetRange(M2CombatCharacterBase character)
    {
        float scaleFactor = character.ScaleFactor;
        float additaionlRangeDistance = character.AnimSystem.GetAnimationMoveDistance(Data.MotionName);

        return GetRange(scaleFactor, additaionlRangeDistance);
    }

    /// <summary>
    /// A warp attack with positive WarpFindRange returns that value as is. Otherwise, a stored
    /// range of 2 with scale inheritance, scale 1.5 and move distance 0.5 gives 2 * 1.5 + 0.5 =
    /// 3.5, and IgnoreAnimationDistance drops the 0.5.
    /// </summary>
    public float GetRange(float scaleFactor, float additaionlRangeDistance)
    {
        if (Data.WarpAttack && Data.WarpFindRange > 0f)
            return Data.WarpFindRange;

        float mrange = mRange * (mRangeInheritScaleFactor ? scaleFactor : 1f);

        if (Data.IgnoreAnimationDistance) return mrange;

        return mrange + additaionlRangeDistance;
    }

    // -- Private --
    private void BuildAiHint()
    {
        const bool cWasMelee = true;
        
        // Reset so the smallest-range search starts from MaxValue.
        mRange = float.MaxValue;
        IsMelee = false;

        // Reserve1
        SkillFxManager.AddSkillFxToReserveList(Data.CastFx, 1);
        SkillFxManager.AddSkillFxToReserveList(Data.StatusFx, 3);
        SkillFxManager.AddSkillFxToReserveList(Data.IndicatorFx, 1);

        // Melee
        if (Data.Melees != null)
        {
            for (int ii = 0; ii < Data.Melees.Count; ++ii)
            {
                SkillFxMeleeData meleeData = Data.Melees[ii];
                SkillFxManager.AddHitFxToReserveList(meleeData.HitFx);
                SkillFxManager.AddSkillFxToReserveList(meleeData.Fx, 1);

                // Sounds load only while the sound effect option is on at construction time.
                if (OptionData.Instance.SoundEffect)
                {
                    ResourceMgr.LoadSoundEffect(meleeData.Sound.Sound);
                    ResourceMgr.LoadSoundEffect(meleeData.HitSound.Sound);
                }

                // Entries without collision still get their effects preloaded, but they don't
                // count toward IsMelee or the range.
                if (meleeData.CollisionType == SkillFxMeleeCollisionType.None)
                    continue;

                IsMelee |= cWasMelee;

                float range = meleeData.Scale;
                // The strict comparison keeps the first of several equal ranges along with its
                // InheritScaleFactor flag.
                if (mRange > range)
                {
                    mRange = range;
                    mRangeInheritScaleFactor = meleeData.InheritScaleFactor;
                }
            }
        }

        // Ammo
        if (Data.Ammos != null)
        {
            for (int ii = 0; ii < Data.Ammos.Count; ++ii)
            {
                SkillFxAmmoData ammoData = Data.Ammos[ii];
                SkillFxManager.AddHitFxToReserveList(ammoData.HitFx);
                SkillFxManager.AddSkillFxToReserveList(ammoData.Fx, 1);
                SkillFxManager.AddSkillFxToReserveList(ammoData.ExplosionFx, 1);

                if (OptionData.Instance.SoundEffect)
                {
                    ResourceMgr.LoadSoundEffect(ammoData.Sound.Sound);
                    ResourceMgr.LoadSoundEffect(ammoData.HitSound.Sound);
                }

                if (ammoData.CollisionType == SkillFxAmmoCollisionType.None)
                    continue;

                float range = ammoData.Range;

                if (mRange > range)
                {
                    mRange = range;
                    // Ammo ranges never scale with the character.
                    mRangeInheritScaleFactor = false;
                }
            }
        }


        // ForceAIRange above 0 replaces the computed value. Otherwise a range of 1.5 or less, or
        // no colliding entry, becomes 1.5; for example, melee Scale 1.0 and ammo Range 6 give 1.0,
        // which is raised to 1.5.
        if (Data.ForceAIRange > 0f)
            mRange = Data.ForceAIRange;
        else if (mRange == float.MaxValue || mRange <= 1.5f)
            mRange = 1.5f;
    }
}
