/*
 * Moves a skill projectile each frame along a straight, speed-curved, arched or homing path from a
 * bone position, keeps its spawned effect on it, and finds what it hits. StartFire aims from the
 * caster's rotation plus Data.Angle, samples the start point and spawns the Fx. UpdateTransform is
 * then called each frame to advance mPos, hold ground ammo at its start height above terrain, and
 * end the flight on an environment hit. LastPos/LastRot and Pos/Rot bracket each frame's step;
 * HitTestAll sweeps a sphere or capsule between them, and ExplosionHitTestAll overlaps a sphere at
 * the last hit point. Both tests fill static 128-entry buffers, so extra hits are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillFxAmmo : SkillFxCollider
{
    // Member
    private float mRadius;

    private Vector3 mStartPosition;
    private Vector3 mDirection;
    private Vector3 mLastVelocity;
    /// <summary>
    /// Flight fraction from the previous UpdateTransform; homing mode compares against it to get
    /// this frame's speed-curve slope and height change.
    /// </summary>
    private float mLastNormalizedProjectTime;
    /// <summary>
    /// Start height above terrain for ground ammo, at least 0.1; -1 means no terrain lay within 10
    /// units below the start, which turns ground following off.
    /// </summary>
    private float mHeightFromGround;
    /// <summary>
    /// Set by SuppressFire while already firing; makes a later StartFire return without aiming or
    /// spawning anything.
    /// </summary>
    private bool mSuppresFire;

    private Fx mFx;
    /// <summary>
    /// Tag of a one-shot effect whose despawn ends the flight in UpdateFxTransform; null when the
    /// effect was forced to loop instead.
    /// </summary>
    private Fx.Tag mStopByFxTag;

    /// static member
    private static Collider[] mColliderBuffer = new Collider[128];
    /// <summary>
    /// Shared by every instance; each cast refills it and HitTestAll reads it straight away, before
    /// another cast can overwrite it.
    /// </summary>
    private static RaycastHit[] mRaycastHitBuffer = new RaycastHit[128];

    public SkillFxAmmo()
    {
    }

    // Getter/Setter
    public SkillFxAmmoInfo AmmoInfo
    {
        get { return mInfo as SkillFxAmmoInfo; }
    }

    public SkillFxAmmoData Data
    {
        get { return AmmoInfo == null ? null : AmmoInfo.Data; }
    }

    public float Radius
    {
        get { return mRadius; }
    }

    public float ProjectTimeLength
    {
        // Range divided by Speed, or 0 for instant or non-positive-speed ammo; e.g. Range 20 and
        // Speed 10 give a 2 second flight.
        get { return AmmoInfo.ProjectTimeLength; }
    }

    public Vector3 StartPosition
    {
        get { return mStartPosition; }
    }

    public Vector3 LastVelocity
    {
        get { return mLastVelocity; }
    }

    public Vector3 LastPos { get; private set; }

    public Quaternion LastRot { get; private set; }    // 마지막 회전

    public Vector3 LastHitPos { get; private set; }    // Hit Test 에 사용된 좌표(충돌좌표)

    public bool Init(SkillFxAmmoInfo info, SkillFx fx)
    {
        if (!InitCommon(info, fx))
            return false;
		
		mPos = Vector3.zero;
        mRadius = Data.Radius;
        mLastVelocity = Vector3.zero;
        mLastNormalizedProjectTime = 0;
        mHeightFromGround = 0;

        // Clamped to at least 0.001, so a fire frame of 0 still gives a positive start time.
        StartTime = Mathf.Max(Info.StartTime, 0.001f);
        EndTime = Info.EndTime;
        // Non-penetrating ammo hits at least once (HitCount 0 becomes 1); penetrating ammo gets
        // 1000 hits, the same cap ForcePenetration sets.
        mMaxHitCount = Data.Penetrate == false ? Mathf.Max(Data.HitCount, 1) : 1000;
        mSuppresFire = false;
        mStopByFxTag = null;

        return true;
    }

    public override void Release()
    {
        base.Release();

        mFx = null;
        mStopByFxTag = null;
    }

    // 모든 개체를 관통
    public void ForcePenetration()
    {
        mMaxHitCount = 1000;
    }

    // 준비완료
    public override void Prepare()
    {
        base.Prepare();
        mNoTargetCollision = Data.NoTargetCollision;
    }

    // 진행 방향 계산
    private void CalculateDirection()
    {
        ISkillFxCharacter character = mSkillFx.Character;
        Quaternion rot = character == null ? Quaternion.identity : character.Tm.rotation;
        // Data.Angle yaws the shot around world up on top of the caster's rotation; with no
        // character the angle is measured from world forward.
        mRot = Quaternion.Euler(0, Data.Angle, 0) * rot;

        mDirection = mRot * Vector3.forward;
    }

    // 발사
    public override void StartFire()
    {
        if (mSuppresFire)
        {
            return;
        }

        // Direction must be set before SampleStartPosition, which for zero flight time calls
        // UpdateTransform and moves the ammo along mDirection.
        CalculateDirection();
        base.StartFire();
        SampleStartPosition();

        // Resets the previous-frame pose to the current one so the first swept hit test starts
        // where the ammo now is.
        LastPos = mPos;
        LastRot = mRot;
        LastHitPos = Vector3.zero;
        
        // Fx 생성
        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFxAmmo, SkillData);

        AnimationCurve curve = Info.UseFxSpeedCurve ? Info.FxSpeedCurve : null;
        mFx = SkillFxHelper.SpawnFx(Info.Fx, mSkillFx, mSkillFx.Character, SkillFxBone.None, true, Info.FxDelay, fxFlag, false, false, Info.FxOffset, Info.FxRotation, curve, false);
        if (mFx != null)
        {
            mFx.transform.localScale = Info.FxScale;

            // The effect stays one-shot only when the ammo has no collider, every element is an
            // Xffect and none loops; its despawn then ends the ammo. Otherwise it loops so it
            // lasts the whole flight.
            bool directionUpdate = Data.CollisionType == SkillFxAmmoCollisionType.None && mFx.AreAllElementsXffect() && !mFx.IsAnyElementLoop();
            if (directionUpdate)
            {
                // 파티클 중단을 위해
                mStopByFxTag = mFx.TrackTag;
            }
            else
            {
                // 방향 업데이트 / Fx 가 사라진 후에도 발사체 계속 유지해야하는 경우는 Loop 필수
                mFx.SetLoop(true);
            }

            // Called with true before Play so the effect starts at the ammo's pose.
            UpdateFxTransform(true);
            mFx.Play();
        }

        SkillFxHelper.PlaySound(this, Info.Sound, Pos);
    }

    // 첫 시작좌표 계산
    public void SampleStartPosition()
    {
        if (mBoneTm == null)
            return;

        mStartPosition = mBoneTm == null ? Vector3.zero : mBoneTm.position;
        if (Data.Ground)
        {
            //지면과 하늘 모두에서 충돌해야한다(10미터 이상 높은곳에서 스킬이 나가진 않겠지)
            Vector3 groundPos = mStartPosition;
            // The probe reaches only 10 units down; terrain lower than that leaves
            // mHeightFromGround at -1.
            groundPos.y -= 10.0f;

            if (CheckEnvironmentCollision(mStartPosition, ref groundPos))
            {
                // E.g. a bone at y 1.5 over ground at y 0 gives 1.5; a start on or below the hit
                // point is clamped to 0.1.
                mHeightFromGround = Mathf.Max(mStartPosition.y - groundPos.y, 0.1f);
            }
            else
            {
                mHeightFromGround = -1;
            }
        }

        mPos = mStartPosition;

        // 사정거리가 없는 경우, 속도값이 0이 되므로 NAN 에러가 발생 하게 된다. 
        // 그대로 캐릭터 위치를 사용하다. 
        bool noAmmo = (ProjectTimeLength == 0);
        if (noAmmo)
        {
            // 강제로 초기 위치를 설정함으로써 ApplyUpdateTarget() 에서 무조건 명중처리
            UpdateTransform(StartTime);
        }
    }

    // 발사중지
    public override void StopFire(bool immediately = false)
    {
        base.StopFire(false);        // 데미지를 주기 않은 대상에도 데미지를 주기 위해서 false

        if (mFx != null)
        {
            mFx.Stop(immediately);
            // Penetrating effects keep drifting at the ammo's last velocity after a normal stop;
            // an immediate stop or non-penetrating effect doesn't.
            if (immediately == false && Data.FxPenetrate == true)
            {
                mFx.SetSpeed(mLastVelocity);
            }
            // Dropping the reference makes UpdateFxTransform return early for the rest of the
            // flight.
            mFx = null;
        }

        mStopByFxTag = null;
    }

    // 발사 중단
    public void SuppressFire()
    {
        // While firing, the flag only blocks a future StartFire; otherwise the ammo is stopped and
        // its pending hits are flushed at once.
        if (SkillFxHelper.IsFiring(this.mState))
        {
            mSuppresFire = true;
        }
        else
        {
            StopFire();
            FlushHitInfo();
        }
    }

    // 호밍이면 타겟이 가능한지 체크
    public void CheckTarget()
    {
        // A dead homing target is dropped, and outside sync contents the owner is asked to choose
        // a new one; in sync contents the ammo is left without a target.
        if (Data.Homing)
        {
            if (mTarget != null)
            {
                M2CombatCharacterBase chara = mTarget as M2CombatCharacterBase;
                if (chara.IsAlive == false)
                {
                    // 타겟이 없는 상태로 전환한다.
                    Target = null;
                }
            }

            // 타겟이 타겟이 없는 탄도인 경우
            if (mTarget == null)
            {
				// [c1120] 멀티플레이 컨텐츠가 아닐때만
				if (!GBattleZoneHelper.IsSyncContents())
				{
					// 다른 타겟 설정
					Owner.SetNextAmmoTarget(this);
				}
            }
        }
    }

    // 타겟 VFX가 취소되었을 시
    protected override void OnCheckSkillFxHitFailed(ISkillFxCharacter target)
    {
        if (Target == target)
        {
            Target = null;
        }
    }

    // 좌표 계산
    public void UpdateTransform(float curTime)
    {
        // Saves the previous pose first; HitTestAll sweeps from LastPos/LastRot to the pose
        // computed below, covering the whole step between frames.
        LastPos = mPos;
        LastRot = mRot;

        Vector3 targetPos = Vector3.zero;
        float elapsedTime = curTime - StartTime;
        float projectTimeLength = ProjectTimeLength;
        // Frame step scaled by Owner.Speed; when it is 0, the velocity update below is skipped.
        float frameTime = Time.deltaTime * Owner.Speed;

        // NAN 에러 방지
        bool noAmmo = (projectTimeLength == 0);
        if (noAmmo)
        {
            // Zero flight time jumps straight to full range along mDirection instead of dividing
            // by zero.
            targetPos = this.mStartPosition + this.mDirection * Data.Range;
        }
        else
        {
            // Fraction of the flight elapsed, e.g. 0.5 s into a 2 s flight gives 0.25; it isn't
            // clamped, so it passes 1 once the flight time is over.
            float normalizedProjectTime = elapsedTime / projectTimeLength;

            // 호밍일때만
            bool isUpdateTargetPosition = Data.Homing && mInitiallyTargeted;
            // Homing steps from the current position each frame; otherwise the position is
            // recomputed from the start point, so no error builds up.
            if (isUpdateTargetPosition)
            {
                // 이번 프레임에 이동하려는 거리
                float increment = Data.Speed;
                if (Data.UseSpeedCurve && Data.SpeedCurve != null && normalizedProjectTime != mLastNormalizedProjectTime)
                {
                    // 이전 프레임에 이동한 거리
                    float prevProjectDist = Data.SpeedCurve.Evaluate(mLastNormalizedProjectTime);

                    // 이번 프레임에 이동한 거리
                    float curProjectDist = Data.SpeedCurve.Evaluate(normalizedProjectTime);

                    // Scales the base speed by the curve's slope over this frame; e.g. curve
                    // values 0.2 to 0.3 across fractions 0.1 to 0.15 give slope 2, doubling Speed.
                    increment *= (curProjectDist - prevProjectDist) / (normalizedProjectTime - mLastNormalizedProjectTime);
                }

                // 타겟을 향하는 단위 방향 벡터
				Vector3 targetDir = (mTargetTm == null ? mLastVelocity.normalized : (mTargetTm.position - mPos).normalized);
				
				// [c]1120 : 호밍 처리 개선
				// 회전해야하는 각도
				float angleDiff = Vector3.Dot(mDirection, targetDir);
				// 회전 보정 계수
				float correctionFactor = Mathf.Max(1.0f, (1.0f - angleDiff) * 2.0f);  // correctionFactor : 미세하게 보정, 큰 차이에 대해서는 더 강하게 보정
				// 이번 프레임에서의 최대 회전각
				float maxDegreesDelta = 0.523599f/*PI F/6*/ * increment * correctionFactor * frameTime;  // maxDegreesDelta : 180F * increment * correctionFactor * frameTime * Mathf.Deg2Rad;

				// 현재 다음 진행 방향 계산
				mDirection = Vector3.RotateTowards(mDirection, targetDir, maxDegreesDelta, 0.0f);

				// 이번 프레임에 이동할 지점 탐색
				targetPos = mPos + mDirection * (increment * frameTime);

                // Adds only this frame's change in arc height because homing builds on the
                // previous mPos; e.g. MaxHeight 4 moving from fraction 0.25 to 0.5 adds 4 × (1 −
                // 0.75) = 1.
                if (Data.MaxHeight != 0 && normalizedProjectTime != mLastNormalizedProjectTime) {
                    if (Data.MaxHeight > 0) {
                        // 포물선 높이 계산
                        float prevT = mLastNormalizedProjectTime - 0.5f;
                        float k0 = -4.0f * prevT * prevT + 1.0f;            // 이전 프레임의 높이 비율
                        float curT = normalizedProjectTime - 0.5f;
                        float k1 = -4.0f * curT * curT + 1.0f;              // 이번 프레임의 높이 비율
                        float delta = k1 - k0;                              // 이번 프레임의 높이 변화량
                        targetPos.y += Data.MaxHeight * delta;
                    }
                    else {
                        // 포물선이 아니면 직선으로 처리
                        targetPos.y += Data.MaxHeight * (normalizedProjectTime - mLastNormalizedProjectTime);
                    }
                }
            }
            // 타겟이 없음
            else
            {
                float newNormalizedProjectTime = normalizedProjectTime;
                
                // 탄속 변화
                if (Data.UseSpeedCurve && Data.SpeedCurve != null)
                {
                    // The curve remaps elapsed fraction to distance fraction, e.g. a curve giving
                    // 0.8 at 0.5 puts the ammo at 80% of Range halfway through the flight.
                    newNormalizedProjectTime = Data.SpeedCurve.Evaluate(normalizedProjectTime);
                }

                targetPos = mStartPosition + mDirection * (newNormalizedProjectTime * Data.Range);
                
                // 궤적의 높이 조정
                if (Data.MaxHeight != 0) {
                    if (Data.MaxHeight > 0) {
                        // 포물선 높이 계산
                        float t = normalizedProjectTime - 0.5f;
                        // Absolute arc height, 0 at both ends and 1 at the midpoint; e.g. fraction
                        // 0.25 gives 0.75, so MaxHeight 4 lifts the ammo by 3.
                        float backupY = -4.0f * t * t + 1.0f;
                        targetPos.y += Data.MaxHeight * backupY;
                    }
                    else
                    {
                        // 포물선이 아니면 직선으로 처리
                        targetPos.y += Data.MaxHeight * normalizedProjectTime;
                    }
                }           
            }

            mLastNormalizedProjectTime = normalizedProjectTime;
        }

        // 지상에서만 충돌
        if (Data.Ground && mHeightFromGround >= 0)
        {
            Vector3 groundPos = targetPos;
            // The probe starts at the current height above the new XZ point and ends 10 units
            // below the target, finding the terrain under the new position.
            groundPos.y = mPos.y;

            Vector3 tempPos = targetPos;
            tempPos.y -= 10.0f;
            if (CheckEnvironmentCollision(groundPos, ref tempPos))
            {
                float minPosHeight = tempPos.y + mHeightFromGround;
                // Flat shots are pinned to the start height above terrain; arcing shots are only
                // lifted when they would dip below it.
                if (Data.MaxHeight == 0 || targetPos.y < minPosHeight)
                {
                    targetPos.y = minPosHeight;
                }
            }
        }

        // 발사체 크기 설정
        if (Data.UseRadiusCurve && Data.RadiusCurve != null)
        {
            // The radius curve spans the whole life including ExtraTime, and the fraction is held
            // at 1 once that life has passed.
            float t = EndTime - StartTime;
            float normalizedTime = Mathf.Min(elapsedTime / t, 1.0f);
            mRadius = Data.Radius * Data.RadiusCurve.Evaluate(normalizedTime);
        }

        // 환경과 충돌 체크
        if (!Data.NoEnvCollision && CheckEnvironmentCollision(mPos, ref targetPos))
        {
            // 센서기능은 개체에 부딪혔을때가 아니라 환경에 부딪혔을때 발동해야한다.
            mLastVelocity = Vector3.zero;
            // targetPos was already pulled back to the wall contact, so the ammo stops there with
            // zero velocity and the explosion check flag set.
            mCheckExplosionFlag = true;
			
            StopFire(false);        // 데미지를 주기 않은 대상에도 데미지를 주기 위해서 false
            FlushHitInfo();
        }
        else
        {
            // Velocity is only refreshed when time advanced; it feeds the homing fallback
            // direction, the effect's facing and a penetrating effect's drift after stop.
            if (frameTime > 0)
            {
                mLastVelocity = (targetPos - mPos) / frameTime;
            }
        }

        // 위치 업데이트
        mPos = targetPos;

        // May itself stop the ammo when a tracked one-shot effect has despawned.
        UpdateFxTransform();
    }

    // 충돌 체크
    bool CheckEnvironmentCollision(Vector3 prevPos, ref Vector3 newPos)
    {
        int enviLayerMask = 3146881;

        RaycastHit hitInfo;

        if (Physics.Linecast(prevPos, newPos, out hitInfo, enviLayerMask))
        {
            // On a hit, newPos is moved back to the contact point, which callers then use as the
            // clamped position.
            newPos = hitInfo.point;
            return true;
        }

        return false;
    }

    // 발사체 위치 업데이트
    void UpdateFxTransform(bool updateTransform = false)
    {
        if (mFx == null)
            return;

        // 트래킹 파티클이면, 파티클이 죽을 때 발사체도 같이 종료
        if (mStopByFxTag != null && mStopByFxTag.Spawned == false)
        {
            StopFire(false);
            return;
        }

        mFx.SetPosition(mPos, updateTransform);
        mFx.SetRotation(mRot, updateTransform);

        // 호밍 또는 포물선 운동 이펙트를 사용할 경우
        // 운동 방향을 추적하기 위해 회전값을 이동방향으로 다시 설정해준다. 
        if (Data.Homing || Data.MaxHeight != 0)
        {
            // 방어 코드 (LookRotator에 0이 들어가는 현상이 발생하여 체크하는 방패막이 코드)
            if (mLastVelocity.sqrMagnitude > 0.000001f)
            {
                Quaternion trackRot = Quaternion.LookRotation(mLastVelocity);
                mFx.SetRotation(trackRot, true);
            }
        }
    }

    // 타격 체크(스킬을 맞는지)
    protected override void HitTestAll(int layerMask, List<ISkillFxCharacter> results)
    {
        results.Clear();

        // 충돌체가 캡슐이냐 스피어냐에 따라 HitTest를 수정
        SkillFxAmmoCollisionType collType = Data.CollisionType;

        // [c]스킬부하방지 : 스킬은 물리충돌체를 설정하지 않을 수도 있다
        if (collType == SkillFxAmmoCollisionType.None)
        {
            return;
        }
        else if(collType == SkillFxAmmoCollisionType.Sphere)
        {
            Vector3 lastCollisionPos = GetLastCollisionPos();
            Vector3 collisionPos = GetCollisionPos();
            // Sweeps from last frame's collision point to this frame's, so fast ammo can't pass a
            // target between frames.
            Vector3 dir = collisionPos - lastCollisionPos;

            float distance = dir.magnitude;
            if(distance > 0)
            {
                dir /= distance;
            }
            else
            {
                // A zero-length sweep still needs a nonzero direction, so a down vector is used.
                dir = Vector3.down;
            }

            int hitCount = Physics.SphereCastNonAlloc(lastCollisionPos, Radius, dir, mRaycastHitBuffer, distance, layerMask);

            for (int i = 0; i < hitCount; ++i)
            {
                // LastHitPos ends at the last accepted hit in buffer order, placed along the step
                // by hit distance, e.g. distance 2 of a 4-unit step lands halfway.
                RaycastHit hitInfo = mRaycastHitBuffer[i];
                ISkillFxCharacter character = GetCharacterFrom(hitInfo.collider);
                if (character == null || !HitTestPreCheck(character))
                    continue;

                // 맞은 지점 찾기
                LastHitPos = (distance != 0) ? Vector3.Lerp(lastCollisionPos, collisionPos, hitInfo.distance / distance) : lastCollisionPos;

                // 센서에서 사정거리를 알려면 충돌체를 알아야 한다.
                character.LastHitCollider = hitInfo.collider;

                results.Add(character);
            }
        }
        else if(collType == SkillFxAmmoCollisionType.Capsule)
        {
            Vector3 lastCollisionPos = GetLastCollisionPos();
            Vector3 collisionPos = GetCollisionPos();
            
            Vector3 dir = collisionPos - lastCollisionPos;
            Vector3 capsuleDirection = GetCollisionEndPos() - dir;

            float distance = dir.magnitude;
            if(distance > 0)
            {
                dir /= distance;
            }
            else
            {
                dir = Vector3.down;
            }

            int hitCount = Physics.CapsuleCastNonAlloc(lastCollisionPos, capsuleDirection, Radius, dir, mRaycastHitBuffer, distance, layerMask);

            for (int i = 0; i < hitCount; ++i)
            {
                // Same acceptance and hit-point rules as the sphere branch.
                RaycastHit hitInfo = mRaycastHitBuffer[i];
                ISkillFxCharacter character = GetCharacterFrom(hitInfo.collider);
                if (character == null || !HitTestPreCheck(character))
                    continue;

                // 맞은 지점 찾기
                LastHitPos = (distance != 0) ? Vector3.Lerp(lastCollisionPos, collisionPos, hitInfo.distance / distance) : lastCollisionPos;

                // 센서에서 사정거리를 알려면 충돌체를 알아야 한다.
                character.LastHitCollider = hitInfo.collider;

                results.Add(character);
            }
        }
    }
    
    public Vector3 GetCollisionPos()
    {
        // CollisionOffset is rotated by the ammo's rotation, so the collider turns with the shot.
        return Pos + (Rot * Data.CollisionOffset);
    }

    public Vector3 GetCollisionEndPos()
    {
        return Pos + (Rot * Data.CapsuleEndOffset);
    }

    /// <summary>
    /// The same offset on the previous pose gives the start of the sweep.
    /// </summary>
    public Vector3 GetLastCollisionPos()
    {
        return LastPos + (LastRot * Data.CollisionOffset);
    }

    public Vector3 GetLastCollisionEndPos()
    {
        return LastPos + (LastRot * Data.CapsuleEndOffset);
    }

    // 폭발중심좌표 돌려줌
    public Vector3 GetExplosionPos()
    {
        // A zero LastHitPos means no target hit was recorded since StartFire reset it, so the
        // explosion centres on the current position, e.g. where a wall stopped it.
        return VectorUtil.IsZero(LastHitPos) ? Pos : LastHitPos;
    }

    // 폭발범위에 명중판정 체크
    protected override void ExplosionHitTestAll(int layerMask, List<ISkillFxCharacter> results)
    {
        results.Clear();

        // 폭발범위 없음
        if (Data.ExplosionRange <= 0)
            return;

        // Every collider in range counts without HitTestPreCheck; only colliders that resolve to a
        // character are added.
        int colliderCount = Physics.OverlapSphereNonAlloc(GetExplosionPos(), Data.ExplosionRange, mColliderBuffer, layerMask);
        
        for (int i = 0; i < colliderCount; ++i)
        {
            Collider collider = mColliderBuffer[i];

            // 몬스터
            ISkillFxCharacter target = GetCharacterFrom(collider);
            if (target != null)
            {
                // 센서에서 사정거리를 알려면 충돌체를 알아야 한다.
                target.LastHitCollider = collider;

                // 관통이 0인 경우를 위해, 폭발 명중을 체크하지 않는다.(HitTestPreCheck)
                results.Add(target);
            }
        }
    }

    // 충돌체 오브젝트의 표면에서 가장 가까운 좌표 얻기
    protected override Vector3 GetClosestPoint(Collider collider)
    {
        SkillFxAmmoCollisionType collisionType = Data.CollisionType;
        if (collisionType == SkillFxAmmoCollisionType.Sphere)
        {
            Vector3 pos = Pos + Rot * Data.CollisionOffset;
            return VectorUtil.GetClosestPoint(collider, pos);
        }
        else if (collisionType == SkillFxAmmoCollisionType.Capsule)
        {
            Vector3 pos = Pos + Rot * Data.CollisionOffset;
            Vector3 endPos = Pos + Rot * Data.CapsuleEndOffset;
            return VectorUtil.GetClosestPoint(collider, pos, endPos);
        }

        // Ammo without a collider falls back to the target collider's origin.
        return collider.transform.position;
    }
}
