using UnityEngine;


// 스킬 발동 카메라 애니메이션 FOV 정보
[System.Serializable]
public class SkillFxCameraFovData
{
	/// <summary>
	/// Frame in the camera FBX timeline, paired with the value applied there.
	/// </summary>
	public int Frame;								// FOV 변경 시간
	public float FieldOfView;						// FOV 변경될 값
}
