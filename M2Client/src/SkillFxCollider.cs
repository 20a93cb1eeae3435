using System;
using System.Collections.Generic;
using UnityEngine;

// 스킬 발동 충돌 처리 - 하위
public abstract class SkillFxCollider : ISkillCollider, ISkillEffectConstraintValue
{
	/// <summary>
	/// Set once by InitCommon; every other member assumes it is non-null, so InitCommon must
	/// succeed before Prepare or any check runs.
	/// </summary>
	protected SkillFxColliderInfo mInfo;			// 하위 정보 참조
	protected SkillFx mSkillFx;						// 소속 스킬 처리 참조
	protected Vector3 mPos;							// 위치
	protected Quaternion mRot;						// 회전
	protected SkillFxBone mBone;					// 위치 본
	protected Transform mBoneTm;					// 위치 본 참조
	protected SkillFxState mState;					// 발동 상태
	public float StartTime;							// 발동 시간
	public float EndTime;							// 종료 시간
	/// <summary>
	/// Zero until StartFire assigns one; zero also means the collider is not collidable.
	/// </summary>
	private int mDamageId;							// 데미지 아이디
	/// <summary>
	/// Defaults to 1000 in InitCommon and is lowered in Prepare only when the owning skill has a
	/// hit sort function.
	/// </summary>
	protected int mMaxHitCount;						// 최대 히트 수
	protected ISkillFxCharacter mTarget;			// 타겟
	protected Transform mTargetTm;					// Homing 타겟 대상
	protected bool mInitiallyTargeted;				// 시전 시 타겟 지정되어있음

	// 처리 정보
	protected List<ISkillFxCharacter> mHitTestResults;	// 충돌 판정 결과
	/// <summary>
	/// Targets gathered this firing but not yet resolved; FlushHitInfo empties it.
	/// </summary>
	protected List<SkillFxHitInfo> mHitList;			// 충돌 처리 정보
	/// <summary>
	/// Every target already resolved, hit or not, so the same target is never processed twice in
	/// one firing.
	/// </summary>
	protected List<SkillFxHitInfo> mProcessedHitList;	// 처리 완료 충돌 정보
	protected bool mCheckExplosionFlag;					// 폭발 처리 플래그
	protected bool mExplosionFxSpawned;					// 폭발 이펙트 생성 여부
	/// <summary>
	/// While true, CheckHit keeps gathering into mHitList and resolution waits for the finish
	/// flush.
	/// </summary>
	protected bool mDeferHitProcess;                    // 충돌 처리 지연 여부

	// 선택 정보
	protected bool mCheckHit;						// 일반 타격 처리 정보
	/// <summary>
	/// Never set true in this class; when a subclass sets it, CheckHit skips the hit test entirely.
	/// </summary>
	protected bool mNoTargetCollision;				// 타겟 지정 시 판정 처리 방식

	// 충돌 탐색
	protected abstract void HitTestAll(int layerMask, List<ISkillFxCharacter> results);

	// 폭발 범위 충돌 탐색
	protected abstract void ExplosionHitTestAll(int layerMask, List<ISkillFxCharacter> results);

	// 충돌체에서 가장 가까운 지점
	protected abstract Vector3 GetClosestPoint(Collider collider);

	/*
	 * 프로퍼티
	 */
	// 스킬 발동 하위 정보
	public SkillFxColliderInfo Info
	{
		get { return mInfo; }
	}

	// 소속 스킬 정보
	public SkillFx SkillFx
	{
		get { return mSkillFx; }
	}

	// 위치 프로퍼티
	public Vector3 Pos
	{
		get { return mPos; }
	}

	// 회전 프로퍼티
	public Quaternion Rot
	{
		get { return mRot; }
	}

	// 위치 본 프로퍼티
	public SkillFxBone Bone
	{
		get { return mBone; }
	}

	// 위치 본 트랜스폼 프로퍼티
	public Transform BoneTm
	{
		get { return mBoneTm; }
	}

	// 발동 상태 프로퍼티
	public SkillFxState State
	{
		get { return mState; }
	}

	// 발동 프로퍼티
	public bool Firing
	{
		get { return SkillFxHelper.IsFiring(mState); }
	}

	// 종료 프로퍼티
	public bool Finished
	{
		get { return SkillFxHelper.IsFinished(mState); }
	}
	
	// 발동함 프로퍼티
	public bool HaveFired
	{
		get { return (Firing || Finished); }
	}

	// 스킬 발동 하위 정보
	public ISkillColliderInfo ColliderInfo
	{
		get { return Info; }
	}

	// 시전 대상
	public ISkillCharacter Caster
	{
		get { return mSkillFx.Character as ISkillCharacter; }
	}
	
	// 전투 타입
	public SytaVia.CombatType CombatType
	{
		get { return this.Caster.CombatType; }
	}

	// 스킬 정보
	public M2Client.SkillData SkillData
	{
		get { return mSkillFx.SkillData; }
	}

	// 하위 소속 스킬 정보
	public SkillFx Owner
	{
		get { return mSkillFx; }
	}

	// 데미지 퍼센트
	public int DamagePercent
	{
		get { return Info.DamagePercent; }
	}

	// 데미지 아이디
	public int DamageId
	{
		get { return mDamageId; }
	}

	// 스킬 이펙트 동기화 아이디 반환
	public int SyncId
	{
		get { return this.Owner.GetColliderSyncId(this); }
	}

	// 스킬 이펙트 아이디 반환
	public int SkillFxId
	{
		get { return mSkillFx.DamageId; }
	}
	
	// 스킬 이펙트 유효 여부
	public bool ActivateSkillEffect
	{
		get { return Info.ActivateSkillEffect; }
	}

	// 하위 식별자 반환
	public int ColliderInfoId
	{
		get { return Info.Id; }
	}

	// 하위 식별자 반환.
	public int ColliderIndex
	{
		// The collider index is packed inside the info id and unpacked by the helper.
		get { return SkillFxHelper.ExtractColliderIndex(ColliderInfoId); }
	}

	// 충돌 횟수
	public int HitCount { get; private set; }

	// 타겟
	public ISkillFxCharacter Target
	{
		get { return mTarget; }
		// Assigning through the property never marks the target as the initial one.
		set { this.SetTarget(value, false); }
	}

	/*
	 * 생성과 소멸
	 */
	// 공통 초기화
	protected bool InitCommon(SkillFxColliderInfo info, SkillFx fx)
	{
		// 참조 지정
		mInfo = info;
		// Both references are stored before the null check, so Info and SkillFx stay assigned even
		// when this returns false.
		mSkillFx = fx;

		// null 체크
		if (this.Info == null || !this.Info.HasData || mSkillFx == null)
			return false;

		// 본 지정
		mBoneTm = SkillFxBoneNameHelper.GetBone(this.Info.Bone, mSkillFx.Character, this.Info.CustomBone);
		// If the configured bone cannot be resolved on the character, fall back to the Bip bone.
		if (mBoneTm != null)
		{
			mBone = this.Info.Bone;
		}
		else
		{
			mBone = SkillFxBone.Bip;
			mBoneTm = SkillFxBoneNameHelper.GetBone(mBone, mSkillFx.Character);
		}

		// 최대 히트 수 초기화
		mMaxHitCount = 1000;

		// 타겟 초기화
		mTarget = null;
		mTargetTm = null;
		mInitiallyTargeted = false;

		return true;
	}

	// 해제
	public virtual void Release()
	{
		// 타겟 해제
		mTarget = null;

		// 처리 정보 초기화
		if (mHitTestResults != null) mHitTestResults.Clear();
		if (mHitList != null) mHitList.Clear();
		if (mProcessedHitList != null) mProcessedHitList.Clear();
	}

	// 준비 상태 초기화
	public virtual void Prepare()
	{
		// 진행 중인 발동 멈춤
		if (SkillFxHelper.IsFiring(mState)) this.StopFire();

		// 초기화
		mState = SkillFxState.Ready;
		mDamageId = 0;
		this.HitCount = 0;

		// 최대 히트 제한 체크
		if (mSkillFx.HitTestSortFunc != null) mMaxHitCount = Mathf.Max(mSkillFx.MaxHitCount, 1);

		// 폭발 초기화
		mCheckExplosionFlag = false;
		mExplosionFxSpawned = false;
		mDeferHitProcess = false;

		// 타겟 타입 초기화
		mNoTargetCollision = false;

		// 충돌 체크 미리 계산
		bool isSyncContents = GBattleZoneHelper.IsSyncContents();
		// Outside synced contents every client checks hits; inside them only the server-owned or
		// monster caster does.
		var serverOrMonster = isSyncContents ? Caster != null && (Caster.Owner.IsServer() || Caster.Owner.Type == M2ObjectType.Monster) : true;
		mCheckHit = Info.Collidable && serverOrMonster && (mSkillFx.Character != null);

		if (mCheckHit)
		{
			// 처리 정보 초기화
			if (mHitTestResults == null) mHitTestResults = new List<ISkillFxCharacter>(8);
			// Both lists are created together, so one null means both are rebuilt.
			if (mHitList == null || mProcessedHitList == null)
			{
				mHitList = new List<SkillFxHitInfo>(4);
				mProcessedHitList = new List<SkillFxHitInfo>(4);
			}
			else
			{
				mHitList.Clear();
				mProcessedHitList.Clear();
			}

			// 시전자 타격은 바로 처리
			if (mSkillFx.SkillTarget == SkillTargetType.None)
			{
				mDeferHitProcess = false;
			}
			else if (mSkillFx.DeferHitProcess && this.ActivateSkillEffect)
			{
				// 지연 체크 파라메터가 설정된 경우만 지연 처리
				mDeferHitProcess = true;
			}
			else if (isSyncContents)
			{
				// 충돌 시간이 명확히 짧은 경우만 지연 처리
				bool isVeryShortDamageDuration = this.EndTime - this.StartTime <= 0.15f;
				if (isVeryShortDamageDuration)
				{
					mDeferHitProcess = true;
				}
			}
		}
	}

	// 데미지 아이디 생성
	private int GenerateDamageId()
	{
		// 충돌되지 않는 정보라면 아이디를 사용하지 않는다.
		if (!Info.Collidable)
			return 0;

		// 충돌 그룹이 없으면 신규 아이디 할당
		if (Info.HitGroup == 0)
			return DamageSystem.GenerateDamageId();

		// 활성화된 근접 정보 탐색
		SkillFxMelee[] melees = mSkillFx.Melees;
		if (melees != null)
		{
			for (int i = 0; i < melees.Length; ++i)
			{
				SkillFxMelee melee = melees[i];
				// A sibling whose DamageId is still 0 has not fired yet, so it is skipped.
				if (melee.Info.Collidable && melee.Info.HitGroup == this.Info.HitGroup && melee.DamageId != 0)
				{
					return melee.DamageId;
				}
			}
		}

		// 활성화된 원거리 정보 탐색
		SkillFxAmmo[] ammos = mSkillFx.Ammos;
		if (ammos != null)
		{
			for (int i = 0; i < ammos.Length; ++i)
			{
				SkillFxAmmo ammo = ammos[i];
				if (ammo.Info.Collidable && ammo.Info.HitGroup == this.Info.HitGroup && ammo.DamageId != 0)
				{
					return ammo.DamageId;
				}
			}
		}

		// 새로 정보 할당
		return DamageSystem.GenerateDamageId();
	}

	// 발동
	public virtual void StartFire()
	{
		// JustFired lasts one CheckFire call before it becomes Fired.
		mState = SkillFxState.JustFired;
		mDamageId = GenerateDamageId();
	}

	// 발동 중지
	public virtual void StopFire(bool immediately = false)
	{
		// 강제 종료와 종료 처리 지연을 상황에 맞게 처리한다.
		mState = SkillFxState.JustFinished;
	}

	// 발동 체크 - 시간 구간으로
	public void CheckFire(float prevTime, float curTime)
	{
		// 상태 업데이트
		if (mState == SkillFxState.JustFired)
			mState = SkillFxState.Fired;
		else if (mState == SkillFxState.JustFinished)
			mState = SkillFxState.Finished;

		// 일반적인 스킬 진행 경우
		bool isForward = prevTime <= curTime;
		if (isForward)
		{
			// 발동 체크
			bool shouldFireNow = StartTime >= prevTime && StartTime <= curTime;
			bool shouldFinishNow = EndTime >= prevTime && EndTime < curTime;

			// 발동 처리
			if (!HaveFired && shouldFireNow)
			{
				// 발동 시작
				this.StartFire();

				// EndTime 보정
				EndTime += Mathf.Min(curTime - StartTime, 0.05f);
			}

			// 종료 처리
			if (HaveFired && shouldFinishNow)
			{
				// 종료 시 폭발 체크
				mCheckExplosionFlag = true;

				// 중지 및 히트 체크
				this.StopFire();

				// 당장 충돌 처리 정보 처리
				FlushHitInfo();
			}
		}
		// 리플레이 탐색 등으로 역전이 있는 진행 경우
		else
		{
			// 발동 체크
			bool shouldFireNow = StartTime > curTime && StartTime <= prevTime;
			// When running backwards, crossing EndTime starts firing and crossing StartTime stops
			// it.
			bool shouldFinishNow = EndTime >= curTime && EndTime <= prevTime;

			// 발동 처리
			if (!HaveFired && shouldFinishNow)
			{
				// 발동했던 것을 거꾸로 처리 - 발동 처리를 한다.
				this.StartFire();
			}

			// 종료 처리
			if (HaveFired && shouldFireNow)
			{
				// 발동했던 것을 거꾸로 처리 - 종료 처리를 한다.
				this.StopFire();

				// 당장 충돌 처리 정보 처리
				FlushHitInfo();
			}

			// 2중으로 종료 처리 체크를 돌리지 않기 위해 종료 처리되는 상황에선 상태 정보 복구
			if (Finished)
			{
				mState = SkillFxState.Ready;
			}
		}
	}

	// 발동 체크 - 현재 시간 체크
	public void CheckFire(float curTime)
	{
		// 시작과 종료 처리된 시간 구간
		float fireTime = StartTime;
		float finishTime = EndTime;

		bool isInFireDuration = curTime >= fireTime && curTime <= finishTime;
		if (HaveFired && !isInFireDuration)
		{
			// 중지 및 히트 체크
			this.StopFire();

			// 당장 충돌 처리 정보 처리
			FlushHitInfo();
		}
		else if (!HaveFired)
		{
			if (isInFireDuration)
			{
				// 발동 시작
				this.StartFire();
			}
		}
	}

	// 히트 체크
	public void CheckHit()
	{
		// 충돌되지 않는 정보
		if (!mCheckHit)
			return;

		// 최대 히트 제한 체크
		if (mSkillFx.HitCount >= mSkillFx.MaxHitCount)
			return;

		// 시전자 발동 - 시전자 충돌 체크한다.
		if (mSkillFx.SkillTarget == SkillTargetType.None)
		{
			this.AddHitInfo(mSkillFx.Character);
		}
		// 시전자 발동이 아닌 경우
		else if (!mNoTargetCollision)
		{
			// 충돌 판정 마스크 지정
			int hitMask = GetHitLayerMask();

			// 충돌 탐색 후 정보 수집
			HitTestAll(hitMask, mHitTestResults);
			this.CollectHitInfo(mHitTestResults);
		}

		// 지연 처리 해제되면 모아둔 정보를 처리
		if (!mDeferHitProcess)
		{
			// 당장 충돌 처리 정보 처리
			this.FlushHitInfo();
		}
	}

	// 폭발 히트 체크
	private bool CheckExplosionHit()
	{
		// 폭발 판정 범위를 지정하지 않은 경우
		if (!Info.Explosion)
			return false;

		// 충돌되지 않는 정보
		if (!mCheckHit)
			return false;

		// 시전자 발동 - 시전자 충돌 체크하지 않는다.
		if (mSkillFx.SkillTarget == SkillTargetType.None)
			return false;

		// 판정 범위만큼 대상을 요청하고 정보 수집
		int hitMask = GetHitLayerMask();
		// Explosion results share mHitTestResults, and CollectHitInfo empties it again.
		ExplosionHitTestAll(hitMask, mHitTestResults);
		this.CollectHitInfo(mHitTestResults);

		// Targets already in the processed list are not added again, so an explosion only counts
		// new targets.
		return mHitList.Count > 0;
	}

	// 충돌 마스크 지정
	private int GetHitLayerMask()
	{
		if (mSkillFx.SkillTarget == SkillTargetType.Friend ||
			mSkillFx.SkillTarget == SkillTargetType.Ally ||
			mSkillFx.SkillTarget == SkillTargetType.Pet)
			return mSkillFx.Character.LayerMask;
		else
			return mSkillFx.Character.DamageLayerMask;
	}

	// 히트 대상 사전 체크
	protected bool HitTestPreCheck(ISkillFxCharacter character)
	{
		// 대상이 전체인 스킬 발동에서 시전자는 충돌 배재
		if (mSkillFx.SkillTarget == SkillTargetType.Friend && character == mSkillFx.Character)
			return false;

		// 대상이 펫으로 설정된 스킬 발동에서 펫이 아닌 경우 배제
		if (mSkillFx.SkillTarget == SkillTargetType.Pet && character.IsPet == false)
		{
			return false;
		}

		return true;
	}

	// 충돌 처리 정보 수집
	private void CollectHitInfo(List<ISkillFxCharacter> hits)
	{
		for (int i = 0; i < hits.Count; ++i)
		{
			ISkillFxCharacter target = hits[i];
			this.AddHitInfo(target);
		}
		hits.Clear();
	}

	// 충돌 정보 추가
	private void AddHitInfo(ISkillFxCharacter target)
	{
		// 처리 완료된 대상임
		for (int i = 0; i < mProcessedHitList.Count; ++i)
		{
			SkillFxHitInfo hit = mProcessedHitList[i];
			if (hit.IsEqual(target))
				return;
		}

		// 이미 히트 처리 목록에 있는 대상임
		for (int i = 0; i < mHitList.Count; ++i)
		{
			SkillFxHitInfo hit = mHitList[i];
			if (hit.IsEqual(target))
				return;
		}

		// 적대 버프 처리를 위한 검총
		if (CheckExceptionHitInfo(target))
			return;

		// 대상 정보를 새로 만들어낸다.
		SkillFxHitInfo hitInfo = new SkillFxHitInfo();
		hitInfo.Target = target;

		// 새로운 정보 추가
		mHitList.Add(hitInfo);
	}

	// 충돌 정보 예외 체크
	// 현재 적대 버프만 예외건으로 처리하고 있음
	// 스킬 진행방식에 따른 예외 처리 확장시 - 진행 방식별 분류 필요
	private bool CheckExceptionHitInfo(ISkillFxCharacter targetIn)
	{
		if (this.SkillData != null && SkillEffectHelper.GetTargetSearchType(this.SkillData) != SkillTargetType.None)
		{
			// Buff, heal and resurrect skills skip targets that refuse others' skill effects;
			// other AI types are never excluded here.
			switch (this.SkillData.AIType)
			{
				case SkillAIType.BUFF:   //개인 버프
				case SkillAIType.HEAL:   //힐
				case SkillAIType.RESURRECT:	//부활
				{
					if (targetIn.IsAffectableFromOthersSkillEffect == false)
						return true;
				}
				break;
				case SkillAIType.TUMBLING:
				default:
					break;
			}
		}
		return false;
	}

	// 충돌 처리 정보 취합 및 처리
	public void FlushHitInfo()
	{
		// 충돌 처리 정보가 존재함
		if (mCheckHit && mHitList.Count > 0)
		{
			// 적용 방식에 맞게 정렬
			if (mSkillFx.HitTestSortFunc != null) mHitList.Sort(mSkillFx.HitTestSortFunc);

			// 적용 가능한 대상 뽑아낸다.
			CheckAndCollectHitResults();
			ProcessHitResults(false);
		}

		// 폭발 범위 처리 플래그가 설정됨
		if (mCheckExplosionFlag)
		{
			// 폭발 처리 체크
			if (CheckExplosionHit())
			{
				// 폭발 처리 정보 이동
				for (int i = 0; i < mHitList.Count; ++i)
				{
					SkillFxHitInfo hitInfo = mHitList[i];
					if (hitInfo.Target.CheckSkillFxHit(this))
						SkillFxHelper.TempHitInfoList.Add(hitInfo);
				}

				mHitList.Clear();

				// 적용
				ProcessHitResults(true);
			}

			// 폭발 처리 플래그 설정이 있으면 폭발 이펙트 출력
			this.SpawnExplosionFx();

			// 폭발 처리 완료
			mCheckExplosionFlag = false;
		}
	}

	// 스킬 피격 처리 가능한 대상만 일단 분류
	private void CheckAndCollectHitResults()
	{
		for (int i = 0; i < mHitList.Count; ++i)
		{
			// 역치만큼 정보를 모은다.
			if (this.HitCount >= mMaxHitCount || mSkillFx.HitCount >= mSkillFx.MaxHitCount)
				break;

			SkillFxHitInfo hitInfo = mHitList[i];
			if (CheckSkillFxHit(hitInfo))
				SkillFxHelper.TempHitInfoList.Add(hitInfo);

			// 처리 여부에 관계 없이 처리된 대상 목록에 추가 - 두 번 처리 방지
			mProcessedHitList.Add(hitInfo);
		}
		mHitList.Clear();
	}

	// 히트 처리 정보를 바탕으로 콜라이더 피격 처리
	private void ProcessHitResults(bool explosion)
	{
		SkillFxHelper.ProcessTempHitInfoList(this, explosion);
	}

	// 스킬 피격 처리 가능 대상 여부
	private bool CheckSkillFxHit(SkillFxHitInfo hitInfo)
	{
		// 유효하지 않은 캐릭터 체크
		ISkillFxCharacter target = hitInfo.Target;
		if (target == null)
			return false;

		// 충돌 가능 여부 체크
		if (!target.CheckSkillFxHit(this))
		{
			// 실패함에 대한 추가 처리
			OnCheckSkillFxHitFailed(target);
			return false;
		}

		// 성공함에 대한 추가 처리
		if (mCheckHit)
		{
			PreProcessSkillFxHit(target);
		}

		return true;
	}

	// 체크 실패시 추가 처리
	protected virtual void OnCheckSkillFxHitFailed(ISkillFxCharacter target)
	{
	}
	
	// 히트 선처리
	private void PreProcessSkillFxHit(ISkillFxCharacter target)
	{
		// Both the skill-wide and per-collider counts rise once per accepted target.
		mSkillFx.HitCount++;
		this.HitCount++;

		// 자시만 처리해야하는 히트 제한이 도달한 경우
		if (this.HitCount >= mMaxHitCount)
		{
			// 폭발 체크 예약
			mCheckExplosionFlag = true;
		}

		// 최대 히트 개수 초과 체크
		if (this.HitCount >= mMaxHitCount || mSkillFx.HitCount >= mSkillFx.MaxHitCount)
		{
			// 발동 중지
			this.StopFire();
		}

		// 자신의 타겟 대상이 히트 처리 대상이면 타겟 초기화
		if (this.Target == target)
		{
			// 타입은 초기화하지 않는다. - 투척과 근접의 공통 타겟을 사용하는 경우 대비
			this.Target = null;
		}
	}

	// 히트 처리
	public void PostProcessSkillFxHit(ISkillFxCharacter target, bool comboSuccess, bool explosion)
	{
		// 폭발 히트면 전/후처리 모두 건너뜀
		if (!explosion)
		{
			// 충돌 체크 대상이 아니면 일단 콤보 히트는 처리
			if (!mCheckHit)
			{
				PreProcessSkillFxHit(target);

				// 폭발 처리는 마지막 콤보로 완료한다.
				if (mCheckExplosionFlag)
				{
					this.SpawnExplosionFx();
					mCheckExplosionFlag = false;
				}
			}

			// 첫 번째 히트면 알림
			if (mSkillFx.HitCount == 1)
			{
				this.Caster.OnSuccessSkill(this, target as ISkillCharacter);
			}
		}

		// 콤보에 의한 히트 처리
		if (comboSuccess)
		{
			// 마지막 콤보에서 폭발 처리한 경우에는 히트 이펙트 생략한다.
			// 폭발 처리하지 않는 콜라이더는 폭발 처리한 곳의 히트 이펙트를 공유한다.
			bool explosionAreadyProcessed = this.HitCount == mMaxHitCount && Info.Explosion && mExplosionFxSpawned;
			if (!explosionAreadyProcessed || explosion)
			{
				// 히트 이펙트 출력
				SpawnHitFx(target);
			}
		}
	}

	// 폭발 이펙트 생성
	protected void SpawnExplosionFx()
	{
		// 콤보에 대해 한번처리
		if (mExplosionFxSpawned)
			return;

		// 폭발 이펙트를 지정하지 않음
		if (String.IsNullOrEmpty(Info.ExplosionFx))
			return;

		// 폭발 이펙트 출력 - 폭발 이펙트는 링크 처리를 하지 않는다.
		var fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, SkillData);
		var fx = SkillFxHelper.SpawnFx(Info.ExplosionFx, mSkillFx, null, SkillFxBone.None, false,
			Info.ExplosionFxDelay, fxFlag, false, false, Info.ExplosionFxOffset, Info.ExplosionFxRotation,
			Info.ExplosionFxSpeedCurve, true);

		if (fx != null)
		{
			fx.SetLoop(false);

			// 정확한 폭발 위치로 지정 필요
			fx.transform.position = mPos;
			fx.transform.rotation = mRot;

			// 출력
			fx.Play();
		}

		// 출력 완료
		mExplosionFxSpawned = true;
	}

	// 충돌 이펙트 생성
	public void SpawnHitFx(ISkillFxCharacter target)
	{
		if (target == null)
			return;

		// 시전자
		ISkillFxCharacter atacker = this.mSkillFx.Character;

		// 기본식 타겟, 속성
		ISkillFxCharacter destine = target;
		SkillFxBone hitFxBone = this.Info.HitFxBone;

		// 링크 대상
		ISkillFxCharacter linkTarget = null;
		SkillFxBone linkBone = SkillFxBone.None;

		// 링크 처리
		FxLinkType linkType = this.Info.HitFxLinkType;
		switch (linkType)
		{
			case FxLinkType.Link:
				linkTarget = atacker;
				linkBone = mBone;
				break;
			// Reverse swaps ends: the effect sits on the caster's bone and links back to the
			// target.
			case FxLinkType.Reverse:
				destine = atacker;
				hitFxBone = mBone;

				linkTarget = target;
				linkBone = Info.HitFxBone;
				break;
		}

		// 발동 이펙트 생성
		var fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, SkillData);
		bool inPlaceFx = Info.HitFxInPlace;
		AnimationCurve hitFxSpeedCurve = Info.UseHitFxSpeedCurve ? Info.HitFxSpeedCurve : null;

		// 바인드 본이 없으면서 충돌체로 임팩트 판정하지 않음
		bool emptySocket = Info.HitFxBone == SkillFxBone.None;

		// 충돌체로 임팩트 판정 라면
		bool colliderHit = destine.ForceColliderHit || this.Info.HitFxLocation == SkillFxHitFxLocation.Collider;
		// A collider-located hit drops the bone and plays in place, then moves to the closest
		// point on the last hit collider.
		if (colliderHit)
		{
			hitFxBone = SkillFxBone.None;
			inPlaceFx = true;
			emptySocket = true;
		}

		// 임팩트 이펙트 소켓 정보 얻어냄
		var fx = SkillFxHelper.SpawnFx(Info.HitFx, mSkillFx, atacker, destine, hitFxBone, null, false,
			Info.HitFxDelay, fxFlag, true, inPlaceFx, Info.HitFxOffset, Info.HitFxRotation, hitFxSpeedCurve);

		if (fx != null)
		{
			// 본이 지정되지 않았다면 방향 지정
			if (emptySocket)
			{
				// 피얼굴 방향을 향하도록
				Vector3 faceDir = target.Tm.position - mPos;
				// Flattened to the horizontal plane so the effect does not tilt with height
				// differences.
				faceDir.y = 0f;

				Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, faceDir);
				fx.SetRotation(rotation);
			}

			// 충돌체 판정이라면 충돌 지점을 향하도록
			if (colliderHit && destine.LastHitCollider != null)
			{
				Vector3 pos = GetClosestPoint(destine.LastHitCollider);
				fx.SetPosition(pos);
			}

			// 링크 처리
			if (linkTarget != null)
			{
				if (linkBone == SkillFxBone.None)
					linkBone = SkillFxBone.Character;

				Transform linkBoneTm = SkillFxBoneNameHelper.GetBone(linkBone, linkTarget);
				if (linkBoneTm != null)
				{
					fx.SetLinkTarget(linkBoneTm);
				}
			}

			// 이펙트 루프 해제
			fx.SetLoop(false);

			// 충돌 처리 예약
			target.QueueHitFx(fx);
		}

		// 충돌 소리 출력
		SkillFxHelper.PlaySound(this, this.Info.HitSound, this.Pos);
	}

	// 충돌체로부터 캐릭터를 얻어낸다.
	protected ISkillFxCharacter GetCharacterFrom(Collider collider)
	{
		return GCombatHelper.GetCharacterFrom(collider);
	}

	// 콜라이더 정보 추출
	protected void GetBoundInfo(Collider collider, out Vector3 center, out float radius, out float halfHeight)
	{
		CapsuleCollider capsule = collider as CapsuleCollider;
		if (capsule != null)
		{
			center = capsule.transform.position;
			radius = capsule.radius;
			halfHeight = capsule.height * 0.5f;
		}
		else if (collider is BoxCollider)
		{
			BoxCollider box = collider as BoxCollider;
			center = box.transform.position;
			// A box is approximated as a sphere with 0.7 times its extent length.
			radius = box.bounds.extents.magnitude * 0.7f;
			halfHeight = box.bounds.extents.y;
		}
		else if (collider is SphereCollider)
		{
			SphereCollider sphere = collider as SphereCollider;
			center = sphere.transform.position;
			radius = sphere.radius;
			halfHeight = sphere.radius;
		}
		else
		{
			// Other collider types fall back to a point with zero radius and height.
			center = collider.transform.position;
			radius = 0f;
			halfHeight = 0f;
		}
	}

	//타겟 지정
	public void SetTarget(ISkillFxCharacter target, bool isInitial)
	{
		mTarget = target;
		mTargetTm = this.FindHomingTargetTransform(target);

		if (isInitial)
		{
			mInitiallyTargeted = (target != null);
		}
	}

	//타겟 본 지정
	private Transform FindHomingTargetTransform(ISkillFxCharacter target)
	{
		if (target == null)
			return null;

		// 우선순위 - Bip001 Neck -> Bip001 -> target.Tm -> target
		if (target.BoneMap == null)
			return target.Tm;

		Transform homingTarget;
		if (target.BoneMap.TryGetValue("Bip001 Neck", out homingTarget))
			return homingTarget;

		if (target.BoneMap.TryGetValue("Bip001", out homingTarget))
			return homingTarget;

		return target.Tm;
	}
}
