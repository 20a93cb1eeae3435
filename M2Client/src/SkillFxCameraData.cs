using UnityEngine;

// 스킬 발동 카메라 데이타
[System.Serializable]
public class SkillFxCameraData
{
	/// <summary>
	/// Frame of the skill animation at which this camera entry takes effect.
	/// </summary>
	public int Frame;								// 시간
	public float FieldOfView;						// 줌 인/아웃 되는 시야

	public SkillFxCameraType Type;					// 카메라 진행 타입
	public bool IgnoreAnimationSpeed;				// 보간 속도 애니메이션 속도 적용하지 않음.
	public SkillFxCameraInterpolation Interpolation;// 보간 방식

	public SkillFxBone TargetBone;					// 카메라 대상 추적 본

	// 정면 타격 카메라의 경우
	public Vector3 BaseForward;						// 정면 방향

	// 더치 각도 카메라의 경우
	public Vector3 CameraLocalRotationEuler;		// 로칼 카메라 회전값

	// 오빗 회전 카메라의 경우
	public float CameraLength;						// 초기 거리
	public Vector3 CameraForwardEuler;				// 초기 회전값

	// 오빗 왕복 회전 카메라의 경우
	public int CameraReverseMinDegree;				// 초기 으른쪽 회전에 오른쪽 회전으로 바뀔 수 있는 각도
}
