/*
 * A melee hit area for a skill effect: when fired it faces the caster's yaw plus a data offset,
 * spawns its visual effect and cast sound, and turns its facing at RotateSpeed as time passes.
 * UpdateTransform keeps both the previous and current facing and follows the attach bone or the
 * caster, and HitTestAll uses those to test targets as a pie slice (widened to cover the arc swept
 * since the last update) or as a plain sphere. Weapon trails on the caster's equipment are
 * configured and started in the JustFired state and faded in JustFinished through UpdateTrail.
 * Init sets data-based defaults, and StartFire overwrites the facing with the caster's yaw added.
 */
using System.Collections.Generic;
using UnityEngine;
using Xft;

public class SkillFxMelee : SkillFxCollider
{
    /// <summary>
    /// One static buffer shared by every instance for the overlap queries; Unity's NonAlloc query
    /// reports at most its 128 entries.
    /// </summary>
    private static Collider[] mColliderBuffer = new Collider[128];

    /// <summary>
    /// Facing angles in degrees around the Y axis: the fired facing, the current one, and the one
    /// from the previous UpdateTransform.
    /// </summary>
    private float mStartDirection;
    private float mDirection;
    private float mLastDirection;
    private Fx mFx;

    public SkillFxMelee()
    {
    }

    public SkillFxMeleeInfo MeleeInfo
    {
        get { return mInfo as SkillFxMeleeInfo; }
    }

    public SkillFxMeleeData Data
    {
        get { return MeleeInfo == null ? null : MeleeInfo.Data; }
    }

    public float Direction
    {
        get { return mDirection; }
    }

    public float LastDirection
    {
        get { return mLastDirection; }
    }

    public bool Init(SkillFxMeleeInfo info, SkillFx fx)
    {
        // Fails when the common collider setup fails, leaving the fields below unset.
        if (!InitCommon(info, fx))
        {
            return false;
        }
        // 좌표계 초기화
        mPos = Vector3.zero;
        mRot = Quaternion.identity;

        // Before firing the facing is the data's direction alone, without the caster's yaw.
        mStartDirection = Data.Direction;
        mDirection = mStartDirection;
        mLastDirection = mDirection;
        // StartTime is kept at least 0.001 s, so a start frame of 0 becomes 0.001.
        StartTime = Mathf.Max(Info.StartTime, 0.001f);
        EndTime = Info.EndTime;
        return true;
    }

    public override void Release()
    {
        base.Release();

        mFx = null;
    }

    public override void Prepare()
    {
        base.Prepare();
    }

    public override void StartFire()
    {
        base.StartFire();

        ISkillFxCharacter ch = mSkillFx.Character;
        // With no character the yaw is 0; e.g. a caster at yaw 90 and Data.Direction 30 give a
        // start facing of 120.
        float casterDirection = ch != null ? ch.Tm.rotation.eulerAngles.y : 0;

        mStartDirection = casterDirection + Data.Direction;
        mDirection = mStartDirection;
        mLastDirection = mStartDirection;

        // The flag passed to SpawnFx is the inverse of Data.FxUseBoneRotation.
        bool useBoneRotation = !Data.FxUseBoneRotation;
        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, SkillData);
        AnimationCurve fxSpeedCurve = Info.UseFxSpeedCurve ? Info.FxSpeedCurve : null;
        mFx =
            SkillFxHelper.SpawnFx(
                Info.Fx,
                mSkillFx, mSkillFx.Character,
                Data.FxBone, Data.FxCustomBone,
                useBoneRotation,
                Info.FxDelay,
                fxFlag,
                true, // always Inherit Ratio
                Data.FxInPlace,
                Info.FxOffset, Info.FxRotation,
                fxSpeedCurve,
                true // 사운드를 Collider 정보로 판단합니다.
            );
        // SpawnFx can return null, so scale is applied only to a spawned effect.
        if (mFx != null)
        {
            mFx.transform.localScale = Info.FxScale;
        }
        // 발동 사운드: 발동됐을때 바로 실행해도 됨
        if (Info.Sound != null && !string.IsNullOrEmpty(Info.Sound.Sound))
        {
            // Positions the collider on its bone or caster first, so the sound plays there rather
            // than at the zero position set in Init.
            UpdateTransform(0f);
            SkillFxHelper.PlaySound(this, Info.Sound, Pos);
        }
    }

    public override void StopFire(bool immediately = false)
    {
        // The base class always receives false; immediately only decides whether the visual effect
        // stops at once or just ends its loop.
        base.StopFire(false);

        if (mFx != null)
        {
            if (immediately)
            {
                mFx.Stop(true);
            }
            else
            {
                mFx.StopLooped();
            }
        }

        // Trail 정리
        UpdateTrail();
    }

    /// <summary>
    /// The facing is the start facing plus elapsed seconds times RotateSpeed; e.g. start 120,
    /// RotateSpeed 180, StartTime 0.25 and curTime 0.5 give 165. Position and rotation follow the
    /// bone if one is set, otherwise the caster, and stay unchanged if neither exists.
    /// </summary>
    public void UpdateTransform(float curTime)
    {
        // Rotation
        mLastDirection = mDirection;
        float elapsed = curTime - StartTime;
        mDirection = mStartDirection + elapsed * Data.RotateSpeed;
        // 오프셋은 HitTest에서 바로 쓰기 때문에 존재하는 값으로 설정만
        if (mBoneTm != null)
        {
            mPos = mBoneTm.position;
            mRot = mBoneTm.rotation;
        }
        else if (mSkillFx.Character != null)
        {
            mPos = mSkillFx.Character.Tm.position;
            mRot = mSkillFx.Character.Tm.rotation;
        }
    }

    // Implementations

    protected override void HitTestAll(int layerMask, List<ISkillFxCharacter> results)
    {
        // Results are emptied first so callers never see hits from an earlier test.
        results.Clear();
        SkillFxMeleeCollisionType collisionType = Data.CollisionType;
        switch (collisionType)
        {
            // None and Line collision types produce no hits here.
            case SkillFxMeleeCollisionType.None:
                break;
            case SkillFxMeleeCollisionType.Pie:
                {
                    Vector3 wantedCenter = Pos + Rot * Data.CollisionOffset;
                    // Radius is Data.Scale, multiplied by the caster's ScaleFactor when
                    // InheritScaleFactor is set.
                    float radius = Data.Scale * (Data.InheritScaleFactor ? Caster.ScaleFactor : 1);
                    int colliderCount = Physics.OverlapSphereNonAlloc(wantedCenter, radius, mColliderBuffer, layerMask);
                    for (int i = 0; i < colliderCount; ++i)
                    {
                        Collider collider = mColliderBuffer[i];
                        ISkillFxCharacter ch = GetCharacterFrom(collider);
                        // Colliders without a character, or characters rejected by
                        // HitTestPreCheck, are skipped.
                        if (ch == null || !HitTestPreCheck(ch))
                        {
                            continue;
                        }

                        Vector3 position;
                        float radiusM, radiusY;
                        GetBoundInfo(collider, out position, out radiusM, out radiusY);
                        // The height and angle tests measure from Pos, the bone or caster
                        // position, while the sphere query used the offset centre.
                        Vector3 diff = position - Pos;
                        float dy = Mathf.Abs(diff.y);
                        // Rejects targets too far apart vertically; with radiusY 1 and Height 0.5,
                        // a height gap of 2 fails.
                        if (dy > radiusY + Data.Height)
                        {
                            continue;
                        }
                        diff.y = 0;
                        float dist = diff.magnitude;

                        // A target whose bound radius already reaches Pos hits at any angle; past
                        // this point dist is greater than radiusM, which keeps the Asin argument
                        // below 1 and dist non-zero.
                        bool hit = (dist <= radiusM);
                        if (!hit)
                        {
                            float finalDegree, finalAngle;
                            if (Data.RotateSpeed == 0)
                            {
                                finalDegree = mDirection;
                                finalAngle = Data.Angle;
                            }
                            else
                            {
                                // A rotating pie is centred between the last and current facing
                                // and widened by the degrees swept; last 120, current 165 and
                                // Angle 60 give centre 142.5 and width 105.
                                finalDegree = (mDirection + mLastDirection) / 2;
                                float degreeDist = Mathf.Abs(mDirection - mLastDirection);
                                finalAngle = degreeDist + Data.Angle;
                            }

                            Vector3 character = diff.normalized;
                            Vector3 moveDir = Quaternion.Euler(0, finalDegree, 0) * Vector3.forward;
                            // Angle in radians between the facing and the flat direction to the
                            // target, clamped because rounding can push the dot product just
                            // outside Acos's range.
                            float value1 = Mathf.Acos(Mathf.Clamp(Vector3.Dot(moveDir, character), -1f, 1f));
                            // The allowed angle is half the pie width plus the angle the target's
                            // bound subtends; width 90 gives 0.785 rad, and radiusM 1 at dist 2
                            // adds asin 0.5 = 0.524, for 1.309 rad.
                            float value2 = finalAngle * Mathf.Deg2Rad * 0.5f;
                            value2 += Mathf.Asin(radiusM / dist);
                            hit = value1 <= value2;
                        }

                        if (hit)
                        {
                            // The collider that caused the hit is stored on the character for
                            // later use, such as closest-point lookups.
                            ch.LastHitCollider = collider;
                            results.Add(ch);
                        }
                    }
                }
                break;
            case SkillFxMeleeCollisionType.Line:
                break;
            case SkillFxMeleeCollisionType.Sphere:
                {
                    // A sphere hit needs only overlap and the pre-check, with no height or angle
                    // test.
                    Vector3 wantedCenter = Pos + Rot * Data.CollisionOffset;
                    float radius = Data.Scale * (Data.InheritScaleFactor ? Caster.ScaleFactor : 1);
                    int colliderCount = Physics.OverlapSphereNonAlloc(wantedCenter, radius, mColliderBuffer, layerMask);
                    for (int i = 0; i < colliderCount; ++i)
                    {
                        Collider collider = mColliderBuffer[i];
                        ISkillFxCharacter ch = GetCharacterFrom(collider);
                        if (ch == null || !HitTestPreCheck(ch))
                        {
                            continue;
                        }
                        ch.LastHitCollider = collider;
                        results.Add(ch);
                    }
                }
                break;
        }
    }

    protected override void ExplosionHitTestAll(int layerMask, List<ISkillFxCharacter> results)
    {
        // Melee colliders have no explosion, so the explosion test always returns an empty list.
        results.Clear();
    }

    // Implementation for Info linked method

    protected override Vector3 GetClosestPoint(Collider collider)
    {
        // For Pie and Sphere the contact point is the closest point on the collider to the offset
        // centre; other types fall back to the collider's transform position.
        SkillFxMeleeCollisionType collisionType = Data.CollisionType;
        switch (collisionType)
        {
            case SkillFxMeleeCollisionType.Pie:
                {
                    Vector3 wantedCenter = Pos + Rot * Data.CollisionOffset;
                    return VectorUtil.GetClosestPoint(collider, wantedCenter);
                }
            case SkillFxMeleeCollisionType.Sphere:
                {
                    Vector3 wantedCenter = Pos + Rot * Data.CollisionOffset;
                    return VectorUtil.GetClosestPoint(collider, wantedCenter);
                }
            default:
                break;
        }

        return collider.transform.position;
    }

    public void UpdateTrail()
    {
        // Only acts with a trail material configured and a live caster, and only in the JustFired
        // and JustFinished states, so calling it on other frames does nothing.
        if (string.IsNullOrEmpty(Data.TrailMaterial))
        {
            return;
        }

        ISkillFxCharacter caster = mSkillFx.Character;
        if (caster != null)
        {
            // 시작 시점, 종료 시점에만 설정/해제
            if (mState == SkillFxState.JustFired || mState == SkillFxState.JustFinished)
            {
                // The slot value is a flag set, so both weapon trails can be driven by one
                // collider.
                if (Data.TrailEquipSlot.HasFlag(SkillFxEquipSlot.Primary_Weapon))
                {
                    UpdateTrail(caster.PrimaryWeaponTrail);
                }
                if (Data.TrailEquipSlot.HasFlag(SkillFxEquipSlot.Secondary_Weapon))
                {
                    UpdateTrail(caster.SecondaryWeaponTrail);
                }
            }
        }
    }

    private void UpdateTrail(XWeaponTrail trail)
    {
        if (trail == null)
        {
            return;
        }

        if (mState == SkillFxState.JustFired)
        {
            // An already active trail keeps its current settings and is not restarted.
            if (!trail.IsActiveAndUnstopped)
            {
                trail.Scale = Data.TrailScale;
                trail.MyMaterial = ResourceMgr.LoadMaterial(Data.TrailMaterial, true);
                trail.MyColor = Data.TrailColor;
                trail.MaxFrame = Data.TrailMaxFrame;
                trail.Granularity = Data.TrailGranularity;
                trail.Curviness = Data.TrailCurviness;
                trail.Activate();
            }
        }
        else if (mState == SkillFxState.JustFinished)
        {
            // On finish the trail fades out over TrailFadeTime instead of being cut off.
            trail.StopSmoothly(Data.TrailFadeTime);
        }
    }

}
