using UnityEngine;

// 스킬 발동 충돌 정보 - 하위 공통
public abstract class SkillFxColliderInfo : ISkillColliderInfo
{
	/// <summary>
	/// Read by SkillFxCollider as a packed value from which the collider index is taken.
	/// </summary>
	public int Id { get; protected set; }		// 식별 인덱스
	public SkillFxInfo Owner { get; protected set; }			// 소속 스킬 발동 정보

	// 유효함 프로퍼티
	public abstract bool HasData { get; }

	// 충돌 처리 여부 프로퍼티
	public abstract bool Collidable { get; }

	// 스킬 이펙트 유효 프로퍼티
	public abstract bool ActivateSkillEffect { get; }

	// 위치 본 프로퍼티
	public abstract SkillFxBone Bone { get; }

	// 아무 본 프로퍼티
	public abstract string CustomBone { get; }

	// 스킬 발동 시간 프로퍼티
	public abstract float StartTime { get; }

	// 스킬 종료 시간 프로퍼티
	public abstract float EndTime { get; }

	// 충돌 타입 프로퍼티
	public abstract HitType HitType { get; }

	// 충돌 힘 타입 프로퍼티
	public abstract HitForceType HitForceType { get; }

	// 데미지 퍼센트
	public abstract int DamagePercent { get; }

	// 충돌 그룹 프로퍼티
	public abstract int HitGroup { get; }

	// 터짐 프로퍼티
	public abstract bool Explosion { get; }

	// 충돌 처리 방식 프로퍼티
	public abstract HitProcessType HitProcessType { get; }

	// 발동 이펙트
	public abstract string Fx { get; }

	// 발동 이펙트 원점 오프셋
	public abstract Vector3 FxOffset { get; }

	// 발동 이펙트 회전
	public abstract Quaternion FxRotation { get; }

	// 발동 이펙트 크기
	public abstract Vector3 FxScale { get; }

	// 발동 이펙트 지연 시간
	public abstract float FxDelay { get; }

	// 발동 이펙트 커브
	public abstract bool UseFxSpeedCurve { get; }

	// 발동 이펙트 진행 커브
	public abstract AnimationCurve FxSpeedCurve { get; }

	// 충돌 이펙트
	public abstract string HitFx { get; }

	// 충돌 이펙트 링크 정보
	public abstract FxLinkType HitFxLinkType { get; }

	// 충돌 이펙트 위치 정보
	public abstract SkillFxHitFxLocation HitFxLocation { get; }

	// 충돌 이펙트 위치 본
	public abstract SkillFxBone HitFxBone { get; }

	// 충돌 이펙트 인플레이스
	public abstract bool HitFxInPlace { get; }

	// 충돌 이펙트 원점 오프셋
	public abstract Vector3 HitFxOffset { get; }

	// 충돌 이펙트 회전
	public abstract Quaternion HitFxRotation { get; }

	// 충돌 이펙트 지연 시간
	public abstract float HitFxDelay { get; }

	// 충돌 이펙트 커브
	public abstract bool UseHitFxSpeedCurve { get; }

	// 충돌 이펙트 진행 커브
	public abstract AnimationCurve HitFxSpeedCurve { get; }

	// 폭발 이펙트
	public abstract string ExplosionFx { get; }

	// 폭발 이펙트 원점 오프셋
	public abstract Vector3 ExplosionFxOffset { get; }

	// 폭발 이펙트 회전
	public abstract Quaternion ExplosionFxRotation { get; }

	// 폭발 이펙트 지연 시간
	public abstract float ExplosionFxDelay { get; }

	// 폭발 이펙트 커브
	public abstract bool UseExplosionFxSpeedCurve { get; }

	// 폭발 이펙트 진행 커브
	public abstract AnimationCurve ExplosionFxSpeedCurve { get; }

	// 발동 소리 - 루프 지정 가능
	public abstract SkillFxSound Sound { get; }

	// 충돌 대상 소리
	public abstract SkillFxSound HitSound { get; }
}
