using System.Collections.Generic;
using UnityEngine;

// 스킬 발동 정보 데이타
public class SkillFxData : ScriptableObject
{
	/// <summary>
	/// Used as the effect name, which may collide with a MonoBehaviour of the same name.
	/// </summary>
	public string Name = "SkillFx";					// 이펙트 이름 - MonoBehaviour 이름과 중복될 가능성 존재함

	// 애니메이션
	public string MotionName;						// 모션 이름 및 길이
	public int TotalFrame;							// 전체 프레임
	/// <summary>
	/// Counted in animation frames; CancelFrameTime holds the same point in seconds.
	/// </summary>
	public int CancelFrame;							// 모션 캔슬 프레임
	public float CancelFrameTime;					// 모션 캔슬 시간.
	
	// 이펙트 기본 정보
	public string CastFx;							// 캐스팅 이펙트
	public SkillFxBone CastFxBone;					// 캐스팅 이펙트 본
	public int CastFxDelayFrame;					// 캐스팅 이펙트 시작 시간
	public string StatusFx;							// 상태 이펙트
	public SkillFxBone StatusFxBone;				// 상태 이펙트 본
	public int StatusFxDelayFrame;					// 상태 이펙트 시작 시간
	public string IndicatorFx;						// 대상 표시 이펙트
	public Vector3 IndicatorFxOffset;				// 대상 표시 이펙트 오프셋
	public Vector3 IndicatorFxRotation;				// 대상 표시 회전 오프셋
	public Vector3 IndicatorFxScale;				// 대상 표시 크기

	// 전투 기능
	public bool IgnoreNavAgent;						// 네비게이션 무시 플래그.
	public bool WarpAttack;							// 워프 어택 여부
	public float WarpOffset;						// 타겟으로부터 떨어질 거리
	public float WarpDuration;						// 워프 스피드
	public float WarpFindRange;						// 워프 유효 범위
	public bool IgnoreAnimationDistance;			// 최대 사용 거리 체크.
	public float ForceAIRange;						// 대상 추적 및 처리 범위
	
	// 카메라
	public SkillFxCameraInterpolation CameraStartInterpolation;		// 스킬발동 카메라 진입 보간 방식
	public bool CameraStartInterpolationIgnoreAnimationSpeed;		// 스킬발동 카메라 진입 보간 속도 애니메이션 속도 적용하지 않음
	public SkillFxCameraInterpolation CameraEndInterpolation;		// 스킬발동 카메라 탈출 보간 방식
	public bool CameraEndInterpolationIgnoreAnimationSpeed;			// 스킬발동 카메라 탈출 보간 속도 애니메이션 속도 적용하지 않음

	// 콜라이더 정보 블럭 데이타
	public List<SkillFxMeleeData> Melees;			// 근접 정보
	public List<SkillFxAmmoData> Ammos;				// 원거리 정보

	// 카메라 가동 정보 블럭 데이타
	public SkillFxCameraPlayType CameraPlayType;	// 카메라 연출 타입
	public List<SkillFxCameraData> Cameras;			// 카메라 정보
	public string CameraFbxAnimationFileName;		// 카메라 FBX 파일 이름
	/// <summary>
	/// The camera FBX has its own frame rate, so its finish frame is stored apart from TotalFrame.
	/// </summary>
	public int CameraFbxAnimationFinishFrame;		// 카메라 FBX 종료 프레임 : 카메라 FBX가 기본 30fps 이므로 별도 정보 필요
	public bool EnableCameraFbxFovAnimation;		// 카메라 FBX FOV 사용 여부
	/// <summary>
	/// The FBX carries FOV only at its first key, so the per-frame FOV values come from this list.
	/// </summary>
	public List<SkillFxCameraFovData> CameraFbxAnimationFovList;	// 카메라 FBX FOV 정보 - FBX내에서 FOV 프레임 정보가 key 1 (배열 인덱스 0)에만 나오므로, 배열에 별도 외부에서 애니메이션 지정 값을 사용 지정해줌
	public bool IgnoreScaleCameraMotion;			// 카메라 흔들림 당시 캐릭터의 크기에 따른 카메라 흔들림 비교
}
