using UnityEngine;

// 근접 근접 처리 데이타
[System.Serializable]
public class SkillFxMeleeData
{
	// 충돌 판정 정보
	public SkillFxMeleeCollisionType CollisionType;	// 충돌 판정 형태
	public Vector3 CollisionOffset;					// 충돌 판정 원점 오프셋
	public bool ActivateSkillEffect;				// 스킬 이펙트 유효 - 스킬 속성
	public SkillFxBone Bone;						// 충돌 판정 본
	public string CustomBone;						// 충돌 판정 본 문자열
	/// <summary>
	/// Converted to the collider's start time; the window closes at EndFrame.
	/// </summary>
	public int StartFrame;							// 충돌 판정 시작 프레임
	public int EndFrame;							// 충돌 판정 종료 프레임
	public float Scale;								// 충돌 판정 스케일
	public float Height;							// 충돌 판정 높이
	public float Direction;							// 충돌 판정 방향
	public float Angle;								// 부채꼴 판정 각도.
	public float RotateSpeed;						// 부채꼴 회전 스피드
	public bool InheritScaleFactor;					// 충돌 판정 원점 및 크기가 캐릭터 크기 영향을 받는 지 여부

	// 타격 판정 정보
	public HitType HitType;							// 피격 타입
	public HitForceType HitForceType;				// 피격 힘
	/// <summary>
	/// Damage percent used for this collider's hits.
	/// </summary>
	public int DamageRate;							// 데미지 비율.
	/// <summary>
	/// Melee and ammo entries that share a non-zero group count as one damage instance.
	/// </summary>
	public int HitGroup;							// 타격 그룹 정보
	public HitProcessType HitProcessType;			// 피격 충돌 처리 방식 정보

	// 트레일 이펙트 정보
	public string TrailMaterial;					// 트레일 마테리얼
	public Color TrailColor;						// 트레일 기본 색상
	public float TrailScale;						// 트레일 스케일
	public float TrailFadeTime;						// 트레일 사라지는 시간
	public SkillFxEquipSlot TrailEquipSlot;		    // 트레일 장비 슬롯 정보
	public int TrailMaxFrame;						// 트레일 최대 프레임 수 - 프레임에 따라 궤적 유지 계산 됨.
	public int TrailGranularity;					// 트레일 세분화 정도
	public float TrailCurviness; 					// 트레일 곡선이 나오는 정도

	// 발동 시 이펙트 정보
	public string Fx;								// 발동 이펙트
	public SkillFxBone FxBone;						// 발동 이펙트 발생 위치 본
	public string FxCustomBone;						// 발동 이펙트 발생 위치 위치 커스텀 본
	public bool FxUseBoneRotation;					// 발동 이펙트 본 회전 사용하기
	public bool FxInPlace;							// 발동 이펙트 인플레이스
	public Vector3 FxOffset;						// 발동 이펙트 원점 오프셋
	public Vector3 FxRotation;						// 발동 이펙트 회전
	public Vector3 FxScale;							// 발동 이펙트 크기
	public int FxDelayFrame;						// 발동 시도 이펙트 지연 시간
	public bool UseFxSpeedCurve;					// 발동 이펙트 커브
	public AnimationCurve FxSpeedCurve;				// 발동 이펙트 진행 커브
	
	// 충돌 처리 이펙트
	public string HitFx;							// 충돌 시도 이펙트
	public FxLinkType HitFxLinkType;				// 충돌 시도 이펙트 링크 정보
	public SkillFxHitFxLocation HitFxLocation;		// 충돌 이펙트 표시될 위치
	public SkillFxBone HitFxBone;					// 충돌 시도 이펙트의 본 처리
	public bool HitFxInPlace;						// 충돌 이펙트 인플레이스
	public Vector3 HitFxOffset;						// 충돌 이펙트 원점 오프셋
	public Vector3 HitFxRotation;					// 충돌 이펙트 회전
	public int HitFxDelayFrame;						// 충돌 이펙트 지연 시간
	public bool UseHitFxSpeedCurve;					// 충돌 이펙트 커브
	public AnimationCurve HitFxSpeedCurve;			// 충돌 이펙트 진행 커브

	// 발동 소리 정보
	public SkillFxSound Sound = new SkillFxSound();	// 발동 소리

	// 충돌 처리 소리 정보
	public SkillFxSound HitSound = new SkillFxSound();	// 충돌 소리
}

// 근접 원거리 처리 데이타
[System.Serializable]
public class SkillFxAmmoData
{
	// 충돌 판정 정보
	public SkillFxAmmoCollisionType CollisionType;	// 충돌 판정 형태
	public Vector3 CollisionOffset;					// 충돌 판정 원점 오프셋
	public Vector3 CapsuleEndOffset;				// 충돌 판정 캡슐 끝 오프셋
	public bool ActivateSkillEffect;				// 스킬 이펙트 유효 - 스킬 속성
	public SkillFxBone Bone;						// 충돌 판정 본
	public string CustomBone;						// 충돌 판정 본 문자열

	// 근/원거리 공용 정보
	public Vector3 BoneOffset;						// 이동 본을 제외한 기본 초기 본

	// 이동 처리를 하지 않는 경우만
	public int FireFrame;							// 타격 체크 시작 프레임
	public float Radius;							// 충돌 판정 반경
	public bool UseRadiusCurve;						// 충돌 판정 반경 변화 커브
	public AnimationCurve RadiusCurve;				// 충돌 판정 반경 변화 커브
	public float Angle;								// 충돌 판정 각도
	public float Range;								// 충돌 판정 이동 범위

	// 이동 처리인 경우
	public bool Instant;							// 즉시 공격 또는 휴식 기반 공격 (박격포)
	public float Speed;								// 충돌 판정 이동 스피드
	public bool UseSpeedCurve;						// 충돌 판정 이동 스피드 커브
	public AnimationCurve SpeedCurve;				// 충돌 판정 이동 스피드 커브
	public float ExtraTime;							// 충돌 판정 제거 지연 시간
	public bool Homing;								// 타겟 유도
	public float HomingRadius;						// 타겟 유도 반경
	public float HomingAngle;						// 타겟 유도 각도
	public float MaxHeight;							// 타겟 유도시 최고높이를 지정
	public bool Ground;								// 지상 유도
	public bool NoEnvCollision;						// 지형지물 충돌 체크
	/// <summary>
	/// When set, the collider skips target hit tests and only its other behaviour applies.
	/// </summary>
	public bool NoTargetCollision;					// 대상 충돌 체크하지 않기

	// 타격 판정 정보
	public HitType HitType;							// 피격 타입
	public HitForceType HitForceType;				// 피격 힘
	public int DamageRate;							// 데미지 비율.
	public int HitGroup;							// 타격 그룹 정보
	public bool Penetrate;							// 관통 공격
	/// <summary>
	/// Per-collider hit cap; explosion hits do not count toward it.
	/// </summary>
	public int HitCount;							// 타격 수 (폭발 제외)
	public float DotInterval;						// 도트 타격 간격
	/// <summary>
	/// Reaching HitCount, or finishing, triggers the area hit and the explosion effect.
	/// </summary>
	public bool Explosion;							// 터짐 (판정 수 도달시 폭발 이펙트)
	public float ExplosionRange;					// 터짐 범위 (간이)
	public HitProcessType HitProcessType;			// 피격 충돌 처리 방식 정보

	// 발동 시 이펙트 정보
	public string Fx;								// 발동 이펙트
	public bool FxPenetrate;						// 발동 이펙트 관통 공격시 다회 생성 여부
	public Vector3 FxOffset;						// 발동 이펙트 원점 오프셋
	public Vector3 FxRotation;						// 발동 이펙트 회전
	public Vector3 FxScale;							// 발동 이펙트 크기
	public int FxDelayFrame;						// 발동 시도 이펙트 지연 시간
	public bool UseFxSpeedCurve;					// 발동 이펙트 커브
	public AnimationCurve FxSpeedCurve;				// 발동 이펙트 진행 커브
	
	// 충돌 처리 이펙트
	public string HitFx;							// 충돌 시도 이펙트
	public FxLinkType HitFxLinkType;				// 충돌 시도 이펙트 링크 정보
	public SkillFxHitFxLocation HitFxLocation;		// 충돌 이펙트 표시될 위치
	public SkillFxBone HitFxBone;					// 충돌 시도 이펙트의 본 처리
	public bool HitFxInPlace;						// 충돌 이펙트 인플레이스
	public Vector3 HitFxOffset;						// 충돌 이펙트 원점 오프셋
	public Vector3 HitFxRotation;					// 충돌 이펙트 회전
	public int HitFxDelayFrame;						// 충돌 이펙트 지연 시간
	public bool UseHitFxSpeedCurve;					// 충돌 이펙트 커브
	public AnimationCurve HitFxSpeedCurve;			// 충돌 이펙트 진행 커브

	// 폭발 처리 이펙트
	public string ExplosionFx;						// 폭발 이펙트
	public Vector3 ExplosionFxOffset;				// 폭발 이펙트 원점 오프셋
	public Vector3 ExplosionFxRotation;				// 폭발 이펙트 회전
	public int ExplosionFxDelayFrame;				// 폭발 이펙트 지연 시간
	public bool UseExplosionFxSpeedCurve;			// 폭발 이펙트 커브
	public AnimationCurve ExplosionFxSpeedCurve;	// 폭발 이펙트 진행 커브

	// 발동 소리 정보
	public SkillFxSound Sound = new SkillFxSound();	// 발동 소리

	// 충돌 처리 소리 정보
	public SkillFxSound HitSound = new SkillFxSound();	// 충돌 소리
}

// 스킬 발동 종류에 따른 사운드
[System.Serializable]
public class SkillFxSound
{
	public string Sound;							// 사운드 이벤트
	public float Volume = 1f;						// 볼륨
	public int DelayFrame;							// 발동 시도 지연 시간
	/// <summary>
	/// Percent chance, 0 to 100, that the sound plays; 100 plays every time.
	/// </summary>
	public int Rate = 100;							// 사운드 재생 확률 0~100 비율.
	public bool Random = false;						// 등록된 이펙트 중에 랜덤으로 하나만 출력되는 모드.
}
