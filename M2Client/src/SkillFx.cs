using System;
using System.Collections.Generic;
using M2Client;
using UnityEngine;
using M2;

/// <summary>
/// 스킬 이펙트
/// </summary>
public class SkillFx : ISkillCollider, ISkillEffectConstraintValue
{
	#region Field
	/// <summary>
	/// Effects start slightly above zero so the first fire check sees a time range above zero.
	/// </summary>
	private const float SKILL_FX_START_TIME = 0.001f;
	public const float FramePerSecond = 60F;

	// 스킬 이펙트 데이터
	private SkillFxInfo mInfo;

	// 이펙트 사용자
	private ISkillFxCharacter mCharacter;
	// 스킬 데이터
	private M2Client.SkillData mSkillData;
	// 스킬 대상 타입
	private SkillTargetType mSkillTarget;

	// 전역 이펙트
	private CommonFxObject mCommonFx;
	private string mCommonFxName;

	// 진행 상황
	private SkillFxState mState;
	private int mStartFrameCount;
	private float mTimeLength;
	private float mCurTime;
	private float mSpeed;

	// 스킬 이펙트 카메라
	private SkillFxCamera mCamera;
	// 스킬 이펙트 공격 정보
	private SkillFxMelee[] mMelees;
	// 스킬 이펙트 투사체 정보
	private SkillFxAmmo[] mAmmos;

	/// <summary>동기화를 위한 스킬 이펙트 고유ID</summary>
	/// <remarks>
	/// 0 이면 동기화 불가
	/// </remarks>
	private int mSkillFxSyncId;
	#endregion


	#region Constructor
	public SkillFx()
	{
	}

	public SkillFx(ISkillFxCharacter character, SkillFxInfo info)
	{
		// Info is set before the character because InitInternal needs both and does nothing until
		// both are present.
		this.SetInfo(info);
		this.SetCharacter(character);
	}
	#endregion


	#region Property
	/// <summary>스킬 이펙트 데이터</summary>
	public SkillFxInfo Info
	{
		get { return this.mInfo; }
		set { this.SetInfo(value); }
	}

	/// <summary>스킬 이펙트 데이터 (세부사항)</summary>
	public SkillFxData Data
	{
		get { return this.Info == null ? null : this.Info.Data; }
	}

	/// <summary>스킬 이펙트 사용자</summary>
	public ISkillFxCharacter Character
	{
		get { return this.mCharacter; }
		set { this.SetCharacter(value); }
	}

	/// <summary>캐릭터 이름</summary>
	public string CharacterName
	{
		get
		{
			if (this.mCharacter == null)
			{
				return "Unknown";
			}

			return this.mCharacter.Tm.name;
		}
	}

	/// <summary>스킬 데이터</summary>
	public M2Client.SkillData SkillData
	{
		get { return this.mSkillData; }
		set
		{
			this.mSkillData = value;
			if (this.mSkillData != null)
			{
				this.mSkillTarget = SkillEffectHelper.GetTargetType(this.mSkillData);
				this.ComboIndex = 0;
			}
			else
			{
				// 스킬이 없으면 기본 공격으로 판단.
				this.ComboIndex = this.Caster.CurComboIndex + 1;
			}
		}
	}

	/// <summary>콤보 인덱스</summary>
	public M2Int ComboIndex { get; private set; }

	/// <summary>
	/// 쿨타임 재설정 여부
	/// </summary>
	/// <value><c>true</c> if skip cool time; otherwise, <c>false</c>.</value>
	public M2Bool ResetCool { get; set; }

	/// <summary>
	/// 대상 타입
	/// </summary>
	/// <value>The type of the skill target.</value>
	public SkillTargetType SkillTarget
	{
		get { return this.mSkillTarget; }
	}

	/// <summary>전역 이펙트 (주로 UI 이펙트)</summary>
	public string CommonFx
	{
		get { return this.mCommonFxName; }
		set
		{
			// Setting the same name again is ignored, so a playing effect is not restarted.
			if (this.mCommonFxName == value)
			{
				return;
			}

			this.mCommonFxName = value;
			if (this.mCommonFx != null)
			{
				// The old effect is stopped before any load, so a failed load leaves no common
				// effect at all.
				this.mCommonFx.Stop();
				this.mCommonFx = null;
			}

			if (string.IsNullOrEmpty(this.mCommonFxName))
			{
				return;
			}

			GameObject fxObject = ResourceMgr.Instance.LoadData<GameObject>(this.mCommonFxName);
			if (fxObject == null)
			{
				return;
			}

			CommonFxData fxData = fxObject.GetComponent<CommonFxData>();
			if (fxData == null)
			{
				return;
			}

			this.mCommonFx = CommonFxObject.Spawn(fxData, this);
		}
	}

	public CommonFxObject GetCommonFx()
	{
		return this.mCommonFx;
	}

	/// <summary>공격 소요 시간</summary>
	public float ActionTime
	{
		get { return this.Info == null ? 0F : this.Info.TotalTime; }
	}

	public float ActionCancellableTime
	{
		get { return this.Info == null ? 0F : this.Info.TotalCancellableTime; }
	}

	/// <summary>길찾기 무시 여부</summary>
	public bool IgnoreNavAgent
	{
		get { return this.Data != null && this.Data.IgnoreNavAgent; }
	}

	/// <summary>실행 상태</summary>
	public SkillFxState State
	{
		get { return this.mState; }
	}

	/// <summary>실행시간</summary>
	public float TimeLength
	{
		get { return this.mTimeLength; }
	}

	/// <summary>실행 시간</summary>
	public float CurTime
	{
		get { return this.mCurTime; }
	}

	public float Speed
	{
		get { return this.mSpeed; }
		set { this.mSpeed = value; }
	}

	/// <summary>
	/// 스킬 이펙트 종료 여부
	/// </summary>
	/// <value><c>true</c> if finished; otherwise, <c>false</c>.</value>
	public bool Finished
	{
		get { return SkillFxHelper.IsFinished(this.mState); }
	}

	/// <summary>
	/// 카메라 연출
	/// </summary>
	/// <value>The camera.</value>
	public SkillFxCamera Camera
	{
		get { return this.mCamera; }
	}
	#endregion


	#region Property (Action)
	/// <summary>근접 공격 정보 리스트</summary>
	public SkillFxMelee[] Melees
	{
		get { return this.mMelees; }
	}

	/// <summary>원거리 공격 정보 리스트</summary>
	public SkillFxAmmo[] Ammos
	{
		get { return this.mAmmos; }
	}
	#endregion


	#region Property (ISkillFx)
	/// <summary>
	/// 다단히트 여부
	/// </summary>
	/// <value><c>true</c> if this instance is multi hit; otherwise, <c>false</c>.</value>
	public bool IsMultiHit
	{
		get { return this.Info.IsMultiHit; }
	}

	/// <summary>
	/// 타격 횟수
	/// </summary>
	public int HitCount
	{
		get;
		set;
	}

	public int MaxHitCount
	{
		get;
		private set;
	}

	public Comparison<SkillFxHitInfo> HitTestSortFunc
	{
		get;
		private set;
	}

	public bool DeferHitProcess
	{
		get;
		private set;
	}
	#endregion


	#region Property (ISkillEffectConstraintValue)
	public int RefCount
	{
		get;
		private set;
	}

	public void IncRef()
	{
		++this.RefCount;
	}

	public void DecRef()
	{
		// Dropping to zero releases the character and every collider; extra DecRef calls push the
		// count below zero without releasing again.
		if (--this.RefCount == 0)
		{
			this.Release();
		}
	}
	#endregion


	#region Function
	public void Unload()
	{
		this.mInfo = null;
		this.mMelees = null;
		this.mAmmos = null;
	}

	// 스킬 이펙트 데이터 재설정
	public bool SetInfo(SkillFxInfo info)
	{
		// 정보 해제
		this.Unload();

		if (info == null)
		{
			return false;
		}

		// 정보 입력
		this.mInfo = info;

		// 근접공격 정보 생성
		if (this.Info.Melees != null)
		{
			this.mMelees = new SkillFxMelee[this.Info.Melees.Length];
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				this.mMelees[i] = new SkillFxMelee();
			}
		}

		// 원거리공격 정보 생성
		if (this.Info.Ammos != null)
		{
			this.mAmmos = new SkillFxAmmo[this.Info.Ammos.Length];
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				this.mAmmos[i] = new SkillFxAmmo();
			}
		}

		// 카메라 연출
		this.mCamera = SkillFxCamera.Create(this.Data, this);

		this.InitInternal();

		return true;
	}

	// 스킬 이펙트 사용자 재설정
	public void SetCharacter(ISkillFxCharacter character)
	{
		this.mCharacter = character;
		this.InitInternal();
	}

	// 내부 정보 초기화 (SetCharacter + SetCharacterInfo)
	public void InitInternal()
	{
		if (this.Info == null || this.mCharacter == null)
		{
			return;
		}

		// 스킬데이터가 없다면 스킬 대상은 적으로 간주
		if (this.mSkillData == null)
		{
			this.mSkillTarget = SkillTargetType.Enemy;
		}

		// 이펙트 정보 초기화
		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				// Melee and ammo arrays were sized from Info, so index i always matches.
				this.mMelees[i].Init(this.Info.Melees[i], this);
			}
		}

		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				this.mAmmos[i].Init(this.Info.Ammos[i], this);
			}
		}

		// 카메라 연출 초기화
		if (this.mCamera != null)
		{
			this.mCamera.Init();
		}

		// 데미지 ID
		this.DamageId = DamageSystem.GenerateDamageId();

		// 전체 길이
		this.UpdateTimeLength();

		// 재생 속도
		this.mSpeed = 1F;
	}

	// 스킬 이펙트 사용자 해제
	public void Release()
	{
		this.mCharacter = null;

		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				this.mMelees[i].Release();
			}
		}

		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				this.mAmmos[i].Release();
			}
		}

		if (this.mCamera != null)
		{
			this.mCamera.Release();
		}
	}

	public void ForcePenetration()
	{
		if (this.mAmmos != null)
		{
			for (int i = 0; i < mAmmos.Length; ++i)
			{
				var ammo = mAmmos[i];
				ammo.ForcePenetration();
			}
		}
	}

	// 이펙트 전체 시간 재계산
	public void UpdateTimeLength()
	{
		if (this.Info == null)
		{
			return;
		}

		this.mTimeLength = this.Info.TotalTime;

		// 근접공격 종료시간이 전체 시간보다 길면 그 시간으로 설정한다.
		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				var melee = this.mMelees[i];
				float endTime = melee.EndTime;
				if (this.mTimeLength < endTime)
				{
					this.mTimeLength = endTime;
				}
			}
		}

		// 원거리공격 종료시간이 전체 시간보다 길면 그 시간으로 설정한다.
		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				var ammo = this.mAmmos[i];
				float endTime = ammo.EndTime;
				if (this.mTimeLength < endTime)
				{
					this.mTimeLength = endTime;
				}
			}
		}
	}

	// 스킬 발동 준비 (정보 초기화)
	public void Prepare()
	{
		// Stores the frame so Advance skips the frame Fire ran in, where time was already
		// advanced.
		this.mStartFrameCount = Time.frameCount;
		this.mCurTime = 0F;
		this.mState = SkillFxState.Ready;

		this.HitTestSortFunc = null;
		// 1000 is the default hit cap; a positive MAX_COUNT from the skill table replaces it.
		this.MaxHitCount = 1000;
		if (this.SkillData != null && this.SkillData.SkillTableData != null)
		{
			if (this.SkillData.AIType == SkillAIType.HEAL)
			{
				this.HitTestSortFunc = SortLowestHealthPoint;
			}
			if ((int)this.SkillData.SkillTableData.MAX_COUNT > 0)
			{
				this.MaxHitCount = (int)this.SkillData.SkillTableData.MAX_COUNT;
			}
		}

		// 근접공격 정보 초기화
		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				this.mMelees[i].Prepare();
			}
		}

		// 원거리공격 정보 초기화
		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				this.mAmmos[i].Prepare();
			}
		}

		this.HitCount = 0;
	}

	/// <summary>
	/// Orders targets by integer HP percent, lowest first, e.g. 30/120 gives 25 and 50/100 gives
	/// 50. MAX_HP is used as a divisor.
	/// </summary>
	private int SortLowestHealthPoint(SkillFxHitInfo lhs, SkillFxHitInfo rhs)
	{
		ISkillFxCharacter lhsTarget = lhs.Target;
		ISkillFxCharacter rhsTarget = rhs.Target;

		int lhsHpRatio = (int)lhsTarget.Stat.CUR_HP * 100 / (int)lhsTarget.Stat.MAX_HP;
		int rhsHpRatio = (int)rhsTarget.Stat.CUR_HP * 100 / (int)rhsTarget.Stat.MAX_HP;

		if (lhsHpRatio < rhsHpRatio)
		{
			return -1;
		}
		else if (lhsHpRatio > rhsHpRatio)
		{
			return 1;
		}
		return 0;
	}

	// WarpAttack 처리
	private void UpdateWarpAttack()
	{
		if (!this.Data.WarpAttack)
		{
			return;
		}

		this.mCharacter.UpdateWarpMainTarget(this.Data);
	}

	/// <summary>
	/// 스킬 실행과 동시에 SkillFx도 실행.
	/// (Owner의 공격 연출과 동시에 불릴 경우)
	/// </summary>
	public void Fire()
	{
		this.Prepare();

		FxFlag flag = FxHelper.GetFxFlag(FxUsage.SkillFx, this.SkillData);
		SkillFxHelper.SpawnFx(this.Data.CastFx, this.mCharacter,
							  this.Data.CastFxBone, true, (float)this.Data.CastFxDelayFrame, flag, true);

		// WarpAttack 처리
		this.UpdateWarpAttack();

		// 시전자 자신에게 즉시 사용할 경우는 바로 대상이 적중되었다고 취급.
		bool castSelf = this.mSkillTarget == SkillTargetType.Self && !this.Info.HasCollidable;
		if (castSelf)
		{
			if (this.mCharacter.CheckSkillFxHit(this))
			{
				SkillFxHelper.TempHitInfoList.Add(new SkillFxHitInfo { Target = this.mCharacter });
				SkillFxHelper.ProcessTempHitInfoList(this, false);
			}
		}
		else
		{
			this.SetAmmoTargets();
		}

		// 전역 이펙트 생성
		if (this.mCommonFx != null)
		{
			this.mCommonFx.Play();
		}

		// 즉시 0.001초씩 진행시킴
		this.AdvanceTo(SKILL_FX_START_TIME);
	}

	/// <summary>
	/// Assigns homing ammo to targets round by round, each target taking the free homing ammo whose
	/// angle is nearest its own.
	/// </summary>
	private void SetAmmoTargets()
	{
		if (this.Info.HomingAmmoCount <= 0)
		{
			return;
		}

		var targetList = GCombatHelper.FindNearestAndFrontestTargetList(this.Caster.Owner, Info.MaxHomingRadius, Info.MaxHomingAngle / 2F);
		if (targetList.Count <= 0)
		{
			return;
		}

		int nLeftHomingAmmoCount = Info.HomingAmmoCount;
		// Number of rounds is the ceiling of ammo over targets, e.g. 5 ammo and 2 targets give
		// (4/2)+1 = 3.
		int nBindCount = (Info.HomingAmmoCount - 1) / targetList.Count + 1;
		for (int bindCount = 0; bindCount < nBindCount; ++bindCount)
		{
			int nConseutiveFailCount = 0;
			for (int i = 0; i < targetList.Count && nLeftHomingAmmoCount > 0; ++i)
			{
				GCombatHelper.FrontestTargetInfo info = targetList.Values[i];
				ISkillFxCharacter target = info.Target as ISkillFxCharacter;
				if (target == null)
				{
					nConseutiveFailCount++;
					continue;
				}

				// 대상에 가장 가까운 각도의 Ammo 사용
				float angle = info.Angle;
				float min = float.PositiveInfinity;
				int index = -1;
				for (int j = 0; j < Ammos.Length; ++j)
				{
					SkillFxAmmo ammo = Ammos[j];
					if (false == ammo.Data.Homing)
					{
						continue;
					}

					if (false == (ammo.Target == null))
					{
						continue;
					}

					float diff = Mathf.Abs(angle - ammo.Data.Angle);
					if (min > diff)
					{
						min = diff;
						index = j;
					}
				}

				if (index >= 0)
				{
					Ammos[index].SetTarget(target, true);
					nLeftHomingAmmoCount--;
				}
				else
				{
					nConseutiveFailCount++;
				}
			}

			if (nLeftHomingAmmoCount == 0)
			{
				break;
			}

			// Stops early when no target got an ammo in a full round, so later rounds cannot help.
			if (nConseutiveFailCount == targetList.Count)
			{
				break;
			}
		}
	}

	// 다음 투사체 타겟 검색
	public void SetNextAmmoTarget(SkillFxAmmo ammo)
	{
		if (!ammo.Data.Homing)
		{
			ammo.Target = null;
			return;
		}

		// Data angle is the full cone, so half is compared against the angle from the flight
		// direction.
		float ammoMaxHomingAngle = ammo.Data.HomingAngle / 2F;
		float fxRange = this.Info.MaxHomingRadius;

		List<ICombatable> targetList = GCombatHelper.FindNearestTargetListFast(this.Caster.Owner, fxRange);
		for (int i = 0; i < targetList.Count; ++i)
		{
			M2CombatCharacterBase target = targetList[i] as M2CombatCharacterBase;
			if (target == null)
			{
				continue;
			}

			Vector3 ammoDir = ammo.LastVelocity;
			// An ammo with almost no velocity has no direction to measure, so it gets no new
			// target.
			if (ammoDir.sqrMagnitude > 1e-6f)
			{
				Vector3 ammoTargetDir = target.Tm.position - ammo.Pos;
				float angle = Vector2.Angle(VectorUtil.ToXZ(ammoDir), VectorUtil.ToXZ(ammoTargetDir));

				if (angle > ammoMaxHomingAngle)
				{
					continue;
				}

				// 재적용 가능한 최적의 대상자만 잡는다.
				if (target.DamageSystem.WasDamagedFrom(ammo.DamageId) == false)
				{
					ammo.Target = target;
					break;
				}
			}
		}
	}

	/// <summary>발사 중지</summary>
	/// <param name="immediately">즉시 발사 중지</param>
	public void StopFire(bool immediately)
	{
		// 이미 종료된 이펙트면 무시
		if (this.Finished)
		{
			return;
		}

		// 공격 종료
		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				var melee = this.mMelees[i];

				// 근접공격 종료
				melee.StopFire(immediately);
				melee.FlushHitInfo();
			}
		}

		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				var ammo = this.mAmmos[i];

				if (immediately)
				{
					ammo.StopFire(immediately);
					ammo.FlushHitInfo();
				}
				else
				{
					// A soft stop only keeps ammo from firing further, while projectiles already
					// in flight keep going.
					ammo.SuppressFire();
				}
			}
		}

		if (this.mCamera != null && this.mCamera.HasCameraData())
		{
			this.mCamera.StopCamera();
		}

		if (this.mCommonFx != null)
		{
			this.mCommonFx.Stop();
		}

		if (immediately)
		{
			// 전체 종료
			this.UpdateState(ref this.mState, false, false);
			this.mState = SkillFxState.Finished;
		}
	}

	/// <summary>시간 진행</summary>
	public void Advance()
	{
		// 이미 종료된 이펙트면 무시
		if (this.Finished)
		{
			return;
		}

		// 즉시 발사된 경우 처음 Advance 호출 때에는 무시함
		if (this.mStartFrameCount == Time.frameCount)
		{
			return;
		}

		// Time scales with Speed; Speed is reset to 1 on every InitInternal.
		this.AdvanceTo(this.mCurTime + Time.deltaTime * this.mSpeed);
	}

	/// <summary>
	/// 시간 진행
	/// </summary>
	/// <param name="time"></param>
	public void AdvanceTo(float time)
	{
		// 현재 시간 및 종료 시간
		float prevTime = this.mCurTime;
		this.mCurTime = time;

		// 생존/발사 여부
		bool alive = false;
		bool firing = false;

		// 스킬 카메라
		if (this.mCamera != null)
		{
			if (!this.mCamera.IsStopped() && this.mCamera.HasCameraData())
			{
				if (this.mCamera.Update(time))
				{
					alive = true;
				}
			}
		}

		// 근접공격 그룹
		if (this.mMelees != null)
		{
			for (int i = 0; i < this.mMelees.Length; ++i)
			{
				var melee = this.mMelees[i];

				// 종료된 근접공격은 무시
				if (SkillFxHelper.IsFinished(melee.State))
				{
					continue;
				}

				// 발사 여부 체크
				melee.CheckFire(prevTime, time);

				if (SkillFxHelper.IsFiring(melee.State))
				{
					// 근접공격 업데이트
					melee.UpdateTransform(time);

					// 근접공격 피격 판정
					melee.CheckHit();

					// 궤적이펙트 업데이트
					melee.UpdateTrail();

					// 공격 발사 중
					firing = true;
				}

				// 하나라도 실행중이면 연출은 진행해야 한다
				alive = true;
			}
		}

		// 원거리공격 그룹
		if (this.mAmmos != null)
		{
			for (int i = 0; i < this.mAmmos.Length; ++i)
			{
				var ammo = this.mAmmos[i];

				// 종료된 원거리공격은 무시
				if (SkillFxHelper.IsFinished(ammo.State))
				{
					continue;
				}

				// 발사 여부 체크
				ammo.CheckFire(prevTime, time);

				if (SkillFxHelper.IsFiring(ammo.State))
				{
					// 원거리공격 타겟 체크
					ammo.CheckTarget();

					// 원거리공격 업데이트
					ammo.UpdateTransform(time);

					// 원거리공격 피격 판정
					ammo.CheckHit();

					// 공격 발사 중
					firing = true;
				}

				// 하나라도 실행중이면 연출은 진행해야 한다
				alive = true;
			}
		}

		// 전역 이펙트 (UI)
		if (this.mCommonFx != null)
		{
			if (this.mCommonFx.AdvanceTo(time))
			{
				alive = true;
			}
		}

		// 상태 갱신
		this.UpdateState(ref this.mState, alive, firing);
	}

	/// <summary>
	/// 카메라를 마지막 시점까지 갱신한 뒤 즉시 발사를 중지합니다.
	/// </summary>
	public void StopImmediatelyWithLastCameraData()
	{
		if (this.mCamera != null)
		{
			if (!this.mCamera.IsStopped())
			{
				if (this.mCamera.HasCameraData())
				{
					// Moves the camera to just before the action end, 0.01 seconds early, so it
					// settles on its final frame before stopping.
					mCamera.Update(ActionTime - 0.01f);
				}
			}
		}

		StopFire(true);
	}

	// 스킬 이펙트 상태 갱신
	private void UpdateState(ref SkillFxState state, bool alive, bool firing)
	{
		if (state < SkillFxState.JustFinished && !alive)
		{
			// 스킬 이펙트 종료됨 : Ready, Fired, JustFired -> JustFinished
			state = SkillFxState.JustFinished;

			// 전역 이펙트 종료
			if (this.mCommonFx != null)
			{
				this.mCommonFx.Stop();
			}
		}
		else
		{
			// 스킬 이펙트 진행 상태에 따라 변경
			switch (state)
			{
				case SkillFxState.Ready:
					if (firing)
					{
						state = SkillFxState.JustFired;
					}
					break;
				case SkillFxState.JustFired:
					state = SkillFxState.Fired;
					break;

				case SkillFxState.Fired:
					break;

				case SkillFxState.JustFinished:
					state = SkillFxState.Finished;
					break;

				case SkillFxState.Finished:
					break;
			}
		}
	}

	/// <summary>
	/// 스킬 카메라 재생 여부
	/// </summary>
	/// <returns></returns>
	public bool IsPlayingCamera()
	{
		return this.mCamera != null && this.mCamera.IsPlayingCamera();
	}

	// 동적 생성
	public Fx SpawnCommonFx(string name)
	{
		var fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, FxFlag.CommonFx);
		return SkillFxHelper.SpawnFx(name, this, this.mCharacter, Vector3.zero, Quaternion.identity, Vector3.one, null, fxFlag, false);
	}
	#endregion


	#region Property (ISkillCollider)
	public Vector3 Pos
	{
		// Position and rotation come from the caster's owner, so Caster must not be null.
		get { return this.Caster.Owner.Tm.position; }
	}

	public Quaternion Rot
	{
		get { return this.Caster.Owner.Tm.rotation; }
	}

	public ISkillColliderInfo ColliderInfo
	{
		get { return this.Info; }
	}

	public ISkillCharacter Caster
	{
		get { return this.mCharacter as ISkillCharacter; }
	}

	public SytaVia.CombatType CombatType
	{
		get { return this.Caster.CombatType; }
	}

	public SkillFx Owner
	{
		get { return this; }
	}

	public int DamagePercent
	{
		get { return 100; }
	}

	public int DamageId
	{
		get;
		private set;
	}
	#endregion


	#region Sync
	/// <summary>
	/// 동기화 스킬 ID
	/// </summary>
	/// <value>The sync id.</value>
	public int SyncId
	{
		get { return this.GetColliderSyncId(); }
	}

	public int SkillFxId
	{
		get { return this.DamageId; }
	}

	public bool ActivateSkillEffect
	{
		get { return true; }
	}

	#region ISkillFxHitCallback
	public void PostProcessSkillFxHit(ISkillFxCharacter target, bool comboSuccess, bool explosion)
	{
		HitCount += 1;
		Caster.OnSuccessSkill(this, Caster);
	}
	#endregion

	/// <summary>
	/// SkillFx의 동기화 ID
	/// </summary>
	public int SkillFxSyncId
	{
		get
		{
			return this.mSkillFxSyncId;
		}

		set
		{
			if (!SkillFxHelper.IsValidSkillFxSyncId(value))
			{
				Debug.LogErrorFormat("[SkillFxSyncId_set] Sync Id is invalid. ({0}, ID:{1})", this.Data.Name, value);
			}

			this.mSkillFxSyncId = value;
		}
	}

	/// <summary>
	/// SkillFx의 Collider 들의 동기화 ID를 가져온다. 동기화 ID == 0이면 충돌체 동기화 X
	/// </summary>
	private int GetColliderSyncId()
	{
		// Unsynced effects give 0, and an invalid info id also gives 0 after logging.
		if (this.SkillFxSyncId == 0)
		{
			return 0;	// SkillFx가 동기화 X
		}

		// SkillFx내의 Collider(근접, 원거리)들의 id 정보
		int skillFxInfoId = this.Info.Id;
		if (!SkillFxHelper.IsValidColliderInfoId(skillFxInfoId))
		{
			Debug.LogErrorFormat("[SkillFx.GetColliderSyncId] SkillFx Info Id is invalid. ({0}, Index:{1}, ID:{2})",
								 this.Data.Name, SkillFxHelper.ExtractSkillFxInfoIndex(skillFxInfoId), skillFxInfoId);
			return 0;
		}

		// ID = SkillFx ID : Entity ID 설정
		int colliderSyncId = SkillFxHelper.CombineColliderSyncId(this.SkillFxSyncId, skillFxInfoId);

		return colliderSyncId;
	}

	/// <summary>
	/// SkillFxCollider 각각의 동기화 ID를 가져온다
	/// </summary>
	public int GetColliderSyncId(SkillFxCollider collider)
	{
		// A collider from another effect would give a wrong id, so it gets 0.
		if (collider.Owner != this)
		{
			Debug.LogErrorFormat("[SkillFx.GetColliderSyncId] SkillFxCollider owner mismatch. ({0} - {1})",
								 this.Data.Name, collider.ColliderIndex);
			return 0;
		}

		if (this.SkillFxSyncId == 0)
		{
			return 0;	// SkillFx가 동기화 X
		}

		int colliderInfoId = collider.ColliderInfoId;
		if (!SkillFxHelper.IsValidColliderInfoId(colliderInfoId))
		{
			Debug.LogErrorFormat("[SkillFx.GetColliderSyncId] SkillFxCollider Info Id is invalid. ({0} - {1}, ID:{2})",
								 this.Data.Name, collider.ColliderIndex, colliderInfoId);
			return 0;
		}

		// ID = SkillFx ID : Entity ID 설정
		int colliderSyncId = SkillFxHelper.CombineColliderSyncId(this.SkillFxSyncId, colliderInfoId);

		return colliderSyncId;
	}

	/// <summary>
	/// 인덱스에 해당하는 Collider를 가져온다.
	/// (== -1 : None, == 0 : This, > 0 : 근접 또는 원거리)
	/// </summary>
	public ISkillCollider GetColliderByIndex(int colliderIndex)
	{
		if (colliderIndex < 0)
		{
			return null;	// ISkillCollider.None
		}
		else if (colliderIndex == 0)
		{
			return this;	// SkillFx
		}

		colliderIndex -= 1;	// 0은 SkillFx를 의미

		// 근접
		if (this.mMelees != null)
		{
			if (colliderIndex < this.mMelees.Length)
			{
				return this.mMelees[colliderIndex];
			}

			colliderIndex -= this.mMelees.Length;
		}

		// 투사체
		if (this.mAmmos != null)
		{
			if (colliderIndex < this.mAmmos.Length)
			{
				return this.mAmmos[colliderIndex];
			}
		}

		// Indices past the last ammo yield null.
		return null;	// not found
	}
	#endregion

	#region 카메라
	public void SetKeepCamera(bool keep)
	{
		if (this.mCamera != null)
		{
			this.mCamera.SetKeepCamera(keep);
		}
	}
	#endregion
}
