/*
 * Renders isolated snapshots of models into textures inside a hidden studio object. Each Take
 * method turns on StudioRoot, parents the model under ModelPosition at the origin, overrides
 * ambient lighting, renders through a PhotoCamera into a RenderTexture that is copied to a
 * Texture2D, then restores state and hides the studio. For the NPC camera, the ambient override
 * runs through delegates hooked to the camera's pre-cull and post-render steps in Awake. Building
 * and land shots swap the settings inline instead. NPC pictures are cached on disk by table id; on
 * a miss, a routine spawns a pooled model, photographs it, saves the image and despawns it.
 */
using System;
using Xft;
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using AmbientMode = UnityEngine.Rendering.AmbientMode;


public class PhotoStudio : MonoBehaviour
{
	static public PhotoStudio Instance { get { return mInstance; } }
	static private PhotoStudio mInstance;

	public GameObject StudioRoot;
	public Transform ModelPosition;
	
	public Transform NpcLightRoot;
	public Transform NpcCameraRoot;
	public PhotoCamera NpcCamera;
	
	public PhotoCamera LandPhotoCamera;

	public float AmbientIntensity;
	public Color AmbientLight;

	private AmbientMode mOldAmbientMode;
	private float mOldAmbientIntensity;
	private Color mOldAmbientLight;

	Light[] mLights;
	
	public List<PhotoCameraSettingPreset> PhotoCameraSettingPresets;

	private string mBuildingShader = "Unlit/Premultiplied Colored";

	//---------------------------------------------------------------
	// Unity Event
	//---------------------------------------------------------------
	public PhotoStudio()
	{
		// The instance is set at construction, so it points to the most recently built studio;
		// OnDestroy clears it only while it still refers to this object.
		mInstance = this;
	}

	void OnDestroy()
	{
		if ( mInstance == this )
			mInstance = null;

		// Removes the handlers added in Awake so that the NPC camera stops changing RenderSettings
		// once this studio is gone.
		NpcCamera.OnPreCullDelegate -= SetRenderSettings;
		NpcCamera.OnPostRenderDelegate -= RestoreRenderSettings;
	}

	void Awake()
	{
		// The studio persists across scene loads, so its cameras and lights outlive the scene that
		// created it.
		DontDestroyOnLoad( gameObject );
		
		// The studio stays hidden between shots; each Take method turns it on only around its own
		// render.
		StudioRoot.SetActive( false );

		/****************/
		/* NPC 촬영용 */
		/****************/
		mLights = NpcLightRoot.GetComponentsInChildren<Light>( true );
		// Lights are gathered including inactive ones and switched off here. As the NPC camera's
		// StudioLights, PhotoCamera turns them on only for the duration of its own render.
		foreach ( var light in mLights )
		{
			light.gameObject.SetActive( false );
		}

		// 라이트와 카메라 설정
		NpcCamera.StudioLights = mLights;
		NpcCamera.gameObject.SetActive( false );
		// The first access to PhotoCamera.Camera also disables the Camera component, so it draws
		// only through explicit Render calls.
		NpcCamera.Camera.rect = new Rect( 0f, 0f, 1f, 1f );
		// The mask holds only the _3DCharacter bit. SpawnNpcModel and LoadParts move renderers and
		// parts onto that layer so the camera can see them.
		NpcCamera.Camera.cullingMask = 1 << (int)SceneLayer._3DCharacter;
		NpcCamera.Camera.eventMask = 0;	// (unused) 입력 이벤트를 받지 않도록 처리

		/****************/
		/* 지형 촬영용 */
		/****************/
		LandPhotoCamera.gameObject.SetActive( false );
		LandPhotoCamera.Camera.eventMask = 0;	// (unused) 입력 이벤트를 받지 않도록 처리


		// 렌더링 과정 추가는 Awake()에서 처리
		NpcCamera.OnPreCullDelegate += SetRenderSettings;
		// Every NPC camera render is wrapped by SetRenderSettings at pre-cull and
		// RestoreRenderSettings after the render, so the two always run as a pair.
		NpcCamera.OnPostRenderDelegate += RestoreRenderSettings;
	}

	//---------------------------------------------------------------
	// Utility
	//---------------------------------------------------------------
	private RenderTexture GetTemporaryRenderTexture( int width, int height )
	{
		// Creates an ARGB32 texture with a 16-bit depth buffer from Unity's temporary pool; the
		// caller must return it with ReleaseTemporary.
		var renderTexture = RenderTexture.GetTemporary( width, height, 16, RenderTextureFormat.ARGB32 );
		renderTexture.hideFlags = UnityEngine.HideFlags.HideAndDontSave;
		renderTexture.filterMode = FilterMode.Trilinear;
		renderTexture.anisoLevel = 1;
		
		return renderTexture;
	}

	/// <summary>
	/// Moves the model under ModelPosition at the origin without recording its old parent or pose,
	/// so the caller is expected to despawn the model afterwards. The setting positions the camera,
	/// with 15 as the fallback field of view.
	/// </summary>
	private void TakePicture( PhotoCamera photoCamera, Transform cameraRoot, PhotoCameraSetting photoCameraSetting, Transform model, RenderTexture rt, Texture2D saveTexture )
	{
		if ( rt == null || model == null )
			return;

		// 스튜디오 생성
		StudioRoot.SetActive( true );

		// 모델만 월드에서 촬영 공간으로 이동
		model.parent = ModelPosition;
		model.localPosition = Vector3.zero;
		model.localRotation = Quaternion.identity;
		
		// 카메라에 Transform 설정
		photoCameraSetting.Apply( model.gameObject, cameraRoot, photoCamera.Camera, 15 );

		// 촬영
		photoCamera.Render( rt, saveTexture );
		
		// 스튜디오 제거
		StudioRoot.SetActive( false );
	}

	/// <summary>
	/// Stores the current ambient values in fields before overriding them. RestoreRenderSettings
	/// reads those fields, so a second call before the restore would overwrite the saved originals.
	/// </summary>
	private void SetRenderSettings()
	{
		mOldAmbientMode = RenderSettings.ambientMode;
		mOldAmbientIntensity = RenderSettings.ambientIntensity;
		mOldAmbientLight = RenderSettings.ambientLight;

		RenderSettings.ambientMode = AmbientMode.Flat;
		RenderSettings.ambientIntensity = AmbientIntensity;
		RenderSettings.ambientLight = AmbientLight;
	}
	
	private void RestoreRenderSettings()
	{
		RenderSettings.ambientMode = mOldAmbientMode;
		RenderSettings.ambientIntensity = mOldAmbientIntensity;
		RenderSettings.ambientLight = mOldAmbientLight;
	}

	/// <summary>
	/// Photographs a model and then puts everything back. It records the model's parent and local
	/// transform, the ambient settings and the Xffect global pause flag, and restores all of them
	/// after rendering. NpcLightRoot is switched off so the NPC studio lights do not fall on the
	/// model.
	/// </summary>
	private void TakeBuildingPicture( PhotoCamera photoCamera, RenderTexture rt, Transform model, Texture2D saveTexture )
	{
		if ( rt == null || model == null )
			return;

		StudioRoot.SetActive( true );
		NpcLightRoot.gameObject.SetActive( false );

		// 모델의 트랜스폼 변경
		var oldParent = model.parent;
		var oldLocalPosition = model.localPosition;
		var oldLocalScale = model.localScale;
		var oldLocalRotation = model.localRotation;
		model.parent = ModelPosition;
		model.localPosition = Vector3.zero;
		model.localScale = Vector3.one;
		model.localRotation = Quaternion.identity;

		// 라이팅 처리
		var ambientMode = RenderSettings.ambientMode;
		var ambientIntensity = RenderSettings.ambientIntensity;
		var ambientLight = RenderSettings.ambientLight;
		
		RenderSettings.ambientMode = AmbientMode.Flat;
		RenderSettings.ambientIntensity = AmbientIntensity;
		RenderSettings.ambientLight = AmbientLight;

		// 오브젝트 라이트맵핑
		ObjectLightmap.Setup( model.gameObject, 0f );

		// 정보 갱신
		CameraUtil.InvalidateAllCameraCache();

		// Lifts the global pause, then initializes each effect and advances it by 1.0 with
		// off-screen updating forced on. This lets the effects show in the shot, and each effect's
		// own flag is restored afterwards.
		var globalPaused = XffectComponent.GlobalPaused;
		XffectComponent.GlobalPaused = false;
		var xffList = model.GetComponentsInChildren<XffectComponent>();
		foreach ( var xff in xffList )
		{
			var updateWhenOffScreen = xff.UpdateWhenOffScreen;
			xff.UpdateWhenOffScreen = true;

			xff.Initialize();
			xff.Advance( 1.0f );

			xff.UpdateWhenOffScreen = updateWhenOffScreen;
		}

		// 촬영
		photoCamera.Render( rt, saveTexture );

		// 조명 원상 복구
		RenderSettings.ambientMode = ambientMode;
		RenderSettings.ambientIntensity = ambientIntensity;
		RenderSettings.ambientLight = ambientLight;

		XffectComponent.GlobalPaused = globalPaused;

		// 모델의 트랜스폼 변경
		model.parent = oldParent;
		model.localPosition = oldLocalPosition;
		model.localScale = oldLocalScale;
		model.localRotation = oldLocalRotation;

		// 스튜디오 닫음.
		StudioRoot.SetActive( false );
		// NpcLightRoot is turned back on unconditionally, whatever its state was before the call.
		NpcLightRoot.gameObject.SetActive( true );
	}

	/// <summary>
	/// Uses LandPhotoCamera, whose transform is not adjusted here. Fog is switched off for the shot
	/// and restored afterwards. The model is left under ModelPosition.
	/// </summary>
	private void TakeLandPicture( RenderTexture rt, Transform model, Texture2D saveTexture )
	{
		if ( rt == null || model == null )
			return;
		
		// 스튜디오 생성
		StudioRoot.SetActive( true );
		
		// 카메라 활성화
		LandPhotoCamera.gameObject.SetActive( true );

		// 모델만 윌데 촬영 공간으로 이동
		model.parent = ModelPosition;
		model.localPosition = Vector3.zero;
		model.localRotation = Quaternion.identity;
		model.localScale = Vector3.one;

		var ambientMode = RenderSettings.ambientMode;
		var ambientIntensity = RenderSettings.ambientIntensity;
		var ambientLight = RenderSettings.ambientLight;
		var fog = RenderSettings.fog;
		
		RenderSettings.ambientMode = AmbientMode.Flat;
		RenderSettings.ambientIntensity = AmbientIntensity;
		RenderSettings.ambientLight = AmbientLight;
		RenderSettings.fog = false;

		// 촬영
		LandPhotoCamera.Render( rt, saveTexture );

		RenderSettings.ambientMode = ambientMode;
		RenderSettings.ambientIntensity = ambientIntensity;
		RenderSettings.ambientLight = ambientLight;
		RenderSettings.fog = fog;

		// 카메라 비활성화
		LandPhotoCamera.gameObject.SetActive( false );

		// 스튜디오 제거
		StudioRoot.SetActive( false );
	}

	//---------------------------------------------------------------
	// NPC Picture
	//---------------------------------------------------------------
	private string GetNpcFileName( int characterTableId )
	{
		// For example, id 1203 gives "NPC_1203.png", which is the key for both loading from and
		// saving to disk.
		return string.Format( "NPC_{0}.png", characterTableId );
	}

	[Obsolete("추종자는 더 이상 PhotoStudio를 사용하지 않고 미리 만들어진 ICON을 사용함. 추후 해당 함수 정리 필요.", true)]
	public void TakeNpcPictureImmediately( int characterTableId, Action<Texture> onFinished, bool remake = false )
	{
		// Deleting the cached file first makes the load below miss, so a fresh picture is taken.
		if ( remake )
		{
			ResourceMgr.RemoveImageFromDisk( GetNpcFileName( characterTableId ) );
		}

		Texture texture = null;
		if ( ResourceMgr.LoadImageFromDisk( GetNpcFileName( characterTableId ), out texture ) )
		{
			if ( onFinished != null )
				onFinished( texture );
		}
		else
		{
			// Runs the routine to completion in a single call: each yield return null only returns
			// from MoveNext, so nothing waits for a real frame.
			var routine = GetNpcPictureRoutine( characterTableId, onFinished );
			while( routine.MoveNext() )
				;
		}
	}

	/// <summary>
	/// Steps in order: allocate a 128×128 texture, spawn the model, choose a camera setting,
	/// render, save to disk, despawn, call back, release the texture. If the spawn fails, the
	/// texture is released and onFinished is never called.
	/// </summary>
	private IEnumerator GetNpcPictureRoutine( int characterTableId, Action<Texture> onFinished )
	{
		var rt = GetTemporaryRenderTexture( 128, 128 );

		// Unity에서 Profiler로 times가 0이 넘어오는 버그. 스폰을 1프레임 넘김으로서 해결함
		// 2014.10.19 UnitySDK 4.5.5.1 version에서 수정됨
		yield return null;

		// Npc 모델은 월드에 생성시킴 (Resource에서 ObjectPooling된 GameObject
		var model = SpawnNpcModel( characterTableId );

		// 모델이 없을 경우
		if ( model == null )
		{
			// 에러 처리
			RenderTexture.ReleaseTemporary( rt );
			yield break;
		}

		// 버그 때문에 1프레임 추가
		yield return null;

		// 카메라 세팅
		var characterInfo = model.GetComponent<M2CharacterInfo>();
		PhotoCameraSetting photoCameraSetting;
		// The model's own setting wins when it is Assigned; otherwise the first preset is used, so
		// PhotoCameraSettingPresets needs at least one entry.
		if ( characterInfo != null && characterInfo.PhotoCameraSetting.Assigned )
			photoCameraSetting = characterInfo.PhotoCameraSetting;
		else
			photoCameraSetting = PhotoCameraSettingPresets[0].Setting;
		
		// The mipmap flag follows the render texture, and the final true makes the texture linear.
		var saveTexture = new Texture2D( rt.width, rt.height, TextureFormat.ARGB32, rt.useMipMap, true );
		TakePicture( NpcCamera, NpcCameraRoot, photoCameraSetting, model.transform, rt, saveTexture );

		// 이미지로 저장
		ResourceMgr.SaveImageFromDisk( GetNpcFileName( characterTableId ), saveTexture );

		// The model's info layer is passed so that renderer layers are reset to it before pooling;
		// without info, _3DCharacter is used.
		if ( characterInfo != null )
				DespawnModel( model, characterInfo.Layer );
		else
				DespawnModel( model, SceneLayer._3DCharacter );

		// The callback receives the saved Texture2D. The render texture is released only after the
		// callback returns.
		if ( onFinished != null )
			onFinished( saveTexture );

		RenderTexture.ReleaseTemporary( rt );
	}

	private GameObject SpawnNpcModel( int characterTableId )
	{
		GameObject model = null;

		// Only CATEGORY "MONSTER" takes the single-mesh path. Every other character is assembled
		// from a basic body plus parts described by its customize data.
		Character_Data charData = M2TableDB.Character.GetDataByID( characterTableId );
		bool isMonster = (charData.CATEGORY == "MONSTER");

		if ( isMonster )
		{
			// 몬스터 생성
			model = ResourceMgr.Instance.SpawnObject( charData.MESH, -1, false, null, false );
			if ( model == null )
				return null;

			// 몬스터 색상 설정
			Color color1 = charData.MESH_COLORR.RgbToColor();
			Color color2 = charData.MESH_COLORG.RgbToColor();
			Color color3 = charData.MESH_COLORB.RgbToColor();
			// Every renderer is moved onto _3DCharacter so that the NPC camera's culling mask sees
			// it. A RendererTag is added and initialized where one is missing, before the three
			// tint colors are set.
			var renderers = model.GetComponentsInChildren<Renderer>( true );
			foreach ( var renderer in renderers )
			{
				renderer.gameObject.layer = (int)SceneLayer._3DCharacter;
				var rendererTag = renderer.gameObject.GetComponent<RendererTag>();
				if ( rendererTag == null )
				{
					rendererTag = renderer.gameObject.AddComponent<RendererTag>();
					rendererTag.Init();
				}
				rendererTag.SetVarColors( color1, color2, color3 );
			}
		}
		else
		{
			var customizeData = new CharacterCustomizeData( charData );
			var gender = customizeData.Gender;
			
			// 플레이어블 본 생성
			var pcBasicForm = M2ObjectHelper.GetPcBasicForm( gender );
			model = ResourceMgr.Instance.SpawnObject( pcBasicForm, -1, false, null, false );
			if ( model == null )
				return null;

			var bones = model.GetComponentsInChildren<Transform>( true );

			// ToDictionary throws if two transforms share a name, so the spawned body's hierarchy
			// must have unique names.
			var boneMap = bones.ToDictionary( bone => bone.name );

			// 메시 파츠 설정
			string headMeshName;
			// For MALE, "PCF" in the mesh name is swapped for "PCM" before the pair lookup below,
			// so the lookup uses the gendered name.
			if ( gender != SytaVia.Gender.MALE )
				headMeshName = customizeData.UpperBodyMesh;
			else
				headMeshName = customizeData.UpperBodyMesh.Replace( "PCF", "PCM" );

			// 모자 처리
            string upperBodyMeshName = customizeData.HairMesh;
            // When the pair data for this mesh has a non-empty HAT_TYPE, that name replaces
            // HairMesh as the third part.
            CharacterMesh_Pair_Data upperBodyData = M2TableDB.CharacterMesh_Pair.GetDataByMESH(headMeshName);

			
			// upperBodyData의 HAT_TYPE을 HairMesh에 저장

            if (upperBodyData != null && !upperBodyData.HAT_TYPE.IsNullOrEmtpyOrZero())
                upperBodyMeshName = upperBodyData.HAT_TYPE;

			string faceMeshName = customizeData.FaceMesh;

			// 색상 정보
			Color skinColor = customizeData.SkinColor;
			Color hairColor = customizeData.HairColor;
			Color upperBodyColor = customizeData.UpperBodyColor;
			Color upperBodyColor2 = customizeData.UpperBodyColor2;
			bool hasRimColor = customizeData.HasRimColor;
			Color rimColor = customizeData.RimColor;

			// The three colors become the part's three variable colors: the face gets skin, hair
			// and upper; the second part gets skin, upper and upper2; the third part gets hair,
			// upper and upper2.
			LoadParts( faceMeshName,	gender, skinColor,		hairColor, 			upperBodyColor, hasRimColor, rimColor, model.transform, boneMap );
            LoadParts(headMeshName,		gender, skinColor,		upperBodyColor,		upperBodyColor2, hasRimColor, rimColor, model.transform, boneMap);
            LoadParts(upperBodyMeshName, gender, hairColor,		upperBodyColor,		upperBodyColor2, hasRimColor, rimColor, model.transform, boneMap);

		}
		
		return model;
	}
	
	/// <summary>
	/// Fetches a part, retargets its bones onto the spawned body through boneMap, tints it, puts it
	/// on _3DCharacter and parents it at the local origin. When the part is not found, it returns
	/// null and the part is simply missing from the model.
	/// </summary>
	private GameObject LoadParts( string meshName, SytaVia.Gender gender, Color color1, Color color2, Color color3, bool hasRimColor, Color rimColor, Transform parent, Dictionary<string, Transform> boneMap )
	{
		// PC에서 공통으로 쓰는 부위일 경우 파츠 파일 검색
		if ( gender == SytaVia.Gender.MALE )
			meshName = meshName.Replace( "PCF", "PCM" );
		var parts = M2ObjectHelper.GetPartsGameObject( meshName );
		if ( parts == null )
			return null;

		var partData = parts.GetComponent<CharacterPartData>();
		if ( partData != null )
			partData.Retargeting( boneMap );

		var rendererTag = parts.GetComponent<RendererTag>();
		if ( rendererTag != null )
		{
			rendererTag.SetVarColors( color1, color2, color3 );
			
			if ( hasRimColor )
				rendererTag.SetRimColor( rimColor );
		}

		parts.layer = (int)SceneLayer._3DCharacter;
		parts.transform.parent = parent;
		parts.transform.localPosition = Vector3.zero;

		return parts;
	}

	/// <summary>
	/// A None layer maps to _3DCharacter. Each M2SpawnObject below the model is given the layer and
	/// despawned separately, RendererTag objects get the layer too, and then the model itself is
	/// despawned.
	/// </summary>
	private void DespawnModel( GameObject model, SceneLayer layer = SceneLayer._3DCharacter )
	{
		if ( layer == SceneLayer.None )
			layer = SceneLayer._3DCharacter;
		
		var spawnObjectList = model.GetComponentsInChildren<M2SpawnObject>( true );
		foreach ( var spawnObject in spawnObjectList )
		{
			var gameObject  = spawnObject.gameObject;
			gameObject.layer =  (int)layer;
			ResourceMgr.Instance.DespawnObject( gameObject );
		}

		var rendererTags = model.GetComponentsInChildren<RendererTag>( true );
		foreach ( var rendererTag in rendererTags )
		{
			rendererTag.gameObject.layer = (int)layer;
		}

		ResourceMgr.Instance.DespawnObject( model );
	}
}
