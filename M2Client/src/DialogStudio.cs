/*
 * Renders dialog portraits on top of the scene. Each of the two character slots gets its own
 * camera and a dedicated high render layer, and the light groups are limited to those layers.
 * Start runs Init to build the slots, so it must happen before InitDialog or UninitDialog, which
 * use the slot array without a null check. InitDialog preloads and caches every speaker's
 * character, registers emotions and turns the cameras and lights on. SetCharacter then places one
 * cached character in a slot for each line and dims or hides the other slot. UninitDialog despawns
 * the cache and switches everything off again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public partial class DialogStudio : MonoBehaviour {
	#region Singleton
	private static DialogStudio mInstance;
	public static DialogStudio Instance { get { return mInstance; } }
	#endregion

	public GameObject				LightGroup			= null;
	public GameObject				BloomLightGroup		= null;
	public Camera					BgCamera			= null;
	public Camera					CameraTemplate		= null;

	/// <summary>
	/// Default yaw for the slot models: the left faces -30 and the right +30. SetCharacter
	/// overrides either value to 0 for female characters.
	/// </summary>
	public CharacterSlotSettings	LeftSettings	= new CharacterSlotSettings() { ModelRotation = -30f };
	public CharacterSlotSettings	RightSettings	= new CharacterSlotSettings() { ModelRotation = 30f };
	/// <summary>
	/// Viewport width fraction for each slot camera; ApplyCameraRect places the right slot's rect
	/// at x = 1 - ScreenWidth.
	/// </summary>
	[Range(0.1f, 1.0f)]	public float	ScreenWidth		= 1.0f;
	/// <summary>
	/// Values above 1 make ApplyCameraRect shrink the frustum to its lower part instead of
	/// stretching it; see the worked example there.
	/// </summary>
	[Range(0.1f, 2.0f)]	public float	ScreenHeight	= 1.0f;
	/// <summary>
	/// Horizontal projection offset, applied negated to the left camera and unchanged to the right,
	/// so the two portraits shift as mirror images.
	/// </summary>
	[Range(-1.0f, 1.0f)]	public float	ScreenPosBias	= -0.5f;
	[Range(-3.0f, 3.0f)]	public float	ScreenPosBiasY	= 0f;
	/// <summary>
	/// Tint passed to SetDimmed on a non-speaking character whose slot keeps the change effect.
	/// </summary>
	public Color					DimmedBlendColor	= new Color(0,0,0,0.6f);
	public PhotoCameraSetting		DefaultPhotoCameraSetting;

	// private:
	private Dictionary<CharacterKey, M2StoryCharacter> mCharacters = new Dictionary<CharacterKey, M2StoryCharacter>();
	/// <summary>
	/// Built in Init with one entry per CharacterSlotType below TOTAL, indexed by the slot value.
	/// </summary>
	private CharacterSlot[] mCharacterSlots = null;
	/// <summary>
	/// Bloom components that EnableLightAndCameras(true) turned off; they are turned back on when
	/// it is called with false.
	/// </summary>
	private List<Bloom2> mAllBlooms = null;

	void Awake() {
		mInstance = this;
		// Keeps the studio, its slot cameras and its cached characters alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy() {
		// Clears the static reference only if this is the registered instance, so destroying a
		// different instance leaves the current one in place.
		if( mInstance == this ) {
			mInstance = null;
		}
	}

	// Use this for initialization
	void Start () {
		Init();
	}

	private void Init() {
		int lightLayerMask = 0;
		
		mCharacterSlots = new CharacterSlot[(int)CharacterSlotType.TOTAL];
		for( int index = 0; index < mCharacterSlots.Length; index++ ) {
			// Slots take layers from the top down: Left (0) gets layer 31 and Right (1) gets layer
			// 30. Each camera culls everything except its own layer.
			int shift = 31 - index;
			// For index 0 this is 1 << 31, the sign bit, which is still a valid single-layer mask.
			int mask = (1 << shift);
			string slotName = ((CharacterSlotType)index).ToString();
			GameObject pivotObj = new GameObject("Camera Pivot "+ slotName);
			pivotObj.transform.SetParent(transform, false);
			GameObject cameraObj = (GameObject)Instantiate(CameraTemplate.gameObject);
			cameraObj.name = "Camera " + slotName;
			// The camera object stays inactive until EnableLightAndCameras activates it. The
			// Camera component stays disabled until SetCharacter gives the slot a character.
			cameraObj.SetActive(false);
			cameraObj.transform.SetParent(pivotObj.transform, false);
			Camera camera = cameraObj.SafeGetComponent<Camera>();
			camera.cullingMask = mask;
			camera.enabled = false;
			
			CharacterSlot slot = new CharacterSlot();
			slot.Camera = camera;
			slot.CameraPivot = pivotObj.transform;
			slot.Layer = shift;
			slot.Character = null;
			slot.ChangeEffect = false;
			mCharacterSlots[index] = slot;
			// Accumulates all slot layers, for example bits 31 and 30 with two slots, so the
			// dialog lights reach only the portrait models.
			lightLayerMask |= mask;
		}

		InitLightGroup(LightGroup, lightLayerMask);
		InitLightGroup(BloomLightGroup, lightLayerMask);
		// The template has already been cloned for every slot; it and the background camera stay
		// hidden until a dialog starts.
		BgCamera.SafeSetActive(false);
		CameraTemplate.SafeSetActive(false);
	}
	
	private void InitLightGroup(GameObject group, int lightLayerMask) {
		if( group == null ) {
			return;
		}
		// Every light in the group is limited to the slot layers so it lights only portraits, and
		// the group starts inactive.
		Light[] lights = group.GetComponentsInChildren<Light>();
		foreach( Light l in lights ) {
			l.cullingMask = lightLayerMask;
		}
		group.gameObject.SetActive(false);
	}

	/// <summary>
	/// Walks the dialogs once to preload every character, so no load has to happen in the middle of
	/// the conversation.
	/// </summary>
	public void InitDialog(IEnumerable<StoryDialogData> dialogs) {
		var enumDialogs = dialogs.GetEnumerator();
		while( enumDialogs.MoveNext() ) {
			StoryDialogData dialog = enumDialogs.Current;
			// Each dialog is loaded for both slots, because the cache key includes the slot and
			// the speaker position is not used here. Each copy gets the dialog's emotion
			// registered.
			var character = GetCharacter(dialog, CharacterSlotType.Left);
			if ( character != null) character.RegisterEmotion(dialog.Emotion);
			character = GetCharacter(dialog, CharacterSlotType.Right);
			if (character != null) character.RegisterEmotion(dialog.Emotion);
		}
		// 캐릭터 데이터를 보유하고 있는 시점에서 감정 애니메이션 초기화를 진행하도록 한다.
		var enumChar = mCharacters.GetEnumerator();
		while (enumChar.MoveNext())
		{
			enumChar.Current.Value.InitRegisteredEmotionAnims();
		}

		// The bloom option decides which of the two light groups is switched on.
		EnableLightAndCameras(true, OptionData.Instance.Bloom);

		// Slots start empty. The preloaded characters stay in mCharacters, and SetCharacter finds
		// them again through the same key.
		for( int index = 0; index < mCharacterSlots.Length; index++ ) {
			CharacterSlot slot = mCharacterSlots[index];
			slot.Character = null;
		}
	}

	/// <summary>
	/// With enable false, both light groups and all slot cameras go off; with true, exactly one
	/// light group is on, chosen by bloom.
	/// </summary>
	private void EnableLightAndCameras(bool enable, bool bloom) {
		BloomLightGroup.SafeSetActive(enable && bloom);
		LightGroup.SafeSetActive(enable && !bloom);
		BgCamera.SafeSetActive(enable);

		int mask = 0;
		for( int index = 0; index < mCharacterSlots.Length; index++ ) {
			Camera c = mCharacterSlots[index].Camera;
			c.gameObject.SetActive(enable);
			// Collects the layers rendered by the slot cameras.
			mask |= c.cullingMask;
			PostEffectMgr.EnableBloom2(c, bloom, "POSTEFFECT@BLOOM_DIALOG");
		}

		if( enable ) {
			SceneInfo scene = SceneInfo.Instance;
			// Removes the slot layers from faction tag lights and from the main camera, so the
			// world neither lights nor draws the portrait models.
			if( scene != null && scene.FactionTagList != null ) {
				for( int index=0; index < scene.FactionTagList.Count; index++ ) {
					Light light = scene.FactionTagList[index].GetComponentInChildren<Light>();
					if( light != null ) {
						light.cullingMask &= ~mask;
					}
				}
			}
			if( Camera.main != null ) {
				Camera.main.cullingMask &= ~mask;
			}

			// Takes a snapshot of the bloom list and turns each entry off. The else branch
			// re-enables exactly this snapshot and then drops it, so disabling without an earlier
			// enable leaves blooms untouched.
			mAllBlooms = Bloom2.AllBlooms;
			for( int index=0; index < mAllBlooms.Count; index++ ) {
				if( mAllBlooms[index] != null ) {
					mAllBlooms[index].enabled = false;
				}
			}

		} else if( mAllBlooms != null ) {		// restore bloom effect
			for( int index=0; index < mAllBlooms.Count; index++ ) {
				if( mAllBlooms[index] != null ) {
					mAllBlooms[index].enabled = true;
				}
			}
			mAllBlooms = null;
		}
	}
	/// <summary>
	/// Unlisted speaker values fall back to Pc, and ETC maps to Monster.
	/// </summary>
	public static CharacterType CharacterTypeFromSpeaker(StoryDialogData.Speaker speaker) {
		switch( speaker ) {
		case StoryDialogData.Speaker.PC:		return CharacterType.Pc;
		case StoryDialogData.Speaker.NPC:		return CharacterType.Npc;
		case StoryDialogData.Speaker.BREAK_IN_FRIEND:	return CharacterType.BreakInFriend;
		case StoryDialogData.Speaker.BREAK_IN_ENEMY:	return CharacterType.BreakInEnemy;
		case StoryDialogData.Speaker.ABYSSAL_ENEMY:		return CharacterType.AbyssalEnemy;
		case StoryDialogData.Speaker.ETC:		return CharacterType.Monster;
		default:								return CharacterType.Pc;
		}
	}
	/// <summary>
	/// Any position other than RIGHT maps to Left.
	/// </summary>
	public static CharacterSlotType CharacterSlotTypeFromPosition(StoryDialogData.SpeakerPosition position) {
		switch( position ) {
		case StoryDialogData.SpeakerPosition.LEFT:	return CharacterSlotType.Left;
		case StoryDialogData.SpeakerPosition.RIGHT:	return CharacterSlotType.Right;
		default:									return CharacterSlotType.Left;
		}
	}

	private M2StoryCharacter GetCharacter(StoryDialogData data, CharacterSlotType slotType) {
		var type = CharacterTypeFromSpeaker(data.Type);
		M2StoryCharacter		character;
		CharacterKey key;
		// On a miss, the key built by CheckCharacter is reused to store the load. A null load is
		// not stored, so the next call tries to load again.
		if (CheckCharacter(type, slotType, data.Character, out key, out character))
		{
			return character;
		}
		else
		{
			character = LoadCharacter(type, data.Character, data.StagePcData);
			if(character != null) {
				character.gameObject.SetActive(false);
				character.ClearEmotionList();
				// New characters are cached inactive with an empty emotion list, which InitDialog
				// then fills through RegisterEmotion.
				mCharacters[key] = character;
			}
			return character;
		}
	}
	/// <summary>
	/// Uses the same lookup as the dialog-based overload but passes no stage PC data, so break-in
	/// and abyssal types always load as null here.
	/// </summary>
	private M2StoryCharacter GetCharacter(CharacterType type, CharacterSlotType slotType, string name) {
		M2StoryCharacter	character;
		CharacterKey key;

		if(CheckCharacter(type, slotType, name, out key, out character))
		{
			return character;
		}
		else
		{
			character = LoadCharacter(type, name, null);
			if(character != null) {
				character.gameObject.SetActive(false);
				character.ClearEmotionList();
				mCharacters[key] = character;
			}
			return character;
		}
	}
	/// <summary>
	/// Builds the cache key and looks it up; a missing or destroyed entry gives false, so the caller
	/// loads the character and stores it under the same key.
	/// </summary>
	private bool CheckCharacter(CharacterType type, CharacterSlotType slotType, string name, out CharacterKey key, out M2StoryCharacter character) {
		key = new CharacterKey(type, slotType, name);
		return mCharacters.TryGetValue(key, out character) && character != null;
	}
	/// <summary>
	/// 캐릭터 형태에 맞는 대상을 로드해온다.
	/// </summary>
	/// <param name="type"></param>
	/// <param name="name"></param>
	/// <param name="stagePcData">
	/// 난입인 겅우, 전달받는 PC 정보.
	/// </param>
	/// <returns>
	/// 로드된 대사 캐릭터.
	/// </returns>
	private M2StoryCharacter LoadCharacter(CharacterType type, string name, M2Client.StagePcData stagePcData) {
		switch (type) {
		case CharacterType.Pc: {
			// Pc loads only when a Player exists; otherwise the case breaks out and the method
			// returns null.
			Player				player = Player.Instance;
			if(player != null) {
				// charData is null outside tutorial mode and classId is -1 when no class result
				// exists; both are passed on as they are.
				Character_Data	charData = GetPcCharacterData();
				int				classId = GetPcClassId();
				return WorldMgr.Instance.SpawnStoryCharacter(player.GetPcData(), charData, classId);
			}
			break;
		}
		case CharacterType.Npc: {
			Character_Data		charData = GetNpcCharacterData(name);
			return WorldMgr.Instance.SpawnStoryCharacter(charData);
		}
		case CharacterType.BreakInFriend:
		case CharacterType.BreakInEnemy:
		case CharacterType.AbyssalEnemy:
			// Break-in and abyssal types need stage PC data; without it, an error is logged and
			// nothing is loaded.
			if (stagePcData == null)
			{
				Debug.LogErrorFormat("난입하기위한 스테이지PC데이터가 존재하지 않습니다. DialogCharacterType : {0}", type);
				return null;
			}
			return SpawnFirstPpc(stagePcData);

		case CharacterType.Monster:
			return WorldMgr.Instance.SpawnStoryCharacter(name);
		}

		return null;
	}
	
	/// <summary>
	/// Returns data only in tutorial mode with at least one tutorial class name. It uses the first
	/// name to find the tutorial row, then looks up that row's CHARACTER entry; every other case
	/// gives null.
	/// </summary>
	private Character_Data GetPcCharacterData() {
		LevelController lvc = LevelController.Instance;
		if(lvc == null) {
			return null;
		}
		if(lvc.IsTutorialMode && GBattleZoneHelper.TutorialPcClassNameList.Count>0) {
			// single player and tutorial mode
			string tutoNAME = GBattleZoneHelper.TutorialPcClassNameList[0];
			Tutorial_Character_Data tutoData = M2TableDB.Tutorial_Character.GetDataByNAME(tutoNAME);
			if(tutoData != null) {
				return M2TableDB.Character.GetDataByNAME( tutoData.CHARACTER );
			}
			
		} 
		return null;
	}
	
	private Character_Data GetNpcCharacterData(string name) {
		return M2TableDB.Character.GetDataByNAME(name);
	}
	/// <summary>
	/// Returns the first class result, or -1 when the list is empty.
	/// </summary>
	private int GetPcClassId() {
		if(GBattleZoneHelper.PcClassResultDataList.Count>0) {
			return GBattleZoneHelper.PcClassResultDataList[0];
		}
		return -1;
	}
	private M2StoryCharacter SpawnFirstPpc(SytaVia.StagePcData stagePcData) {
		// The object cast makes this a plain reference check, bypassing any == the type may
		// define.
		if ((object)stagePcData == null) 
		{
			return null;
		}
		// Converts to the client-side data and hands it to the other overload.
		var clientData = new M2Client.StagePcData(stagePcData);
		return SpawnFirstPpc(clientData);
	}
	/// <summary>
	/// 스테이지PC 데이터를 받아 대사에 사용될 캐릭터를 생성해준다.
	/// </summary>
	/// <param name="stagePcData">
	/// 대사에 사용될 캐릭터에 대한 정보.
	/// 넘겨받은 정보에 포함된 PPC데이터중 첫번째 ppc로 대사에 등장할 캐릭터가 생성된다.
	/// </param>
	/// <returns>
	/// 생성된 대사 캐릭터.
	/// </returns>
	private M2StoryCharacter SpawnFirstPpc(M2Client.StagePcData stagePcData) 
	{
		if (stagePcData == null)
		{
			return null;
		}
		// An empty class list gives no character instead of an index error.
		if (stagePcData.PpcClassDataList.Count == 0)
		{
			return null;
		}
		return WorldMgr.Instance.SpawnStoryCharacter(stagePcData, stagePcData.PpcClassDataList[0]);
	}

	public void UninitDialog() {
		// Despawns every cached character through ResourceMgr, empties the cache, switches lights
		// and cameras off and restores the blooms saved by InitDialog.
		foreach( var pair in mCharacters ) {
			M2StoryCharacter character = pair.Value;
			// Unity's null check also skips characters whose objects were already destroyed.
			if( character != null && character.gameObject != null ) {
				character.OnDespawn();
				ResourceMgr.Instance.DespawnObject(character.gameObject);
			}
		}
		mCharacters.Clear();

		EnableLightAndCameras(false, false);
		for( int index = 0; index < mCharacterSlots.Length; index++ ) {
			CharacterSlot slot = mCharacterSlots[index];
			slot.Character = null;
		}
	}

	/// <summary>
	/// Uses LeftSettings for the Left slot and RightSettings for any other slot.
	/// </summary>
	public void SetCharacter(CharacterSlotType slotType, CharacterType type, string name, string emotion, bool changeEffect) {
		float rotation;
		if( slotType == CharacterSlotType.Left ) {
			rotation = LeftSettings.ModelRotation;
		} else {
			rotation = RightSettings.ModelRotation;
		}
		SetCharacter(slotType, rotation, type, name, emotion, changeEffect);
	}

	public void SetCharacter(CharacterSlotType slotType, float rotation, CharacterType type, string name, string emotion, bool changeEffect) {
		if( mCharacterSlots == null ) {
			return;
		}
		if( slotType < 0 || slotType >= CharacterSlotType.TOTAL ) {
			return;
		}

		// Bloom state is read from the bloom light group, which EnableLightAndCameras activates
		// only when bloom is on.
		bool bloom = BloomLightGroup != null ? BloomLightGroup.activeSelf : false;

		CharacterSlotType index;
		// Handles each other slot. If its character was placed with changeEffect, it stays
		// visible, dimmed and in base motion; otherwise it is hidden and the slot is freed with
		// its camera off.
		for( index = CharacterSlotType.Left; index < CharacterSlotType.TOTAL; ++index ) {
			if( index == slotType ) {
				continue;
			}

			CharacterSlot slot = mCharacterSlots[(int)index];
			if( slot.Character != null ) {
				if( slot.ChangeEffect ) {
					slot.Character.SetDimmed(DimmedBlendColor);
					slot.Character.PlayBaseMotion();
				} else {
					slot.Character.Hide();
					slot.Character = null;
					slot.Camera.enabled = false;
				}
			}

			// Only the speaking slot keeps bloom; the cameras of the other slots have theirs
			// turned off.
			if( bloom ) {
				Bloom2 effect = slot.Camera.GetComponent<Bloom2>();
				if( effect != null ) {
					effect.enabled = false;
				}
			}
		}

		M2StoryCharacter prevCharacter = null;
		CharacterSlot mySlot = mCharacterSlots[(int)slotType];
		// The previous occupant is set aside rather than hidden now, because the lookup below may
		// return the same cached object.
		if( mySlot.Character != null ) {
			prevCharacter = mySlot.Character;
			mySlot.Character = null;
			mySlot.Camera.enabled = false;
		}

		Bloom2 myBloom = bloom ? mySlot.Camera.GetComponent<Bloom2>() : null;

		M2StoryCharacter character = GetCharacter(type, slotType, name);
		if( character != null ) {
			mySlot.Character = character;
			mySlot.ChangeEffect = changeEffect;

			mySlot.Camera.enabled = true;

			bool isFemale = (character.Gender == SytaVia.Gender.FEMALE);
			// Female characters face straight ahead and ignore the slot rotation.
			if(isFemale == true) rotation = 0;
			// Puts the model on the slot's layer with the slot camera and pivot, then starts the
			// requested emotion.
			character.PrepareDialog(transform, mySlot.Camera, mySlot.CameraPivot, mySlot.Layer, rotation, DefaultPhotoCameraSetting);
			character.PlayEmotion(emotion);

			// The rect and the projection are rebuilt every time a character is placed.
			ApplyCameraRect(mySlot.Camera, (slotType == CharacterSlotType.Left));

			if( myBloom != null ) {
				myBloom.enabled = true;
			}
		}

		// Hides the old character only if it was replaced; when the same NPC speaks again in the
		// same slot, nothing is hidden. The blur texture is released only after such a change.
		if( prevCharacter != null && prevCharacter != mySlot.Character ) {
			prevCharacter.Hide();
			if( myBloom != null ) {
				myBloom.ReleaseTemporalBlurRt();
			}
		}
	}

	/// <summary>
	/// Sets the viewport and builds an off-center perspective matrix by hand. With ScreenHeight 1,
	/// heightScale is 1 and top equals halfHeight, so the frustum is symmetric and m12 is just
	/// -ScreenPosBiasY. With ScreenHeight 2, heightScale is 2, top = halfHeight * (2/2 - 1) = 0 and
	/// halfWidth is halved, so only the lower half of the normal frustum fills the taller rect.
	/// </summary>
	private void ApplyCameraRect(Camera camera, bool leftAligned = true) {
		camera.rect = new Rect(leftAligned ? 0f : 1f - ScreenWidth, 0f, ScreenWidth, ScreenHeight);

		float nearPlane = camera.nearClipPlane;
		float farPlane = camera.farClipPlane;
		float fovRad = camera.fieldOfView * Mathf.Deg2Rad;
		float heightScale = ScreenHeight > 1f ? ScreenHeight : 1f;
		float halfHeight = Mathf.Tan(fovRad / 2f) * nearPlane;
		float halfWidth = halfHeight * camera.aspect / heightScale;
		float left = -halfWidth;
		float right = left + 2f * halfWidth;
		float bottom = -halfHeight;
		float top = halfHeight * (2f / heightScale - 1f);

		Matrix4x4 proj = Matrix4x4.zero;
		proj.m00 = 2f * nearPlane / (right - left);
		// With the default ScreenPosBias of -0.5, m02 is 0.5 for the left camera and -0.5 for the
		// right.
		proj.m02 = leftAligned ? -ScreenPosBias : ScreenPosBias;
		proj.m11 = 2f * nearPlane / (top - bottom);
		proj.m12 = -ScreenPosBiasY + (top + bottom) / (top - bottom);
		// m22, m23 and m32 are the standard OpenGL-style perspective depth terms that
		// Camera.projectionMatrix expects.
		proj.m22 = -(farPlane + nearPlane) / (farPlane - nearPlane);
		proj.m23 = -2f * farPlane * nearPlane / (farPlane - nearPlane);
		proj.m32 = -1f;
		camera.projectionMatrix = proj;
	}

	/// <summary>
	/// Reapplies the rects to both slot cameras, for example after the screen fields change; it
	/// does nothing before Init.
	/// </summary>
	public void ApplyAllCameraSettings() {
		if( mCharacterSlots == null ) {
			return;
		}
		ApplyCameraRect(mCharacterSlots[(int)CharacterSlotType.Left].Camera, true);
		ApplyCameraRect(mCharacterSlots[(int)CharacterSlotType.Right].Camera, false);
	}
	
	[Serializable]
	public class CharacterSlotSettings {
		public float	ModelRotation;
	}

	#region Nested type: CharacterType

	/// <summary>
	/// TOTAL counts the members before it and is not a loadable type.
	/// </summary>
	public enum CharacterType {
		Pc = 0,
		Npc,
		BreakInFriend,
		BreakInEnemy,
		AbyssalEnemy,
		// 여기위로 스크립트에서 직접 지정되어 들어가는 캐릭터 타입
		// 여기아래는 대사에서 스크립트로 세팅하지 않으며, 데이터단에서 작업되는 캐릭터 타입
		Monster,
		
		TOTAL
	}

	#endregion

	#region Nested type: CharacterSlot

	/// <summary>
	/// TOTAL sizes the slot array and bounds the loops; each added slot would also take the next
	/// layer down in Init.
	/// </summary>
	public enum CharacterSlotType {
		Left = 0,
		Right,

		TOTAL
	};

	/// <summary>
	/// Layer is the render layer assigned in Init. ChangeEffect, set by SetCharacter, decides
	/// whether the character stays dimmed or is hidden when another slot speaks.
	/// </summary>
	private class CharacterSlot {
		public Camera								Camera;
		public Transform							CameraPivot;
		public int									Layer;
		public M2StoryCharacter						Character;
		public bool									ChangeEffect;
	}

	#endregion

	#region Nested type: CharacterKey

	/// <summary>
	/// Key for the character cache. The hash is computed once in the constructor as the XOR of the
	/// three parts, and Equals compares all three, with the name compared ordinally.
	/// </summary>
	private struct CharacterKey : IEquatable<CharacterKey> {
		private int							mHashCode;

		public CharacterKey(CharacterType type, CharacterSlotType slotType, string name) {
			Type = type;
			SlotType = slotType;
			// A null name becomes empty, so hashing and Equals never run on null; null and empty
			// names share a key.
			Name = (name != null) ? name : string.Empty;
			mHashCode = Type.GetHashCode() ^ SlotType.GetHashCode() ^ Name.GetHashCode();
		}

		public CharacterType Type { get; private set; }

		public CharacterSlotType SlotType { get; private set; }

		public string Name { get; private set; }

		public override int GetHashCode() {
			return mHashCode;
		}

		public bool Equals(CharacterKey rhs) {
			return (Type.Equals(rhs.Type)
				&& SlotType.Equals(rhs.SlotType)
				&& Name.Equals(rhs.Name));
		}
	}

	#endregion
}
