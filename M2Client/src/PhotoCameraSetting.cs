/*
 * Describes where a photo camera sits relative to a model and applies that pose. Apply asks
 * FindRootBone for an anchor bone, moves the camera root onto it, then sets the camera's local
 * position, rotation and field of view from the stored values. PositionRoot indexes BONE_NAMES by
 * its integer value, and None or any unknown value yields no bone, so the model's own transform is
 * used.
 */
using System;
using UnityEngine;


[Serializable]
public struct PhotoCameraSetting
{
	public TransformType PositionRoot;
	public Vector3 Position;
	public Vector3 Rotation;
	[Range( 0, 90 )] public float Fov;

	public bool Assigned
	{
		get
		{
			// Only position and rotation count here, so a setting with just Fov or PositionRoot
			// filled in is still unassigned.
			return Position != Vector3.zero || Rotation != Vector3.zero;
		}
	}

	public void Reset()
	{
		PositionRoot = TransformType.None;
		Position = Vector3.zero;
		Rotation = Vector3.zero;
		Fov = 0f;
	}
	
	public void Apply( GameObject model, Transform cameraRoot, Camera camera, float defaultFov = 15f )
	{
		if ( model == null || cameraRoot == null || camera == null )
			return;
		
		Transform rootBone = FindRootBone( model );
		if ( rootBone == null )	// 해당 본이 없으면 모델 아래 바로 부착
			rootBone = model.transform;
		cameraRoot.position = rootBone.position;
		camera.transform.localPosition = Position;
		camera.transform.localRotation = Quaternion.Euler( Rotation );
		// A Fov of zero or less falls back to the caller's default; for example, Fov 0 with the
		// default 15 gives 15.
		camera.fieldOfView = (Fov > 0f) ? Fov : defaultFov;

		// 프로젝트에서 사용하는 viewport를 원복
		camera.rect = new Rect( 0f, 0f, 1f, 1f );
	}

	/// <summary>
	/// Indexed by TransformType value: 0 (None) is null, 1 is Head and 2 is Pelvis, so the enum
	/// order must match this array.
	/// </summary>
	private static readonly string[] BONE_NAMES =
	{
		null,
		"Bip001 Head",		// Head
		"Bip001 Pelvis",	// Pelvis
	};

	public Transform FindRootBone( GameObject model )
	{
		// 기준이 본이 없을 경우
		if ( PositionRoot == TransformType.None )
			return null;

		// 본옵션이 잘못되었을 경우
		int typeValue = (int)PositionRoot;
		if ( typeValue < 0 || typeValue >= BONE_NAMES.Length )
			return null;

		string boneName = BONE_NAMES[typeValue];
		if ( boneName == null )
			return null;

		// 해당 모델이 본이 없을 경우
		GameObject boneObject = M2Util.FindChild( model, boneName );
		if ( boneObject == null )
			return null;

		return boneObject.transform;
	}
	
	public enum TransformType : int
	{
		None = 0,
		Head,
		Pelvis,
	}
}
