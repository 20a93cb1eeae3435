/*
 * Keeps one camera setup (field of view, position, rotation, scroll limits, motion curves and fog
 * distances) in public fields and copies it three ways: onto the Camera and its Transform, into
 * the global fog settings, and into a WorldMapCamData asset. LoadData fills the fields from the
 * asset, SetData writes them back, and UpdateDataPosition and UpdateDataRotation pull the live
 * transform into the fields. Whenever the Inspector changes a value, OnValidate runs all three
 * pushes, so camera, fog and asset follow the edit.
 */
using UnityEngine;

public class CameraWork : MonoBehaviour
{
	public enum CameraType
	{
		Main,
		Artifact,
		Dispatch,
		AbyssalTower,
		LandRoot,
		Town,
		Land,
		SpotRoot,
		Spot,
		EventSpotRoot,
		PvpRoot,
		RealTimePvpRoot,
		GuildWarRoot,
		RaidRoot,
		LoadData,
	}
		
	public CameraWork.CameraType Type = CameraType.Main;
	public float Fov;
	public Vector3 Position;
	public Vector3 Rotation;
	/// <summary>
	/// Scroll and the two maxima are only carried between these fields and Data; nothing in this
	/// class applies them to the camera.
	/// </summary>
	public Vector2 Scroll;
    public int ScrollHorizontalMax;
    public int ScrollVerticalMax;

	// 카메라 속도 커브
	public AnimationCurve Speed;
	// 카메라 기준에 대한 가로 방향 좌표 커브
	public AnimationCurve Horizontal;
	// 카메라 기준에 대한 세로 방향 좌표 커브
	public AnimationCurve Vertical;
	
	// 딴 스크립트에서 참조할 것이므로 Inspector창에 속성을 표시할 필요는 없다.
	[HideInInspector]
	public WorldMapCamData Data;
	/// <summary>
	/// Cam and CamT stay null until they are assigned; while they are null, the camera updates and
	/// the pull methods do nothing.
	/// </summary>
	[HideInInspector]
	public Camera Cam;
	[HideInInspector]
	public Transform CamT;
	
	/// <summary>
	/// Linear fog distances are written straight to RenderSettings, so they affect the whole scene
	/// and not only this camera.
	/// </summary>
	public float FogStartDistance;
	public float FogEndDistance;

// Inspector가 갱신될때 적용될 함수
	void OnValidate()
	{
		// Fov is pushed to the camera before SetData runs, so a zero Fov has already been raised
		// to 1 when it is stored.
		UpdateCamera();
		UpdateFog();
		SetData();
	}
	
	// 카메라 갱신
	public void UpdateCamera()
	{
		UpdateCameraFov();
		if (null != CamT)
		{
			CamT.position = Position;
			CamT.rotation = Quaternion.Euler(Rotation);
		}
	}
	
	public void UpdateFog()
	{
		RenderSettings.fogStartDistance = FogStartDistance;
		RenderSettings.fogEndDistance = FogEndDistance;
	}
	
	public void UpdateCameraFov()
	{
		if (null != Cam)
		{
            // A field of view of 0 is replaced by 1. LoadData and SetData apply the same rule, so
            // the shown value and the stored value agree.
            if (Fov == 0)
            {
                Fov = 1;
            }
            Cam.fieldOfView = Fov;
            
		}
	}
	// 카메라의 현재 좌표를 Inspector 값에 적용한다.
	public void UpdateDataPosition()
	{
		if (null != CamT)
		Position = CamT.position;
	}
	
	// 카메라의 현재 회전값을 Inspector 값에 적용한다.
	public void UpdateDataRotation()
	{
		// eulerAngles gives angles in the 0–360 range, so a rotation entered as -30 comes back as
		// 330.
		if (null != CamT)
		Rotation = CamT.rotation.eulerAngles;
	}
	
	// Inspector에서 보이는 변수들에 데이터 적용
	public void LoadData()
	{
		if (null == Data) 
			{
				// Without an asset, a new in-memory WorldMapCamData is made, so the fields load
				// from its defaults.
				Data = ScriptableObject.CreateInstance<WorldMapCamData>();
			}
		
		Fov = Data.Fov;
        if (Fov == 0)
        {
            Fov = 1;
        }

        Position = CamDataUtil.GetPosition(Data);
		Rotation = CamDataUtil.GetRotationEuler(Data);
		Scroll = CamDataUtil.GetScroll(Data);
        ScrollHorizontalMax = Data.ScrollHorizontalMax;
        ScrollVerticalMax = Data.ScrollVerticalMax;
        Speed = CamDataUtil.GetSpeed(Data);
		Horizontal = CamDataUtil.GetHorizontal(Data);
		Vertical = CamDataUtil.GetVertical(Data);
		
		FogStartDistance = Data.FogStartDistance;
		FogEndDistance = Data.FogEndDistance;
	}
	
	// Inspector에서 조정한 값들을 데이터 화일에 적용한다.
	public void SetData()
	{
		if (null == Data) 
			{
				Data = ScriptableObject.CreateInstance<WorldMapCamData>();
			}
		
        if (Fov == 0)
        {
            Fov = 1;
        }
        Data.Fov = Fov;

		Data.PosX = Position.x;
		Data.PosY = Position.y;
		Data.PosZ = Position.z;
		
		Data.RotationX = Rotation.x;
		Data.RotationY = Rotation.y;
		Data.RotationZ = Rotation.z;
		
		Data.ScrollX = Scroll.x;
		Data.ScrollY = Scroll.y;

        Data.ScrollHorizontalMax = ScrollHorizontalMax;
        Data.ScrollVerticalMax = ScrollVerticalMax;
        ////////////////////////////////////////////////////////////////////
        // 속도
        ////////////////////////////////////////////////////////////////////
		Data.SpeedTime = new float[Speed.length];
		Data.SpeedValue = new float[Speed.length];
		Data.SpeedInTan = new float[Speed.length];
		Data.SpeedOutTan = new float[Speed.length];
		
		// Each curve is flattened into four parallel arrays indexed by keyframe. For a curve with
		// 3 keys, index 1 of SpeedTime, SpeedValue, SpeedInTan and SpeedOutTan together describe
		// the second key. The arrays are rebuilt on every call, so removing a key shortens them.
		for (int i=0; i<Data.SpeedTime.Length; ++i)
		{
			Data.SpeedTime[i] = Speed.keys[i].time;
			Data.SpeedValue[i] = Speed.keys[i].value;
			Data.SpeedInTan[i] = Speed.keys[i].inTangent;
			Data.SpeedOutTan[i] = Speed.keys[i].outTangent;
		}

        ////////////////////////////////////////////////////////////////////
        // 가로값
        ////////////////////////////////////////////////////////////////////
		Data.HorizontalTime = new float[Horizontal.length];
		Data.HorizontalValue = new float[Horizontal.length];
		Data.HorizontalInTan = new float[Horizontal.length];
		Data.HorizontalOutTan = new float[Horizontal.length];
		
		for (int i=0; i<Data.HorizontalTime.Length; ++i)
		{
			Data.HorizontalTime[i] = Horizontal.keys[i].time;
			Data.HorizontalValue[i] = Horizontal.keys[i].value;
			Data.HorizontalInTan[i] = Horizontal.keys[i].inTangent;
			Data.HorizontalOutTan[i] = Horizontal.keys[i].outTangent;
		}
		
        ////////////////////////////////////////////////////////////////////
        // 세로값
        ////////////////////////////////////////////////////////////////////
		Data.VerticalTime = new float[Vertical.length];
		Data.VerticalValue = new float[Vertical.length];
		Data.VerticalInTan = new float[Vertical.length];
		Data.VerticalOutTan = new float[Vertical.length];
		
		for (int i=0; i<Data.VerticalTime.Length; ++i)
		{
			Data.VerticalTime[i] = Vertical.keys[i].time;
			Data.VerticalValue[i] = Vertical.keys[i].value;
			Data.VerticalInTan[i] = Vertical.keys[i].inTangent;
			Data.VerticalOutTan[i] = Vertical.keys[i].outTangent;
		}
		
		Data.FogStartDistance = FogStartDistance;
		Data.FogEndDistance = FogEndDistance;
	}
}
