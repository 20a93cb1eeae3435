/*
 * Runs the character-creation screen as four steps: faction choice, appearance customization,
 * class choice and naming. The last step sends a create request to the game server. mType holds
 * the current step and ShowPage switches which Menus root is active; the Next and Prev handlers
 * dispatch on mType to the View* methods. Two preview characters live in mUICharacter, and
 * mCurrentGenderIndex picks which one the customize, preview and animation calls act on. Camera
 * moves run in coroutines that reparent CameraTm under an animation root and later back under
 * CameraRoot. The server answer starts SDK login and a token fetch.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Random = UnityEngine.Random;
using M2;
using PcClassData = M2Client.PcClassData;

/// <summary>
/// Page controller for character creation. Fields marked public are wired in the prefab; the rest
/// is per-session state reset by ResetData and released on disable.
/// </summary>
public class PageCreatePc : PageView
{
	/// <summary>
	/// Keys for the camera presets in CharacterCamera. SetCamera treats every value other than
	/// CUSTOMIZE as the restricted rotate-X plus zoom mode.
	/// </summary>
	public enum CameraType
	{
		CUSTOMIZE = 0,
		FACTION,
		MAX
	}

	/// <summary>
	/// Step order matters: ShowPage with nextPage false steps mType back by one, and each value
	/// indexes Menus, whose length comes from MAX.
	/// </summary>
	public enum ShowType
	{
		FACTION_SELECT,
		CUSTOMIZE,
		CLASS,
		NAME,
		MAX
	}

	public Xft.XffectComponent FactionBackgroundFx;
	public Xft.XffectComponent DefaultBackgroundFx;
	public UIPanel ProloguePanel;
	public UIWidget UIRoot;
	public UICreatePcCamera CharacterCamera;
	public GameObject CameraRoot;
	public Transform CameraTm;
	public Transform ModelRoot;
	Transform mCameraAnimRoot;
	UIWidget mFactionWidgetRoot;

	#region Prefab UI
	/// <summary>
	/// One root object per step, indexed by (int)ShowType; after ShowPage only the entry for mType
	/// is active.
	/// </summary>
	public GameObject[] Menus = new GameObject[(int)ShowType.MAX];
	public UIEventListener PrevListener;
	public UIEventListener NextListener;
	public Transform NextFxRoot;
	public UILabel Title;
	public UIWidget TitleWidgetRoot;

	// Faction Select
	public UIEventListener FactionSelect_Celestial;
	public UIEventListener FactionSelect_Demonic;
	public GameObject FactionDetail_Celestial;
	public GameObject FactionDetail_Demonic;
	public GameObject FactionMini_Celestial;
	public GameObject FactionMini_Demonic;
	public Transform FactionRoot_Celestial;
	public Transform FactionRoot_Demonic;
	public UIWidget FactionSelectDesc;

	// Class Select
	public UILabel ClassName;
	public UILabel Desc;
	public UISlider HpGauge;
	public UISlider AtkGauge;
	public UISlider DefGauge;
	public UISlider GatherGauge;
	public UICreatePcClass[] CreatePcClassList;
	public UITexture PreviewItemIcon;
	public UILabel PreviewItemLabel;
	public UIEventListener PreviewItemNext;
	public UIEventListener PreviewItemPrev;

	// Customize
	public UILabel Hair;
	public UISprite HairColor;
	public UILabel HairColorIndex;
	public UILabel Face;
	public UISprite SkinColor;
	public UILabel SkinColorIndex;
	public UIEventListener GenderMaleListener;
	public UIEventListener GenderFemaleListener;
	public GameObject GenderMaleSelectIcon;
	public GameObject GenderFemaleSelectIcon;
	public UIEventListener HairPrevListener;
	public UIEventListener HairNextListener;
	public UIEventListener HairColorPrevListener;
	public UIEventListener HairColorNextListener;
	public UIEventListener FacePrevListener;
	public UIEventListener FaceNextListener;
	public UIEventListener SkinColorPrevListener;
	public UIEventListener SkinColorNextListener;
	public UIEventListener CustomizeRandomListener;

	// Preview
	public UIEventListener PreviewCharaterZoomIn;
	public UIEventListener PreviewCharaterZoomOut;
	public UIEventListener PreviewCharaterWingOn;
	public UIEventListener PreviewCharaterWingOff;

	public AnimationCurve FactionCameraCurve;

	public UIEventListener NameRandomListener;
	public UIInput NameInput;
	public UIEventListener CreatePcListener;
	UIFocusFx mCreatePcListenerFx;
	Fx mNextListenerFx;
	#endregion
	#region Values
	string[] mGenderString = { "M", "F" };
	ShowType mType;
	/// <summary>
	/// Chosen faction. It starts as CELESTIAL and ResetData puts it back; it picks colour tables,
	/// preview item columns and the wing that is equipped.
	/// </summary>
	SytaVia.Faction mCreatePcFaction = SytaVia.Faction.CELESTIAL;
	/// <summary>
	/// OnClickNext refuses to advance while this is false. Co_SelectFaction sets it, and
	/// ViewFactionSelect clears it whenever the faction step is shown again.
	/// </summary>
	bool mSelectFaction;
	/// <summary>
	/// Selected class id. After LoadPcClassData it is the lowest base-class id; LoadPreviewData
	/// treats any value of zero or below as "class data not loaded yet".
	/// </summary>
	int mCreatePcClassID;
	/// <summary>
	/// Ids of PC_Class rows whose BASE_CLASS is "TRUE", sorted ascending. Initialize uses an empty
	/// list as the signal to load class data and spawn the preview characters.
	/// </summary>
	List<M2Int> mClassList = new List<M2Int>();
	/// <summary>
	/// Preview item names for the current class and faction, in table order, with rejected entries
	/// dropped; MovePreview cycles through it.
	/// </summary>
	List<string> mPreViewItemList = new List<string>();
	Item_Data mPreviewItemData;
	string mCreatePcName;
	/// <summary>
	/// Name of the previewed item. ShowPage clears it when returning to the faction step, and
	/// LoadPreviewData sets it to the list's first entry.
	/// </summary>
	string mPreviewItemName = string.Empty;
	CameraType mCameraType = CameraType.FACTION;
	/// <summary>
	/// Slot 0 is the male preview character and slot 1 the female one, matching GenderMale and
	/// GenderFemale.
	/// </summary>
	M2CreatePcCharacter[] mUICharacter = new M2CreatePcCharacter[2];

	Camera mCamera;
	Coroutine mCameraCoroutine;
	Coroutine mAnimCoroutine;
	Coroutine mFactionCameraCoroutine;

	private int CurrentPreviewIndex;

	Fx mClassSelectFx;
	/// <summary>
	/// Camera pose recorded at the end of Co_Faction; Co_UnSelectFaction flies back to it when the
	/// user leaves a faction's close-up.
	/// </summary>
	Vector3 mCameraFactionPosition;
	Quaternion mCameraFactionRotation;
	/// <summary>
	/// Per-class data keyed by class id, each entry at level 1 with the table's base grade;
	/// LoadPcClassDicData fills it and OnPostDisable empties it.
	/// </summary>
	ListableDictionary<M2Int, PcClassData> mPcClassDic = new ListableDictionary<M2Int, PcClassData>();
	/// <summary>
	/// Whether the preview shows the faction wing. CharacterPreview and WingOnOffToggle read it to
	/// equip the wing and to show the matching on/off button.
	/// </summary>
	bool mViewWing = true;
	/// <summary>
	/// Gender sent to the server, derived from the slot index: index 0 gives MALE and any other
	/// index gives FEMALE.
	/// </summary>
	public SytaVia.Gender mCreatePcGender
	{
		get
		{
			if ((int)mCurrentGenderIndex == GenderMale)
				return SytaVia.Gender.MALE;

			return SytaVia.Gender.FEMALE;
		}
	}

	/// <summary>
	/// Indices into mUICharacter and mAnim, compared against mCurrentGenderIndex after casting it
	/// to int.
	/// </summary>
	int GenderMale = 0;
	int GenderFemale = 1;
	/// <summary>
	/// Which preview slot is active. NewPcData resets it to male, and the faction buttons set it to
	/// the gender paired with each faction.
	/// </summary>
	M2Int mCurrentGenderIndex;
	#endregion
	#region Data
	/// <summary>
	/// Current customization rows. They stay null until SetDefaultCustomize runs in ResetData;
	/// RefrshCustomize, SetCutomizeLabel and CreatePcFinish read them without checks.
	/// </summary>
	Customize_Hair_Data mHairData = null;
	Customize_Face_Data mFaceData = null;
	Customize_Hair_Color_Data mHairColorData = null;
	Customize_Skin_Color_Data mSkinColorData = null;
	#endregion

	/// <summary>
	/// Handle kept so that selecting or leaving a faction can cancel a description fade that is
	/// still running.
	/// </summary>
	Coroutine mFactionSelectDescCoroutine;

	#region UnityEngine

	/// <summary>
	/// One-time setup: registers the return-to-main packet handler, caches the camera, and binds
	/// every click handler. It also tags buttons for the auto-test system and adds the glow effect
	/// to the create button.
	/// </summary>
	private void Awake()
	{
		// 패킷등록
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReturnToMainPacketId, ReturnToMainPacketHandler);

		mCamera = CameraTm.GetComponent<Camera>();

		if (PatchConfig.IsPatchVersion)
			OptionData.Instance.ReloadFont();

		#region Event
		PrevListener.onClick = OnClickPrev;
		NextListener.onClick = OnClickNext;
		FactionSelect_Celestial.onClick = OnClickCelestial;
		FactionSelect_Demonic.onClick = OnClickDemonic;
		PreviewItemNext.onClick = OnClickPreviewNext;
		PreviewItemPrev.onClick = OnClickPreviewPrev;
		// Customize
		GenderMaleListener.onClick = OnClickGenderMale;
		GenderFemaleListener.onClick = OnClickGenderFemale;
		HairPrevListener.onClick = OnClickHairPrev;
		HairNextListener.onClick = OnClickHairNext;
		HairColorPrevListener.onClick = OnClickHairColorPrev;
		HairColorNextListener.onClick = OnClickHairColorNext;
		FacePrevListener.onClick = OnClickFacePrev;
		FaceNextListener.onClick = OnClickFaceNext;
		SkinColorPrevListener.onClick = OnClickSkinColorPrev;
		SkinColorNextListener.onClick = OnClickSkinColorNext;
		PreviewCharaterZoomIn.onClick = OnClickZoomIn;
		PreviewCharaterZoomOut.onClick = OnClickZoomOut;
		PreviewCharaterWingOn.onClick = OnClickWingOn;
		PreviewCharaterWingOff.onClick = OnClickWingOff;
		CustomizeRandomListener.onClick = OnClickRandom;

		NameRandomListener.onClick = OnClickRandomName;
		CreatePcListener.onClick = OnClickCreatePc;
		#endregion

		ESCHandler.SetESCHandler(this.gameObject, HandleESC);

		UIAutoTestButton.SetAutoTestButton(NextListener, AutoTestSystem.ButtonKind.CREATE_PC_NEXT);
		UIAutoTestButton.SetAutoTestButton(FactionSelect_Celestial, AutoTestSystem.ButtonKind.CREATE_PC_FACTION_CELESTIAL);
		UIAutoTestButton.SetAutoTestButton(FactionSelect_Demonic, AutoTestSystem.ButtonKind.CREATE_PC_FACTION_DEMONIC);
		// Class buttons get numbered auto-test names; the {0:00} format pads, so i = 0 gives
		// "CREATE_PC_CLASS_01" and i = 9 gives "CREATE_PC_CLASS_10".
		for (int i = 0; i < CreatePcClassList.Length; ++i)
			UIAutoTestButton.SetAutoTestButton(CreatePcClassList[i].EventListener, string.Format("CREATE_PC_CLASS_{0:00}", i+1));
		UIAutoTestButton.SetAutoTestButton(CreatePcListener, AutoTestSystem.ButtonKind.CREATE_PC_CREATE);

		GUIHelper.UpdateButtonFocusFx(CreatePcListener, "UI_EFFECT@BUTTON_GLOW_18", ref mCreatePcListenerFx);
	}

	void OnEnable()
	{
		// 중간에 LOD 리얼스톤을 위해 꺼줬던 것을 복구시켜준다.
		WorldMgr.Instance.Set3DFxCamera(mCamera);
	}


	/// <summary>
	/// Besides handing the 3D effect camera back to the orbit camera, both UI effects owned by this
	/// page are released so they do not outlive it.
	/// </summary>
	void OnDisable()
	{
		// 다른 계정으로 로그인했을 때, 중간에 LOD 리얼스톤을 위해 꺼줬던 것을 복구시켜준다.
		WorldMgr.Instance.Set3DFxCamera(OrbitGameObject.Instance.Cam);

		UIMgr.DespawnFocusFx<UIFocusFx>(ref mCreatePcListenerFx);
		Fx.StopImmediately(ref mNextListenerFx);
	}

	/// <summary>
	/// Escape acts as the Prev button only while that button is visible, which ShowPage ties to any
	/// step after faction selection; it returns true in every case.
	/// </summary>
	private bool HandleESC()
	{
		if (PrevListener.gameObject.activeSelf)
		{
			OnClickPrev(null);
		}

		return true;
	}

	#endregion
	#region PageView

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_CreatePc_Main;
	}

	/// <summary>
	/// Entry point each time the page is shown. It resets transforms, discards leftover characters
	/// and the current Player, then runs Initialize. The faction step itself opens only after the
	/// prologue effect finishes.
	/// </summary>
	public override void OnPostEnable()
	{
		//공용으로 사용하므로 튜토리얼을 다 보지 않은 유저의 튜토리얼이 넘어간다. 강제 셋팅
		User.Instance.IsClearTutorialStage = true; 
		SoundMgr.Instance.PlayBGM(GM2Enum.BGM_TITLE_01);

		// 모델루트와 남녀 캐릭터의 좌표 리셋
		Transform tm = ModelRoot.parent;
		// The model root's parent gets a scale derived from the grandparent's lossy scale, and the
		// grandparent is moved to the world X/Z origin while keeping its height.
		tm.localScale = VectorUtil.Divide(1.0f, tm.parent.lossyScale);
		Transform tm2 = tm.parent;
		tm2.position = new Vector3(0.0f, tm2.position.y, 0.0f);

		if (mCameraAnimRoot == null)
			mCameraAnimRoot = new GameObject("CamAnimRoot").transform;
		// Destroyed Unity objects compare equal to null, so NewPcData treats these slots as empty
		// and spawns fresh characters.
		for (int i = 0; i < 2; i++)
		{
			if (mUICharacter[i] != null)
			{
				DestroyImmediate(mUICharacter[i].gameObject);
			}
		}

		// InputType Set
		M2Util.SetInput(NameInput, InputType.PC);

		Player.DestroyInstance();

		PageSystem.Instance.EnableUILight(PageSystem.UILightType.CreatePc);
		Initialize();
		WorldMgr.Instance.ShowWorldCamera(false);

		// Bloom
		if (M2SystemInfo.DeviceTier >= DeviceTier.Mid)
		{
			OptionData.Instance.SetUiBloom(CameraTm, true, "POSTEFFECT@BLOOM_CREATE_PC");

			OptionData.Instance.ApplyTemporaryVeryHigh(false);
		}

		StartCoroutine(Co_PlayPrologueFx());
	}

	/// <summary>
	/// Turns the temporary very-high setting on or off; on devices below mid tier it does nothing.
	/// </summary>
	void SetShadow(bool enable)
	{
		if (M2SystemInfo.DeviceTier >= DeviceTier.Mid)
		{
			OptionData.Instance.ApplyTemporaryVeryHigh(enable);
		}
	}

	public override void OnPreDisable()
	{
		ReleaseResources();
	}

	/// <summary>
	/// Returns the camera under CameraRoot, drops the create-button glow and despawns both
	/// characters. The slots are nulled so the next Initialize spawns them again.
	/// </summary>
	public void ReleaseResources()
	{
		InitModelCamera();

		UIMgr.DespawnFocusFxImmedeately(ref mCreatePcListenerFx);

		for (int i = 0; i < 2; i++)
		{
			if (mUICharacter[i] != null)
			{
				WorldMgr.Instance.DespawnObject(mUICharacter[i]);
				mUICharacter[i] = null;
			}
		}
	}

	/// <summary>
	/// Clearing the class list makes the next Initialize reload class data, spawn characters and
	/// rebuild the class buttons.
	/// </summary>
	public override void OnPostDisable()
	{
		PageSystem.Instance.DisableUILight();
		OptionData.Instance.SetUiBloom(CameraTm, false, null);
		OptionData.Instance.Apply();

		mClassList.Clear();
		mPcClassDic.Clear();
	}

	#endregion
	#region UI

	/// <summary>
	/// Switches the visible step. With nextPage false the type argument is ignored and mType steps
	/// back one from where it is, clamped at zero; for example NAME goes to CLASS. Next is hidden
	/// on the first step and on NAME. ClassSelect(0) stops the class-selection effect and only
	/// restarts it if a button carries id 0.
	/// </summary>
	private void ShowPage(ShowType type, bool nextPage = true)
	{
		if (type == ShowType.FACTION_SELECT)
			mPreviewItemName = string.Empty;

		SetShadow(ShowType.FACTION_SELECT != type);

		// The old step's menu is hidden before mType changes, because that value is the only
		// record of which menu is open.
		Menus[(int)mType].SetActive(false);

		if (nextPage)
			mType = type;
		else
			mType = (ShowType)((int)mType <= 0 ? 0 : (int)mType - 1);

		Menus[(int)mType].SetActive(true);

		PrevListener.gameObject.SafeSetActive(mType != ShowType.FACTION_SELECT);

		bool enableNextListener = (int)mType != 0 && mType != ShowType.NAME;

		NextListener.gameObject.SafeSetActive(enableNextListener);
		UpdateNextListenerFx(enableNextListener);

		ClassSelect(0);

		StopAllCustomCoroutine();
	}

	/// <summary>
	/// Stops the intro-animation and camera-move coroutines. The clip-driven camera coroutine is
	/// separate and is stopped through StopCameraAnimation.
	/// </summary>
	void StopAllCustomCoroutine()
	{
		if (mAnimCoroutine != null)
			StopCoroutine(mAnimCoroutine);

		if (mCameraCoroutine != null)
			StopCoroutine(mCameraCoroutine);
	}

	/// <summary>
	/// Parents both preview characters to ModelRoot at its origin, turned 180 degrees about Y with
	/// unit scale, so every step starts from the same pose.
	/// </summary>
	void SetModel()
	{
		for (int i = 0; i < 2; i++)
		{
			if (mUICharacter[i] != null)
			{
				Transform centerMeshTm = mUICharacter[i].transform;

				centerMeshTm.parent = ModelRoot;
				centerMeshTm.localPosition = Vector3.zero;
				centerMeshTm.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
				centerMeshTm.localScale = Vector3.one;
			}
		}
	}

	/// <summary>
	/// Resets the page to its first step. Class loading must come before NewPcData, which dresses
	/// characters by mCreatePcClassID, and before InitialzeClassUI, which walks mClassList.
	/// ResetData then reads mClassList[0] and refreshes parts on the current character, so both
	/// must already exist. Both characters end hidden until Co_Faction shows them.
	/// </summary>
	public void Initialize()
	{
		for (int i = 0; i < Menus.Length; i++)
			Menus[i].SafeSetActive(false);

		if (mClassList.Count <= 0)
		{
			LoadPcClassData();
			NewPcData();
			InitialzeClassUI();
		}

		mFactionWidgetRoot = Menus[(int)ShowType.FACTION_SELECT].GetComponent<UIWidget>();

		// init
		NameRandomListener.SafeSetActive(OptionData.Instance.SelectLanguage == LanguageType.ko || SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_RANDOM_NAME));
		InitModelCamera();

		ResetData();
		SetModel();

		LoadPreviewData();

		for (int i = 0; i < 2; i++)
		{
			if (mUICharacter[i] != null)
			{
				mUICharacter[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Puts selections back to their start values. It needs a non-empty mClassList and a spawned
	/// character at the current gender index, since SetDefaultCustomize refreshes that character's
	/// parts.
	/// </summary>
	public void ResetData()
	{
		mType = ShowType.FACTION_SELECT;

		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.Free;
		CharacterCamera.SetZoomCheckAction(ZoomStateCheck);

		mCreatePcFaction = SytaVia.Faction.CELESTIAL;
		mSelectFaction = false;
		mCreatePcClassID = mClassList[0];

		SetDefaultCustomize();
	}

	#endregion
	#region Handler

	/// <summary>
	/// Advances one step. It refuses without a faction, returns the camera to its root and stops
	/// skill effects on the active character. On the NAME step an empty name shows an error;
	/// otherwise the request is sent at once, without the confirmation dialog used by the create
	/// button.
	/// </summary>
	void OnClickNext(GameObject obj)
	{
		if (!mSelectFaction)
		{
			SystemDialogData.Create(M2StrID.CREATE_PC_ERROR_DIALOG_MSG_NOT_SELECT_FACTION).Show();
			return;
		}

		// Model 하위에 새로운 CaharctemTm가 붙어도 원복
		InitModelCamera();

		mUICharacter[(int)mCurrentGenderIndex].StopAllSkillFxs();

		switch (mType)
		{
		case ShowType.FACTION_SELECT:
			ViewCustomizeSelect();
			break;
		case ShowType.CUSTOMIZE:
			ViewClassSelect();
			break;
		case ShowType.CLASS:
			ViewNameSelect();
			break;
		case ShowType.NAME:
			if (StringExt.IsNullOrEmtpyOrZero(NameInput.value))
			{
				SystemDialogData.Create(M2StrID.CREATE_PC_ERROR_DIALOG_MSG_NOT_SELECT_NAME).Show();
				return;
			}
			CreatePcFinish();
			break;
		}
	}

	/// <summary>
	/// Steps back. From FACTION_SELECT it only flies the camera out of a faction close-up, while
	/// from CUSTOMIZE it rebuilds the faction step through the refresh path. Later steps reopen the
	/// previous view with nextPage false, so ShowPage decrements mType.
	/// </summary>
	void OnClickPrev(GameObject obj)
	{
		if (mType != ShowType.FACTION_SELECT)
		{
			// Model 하위에 새로운 CaharctemTm가 붙어도 원복
			InitModelCamera();
			mUICharacter[(int)mCurrentGenderIndex].StopAllSkillFxs();
		}

		switch (mType)
		{
		case ShowType.FACTION_SELECT:
			ViewFactionSelect(false);
			break;
		case ShowType.CUSTOMIZE:
			ViewFactionSelect(false, true);
			break;
		case ShowType.CLASS:
			ViewCustomizeSelect(false);
			break;
		case ShowType.NAME:
			ViewClassSelect(false);
			break;
		}
	}

	#region FactionUI
	/// <summary>
	/// Returns the demonic making data for DEMONIC and the celestial making data for every other
	/// faction value.
	/// </summary>
	public Character_Data GetDefaultFactionCharacterData(Faction faction)
	{
		if (faction == Faction.DEMONIC)
		{
			return M2TableDB.Character.GetDataByNAME(M2SharedConfig.Instance.MAKING_DATA_DEMONIC);
		}

		return M2TableDB.Character.GetDataByNAME(M2SharedConfig.Instance.MAKING_DATA_CELESTIAL);
	}

	/// <summary>
	/// Intro for the faction step. It dresses the male slot as demonic and the female slot as
	/// celestial, locks the camera and plays the group camera clip. After the longer of the intro
	/// effect and the clip, it enables the faction background, saves the camera pose and fades the
	/// UI in.
	/// </summary>
	IEnumerator Co_Faction()
	{
		DefaultBackgroundFx.gameObject.SetLayer(9, true);
		FactionBackgroundFx.gameObject.SetLayer(9, true);
		FactionBackgroundFx.DeActive();

		CameraRoot.transform.ResetLocal();

		mFactionWidgetRoot.alpha = 0.0f;
		TitleWidgetRoot.alpha = 0.0f;
		FactionSelectDesc.alpha = 0.0f;

		Character_Data demonicCharacterData = GetDefaultFactionCharacterData(Faction.DEMONIC);

		// On this step each faction is shown by one gender, which is why OnClickCelestial and
		// OnClickDemonic set the gender index together with the faction.
		M2CreatePcCharacter maleCharacter = mUICharacter[GenderMale];
		maleCharacter.gameObject.SetActive(true);
		maleCharacter.SetPartsByCharacterData(demonicCharacterData, true);
		// init Faction IntroSkillFx
		maleCharacter.InitFactionIntroSkillFx();
		maleCharacter.EquipWing(Faction.DEMONIC, null, false);
		SetDefaultCustomize(maleCharacter, Faction.DEMONIC);

		Character_Data celestialCharacterData = GetDefaultFactionCharacterData(Faction.CELESTIAL);

		M2CreatePcCharacter femaleCharacter = mUICharacter[GenderFemale];
		femaleCharacter.gameObject.SetActive(true);
		femaleCharacter.SetPartsByCharacterData(celestialCharacterData, true);
		femaleCharacter.InitFactionIntroSkillFx();
		femaleCharacter.EquipWing(Faction.CELESTIAL, null, false);
		SetDefaultCustomize(femaleCharacter, Faction.CELESTIAL);

		// All camera input is locked while the intro plays; SetCamera or Co_PlayAnim restores a
		// looser mode in later steps.
		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.All;

		// The camera clip may fail to load. In that case only the intro effect length decides the
		// wait, and Co_PlayCameraAnimation ends at once on the null clip.
		AnimationClip clip = ResourceMgr.Instance.LoadData<AnimationClip>("BOSS_CAM_DATA@CAM_GROUPSELECT", false, false, false, false);
		mCamera.ResetProjectionMatrix();
		PlayCameraAnimation(maleCharacter.Tm, clip, Vector3.zero, 45.0f);

		mUICharacter[GenderFemale].PlayIntroFactionIntroSkillFx();
		float introLength = maleCharacter.PlayIntroFactionIntroSkillFx();
		float clipLength = 0;
		if (clip != null)
			clipLength = clip.length;

		// Waits for whichever is longer, so neither the effect nor the camera clip is cut short;
		// with a null clip the clip length counts as zero.
		yield return new WaitForSeconds(Mathf.Max(introLength, clipLength));

		FactionBackgroundFx.Active();
		FactionBackgroundFx.gameObject.SetLayer(8, true);

		StopCameraAnimation();

		// The pose is read after StopCameraAnimation has reparented the camera, and the world pose
		// is kept, so this is where the clip left it.
		mCameraFactionPosition = CameraTm.transform.position;
		mCameraFactionRotation = CameraTm.transform.rotation;

		// The description fade runs alongside the title fade; its handle is kept so
		// Co_SelectFaction can cancel it.
		mFactionSelectDescCoroutine = StartCoroutine(Co_VisibleFactionSelectDesc());
		yield return StartCoroutine(Co_VisibleFactionSelect());
	}

	/// <summary>
	/// Linear fade-in over one second. For example, at 0.25 s both alphas are 0.25. The loop exits
	/// before reaching the duration, so the final lines set exactly 1.
	/// </summary>
	IEnumerator Co_VisibleFactionSelect()
	{
		float duration = 1.0f;

		for (float time = 0.0f; time < duration; time += Time.deltaTime)
		{
			TitleWidgetRoot.alpha = time / duration;
			mFactionWidgetRoot.alpha = time / duration;
			yield return null;
		}

		TitleWidgetRoot.alpha = 1.0f;
		mFactionWidgetRoot.alpha = 1.0f;
	}

	/// <summary>
	/// Same one-second linear fade as Co_VisibleFactionSelect, for the description widget alone.
	/// </summary>
	IEnumerator Co_VisibleFactionSelectDesc()
	{
		float duration = 1.0f;

		for (float time = 0.0f; time < duration; time += Time.deltaTime)
		{
			FactionSelectDesc.alpha = time / duration;
			yield return null;
		}

		FactionSelectDesc.alpha = 1.0f;
	}

	/// <summary>
	/// Flies the camera to the chosen faction's character and shows that faction's detail panel.
	/// The faction and flag are set first, so a second click on the same faction is ignored while
	/// the flight runs.
	/// </summary>
	IEnumerator Co_SelectFaction(Faction faction)
	{
		mCreatePcFaction = faction;
		mSelectFaction = true;

		mUICharacter[GenderMale].SafeSetActive(faction == Faction.DEMONIC);
		mUICharacter[GenderFemale].SafeSetActive(faction == Faction.CELESTIAL);

		M2CreatePcCharacter character;
		if (faction == Faction.CELESTIAL)
			character = mUICharacter[GenderFemale];
		else
			character = mUICharacter[GenderMale];

		StopAllCustomCoroutine();

		if (mFactionSelectDescCoroutine != null)
			StopCoroutine(mFactionSelectDescCoroutine);

		TitleWidgetRoot.alpha = 1.0f;
		mFactionWidgetRoot.alpha = 1.0f;
		FactionSelectDesc.alpha = 0.0f;

		FactionMini_Celestial.SafeSetActive(false);
		FactionMini_Demonic.SafeSetActive(false);

		// The flight ends at the character's FX bone, taking both its position and its rotation.
		Transform targetBoneTm = SkillFxBoneNameHelper.GetBone(SkillFxBone.FX_Bone, character.Tm);
		Quaternion startRotation = CameraTm.rotation;
		Quaternion endRotation = targetBoneTm.rotation;
		Vector3 startPosition = CameraTm.position;
		Vector3 endPosition = targetBoneTm.position;

		// The curve's total time sets the duration, and its value is the blend factor.
		// Vector3.Slerp treats the two positions as vectors from the world origin, so the path is
		// an arc rather than a straight line.
		float duration = AnimationCurveUtil.GetTotalTime(FactionCameraCurve);
		for (float time = 0.0f; time < duration; time += Time.deltaTime)
		{
			float curveValue = FactionCameraCurve.Evaluate(time);
			CameraTm.position = Vector3.Slerp(startPosition, endPosition, curveValue);
			CameraTm.rotation = Quaternion.Slerp(startRotation, endRotation, curveValue);
			yield return null;
		}

		// Snaps to the end pose because the frame loop stops short of the curve's last time.
		CameraTm.position = endPosition;
		CameraTm.rotation = endRotation;

		// Resets the selection rows for the new faction and gender without touching meshes; the
		// faction step dressed the visible character separately.
		SetDefaultCustomize(false);

		FactionDetail_Celestial.SafeSetActive(faction == Faction.CELESTIAL);
		FactionDetail_Demonic.SafeSetActive(faction == Faction.DEMONIC);

		if (faction == Faction.CELESTIAL)
			UITweenReset.Reset(FactionDetail_Celestial);
		else if (faction == Faction.DEMONIC)
			UITweenReset.Reset(FactionDetail_Demonic);

		PrevListener.SafeSetActive(true);
		NextListener.SafeSetActive(true);
		UpdateNextListenerFx(true);
	}

	/// <summary>
	/// Creates the Next-button focus effect once and replays it afterwards; disabling stops it
	/// immediately, and the reference is passed by ref.
	/// </summary>
	void UpdateNextListenerFx(bool enableNextListener)
	{
		if (!enableNextListener)
		{
			Fx.StopImmediately(ref mNextListenerFx);
			return;
		}

		if (mNextListenerFx == null)
		{
			mNextListenerFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS_Blue_1", NextFxRoot, 0.0f, FxUsage.UI);
			UIAutoRenderQueue.SetAutoRenderQueuePanelForward(NextListener.GetComponent<UIWidget>(), mNextListenerFx.gameObject, true);
		}
		else
		{
			mNextListenerFx.Play();
		}
	}

	/// <summary>
	/// Reverse of Co_SelectFaction: hides the faction widgets, flies back to the pose saved by
	/// Co_Faction, then fades the widgets in again.
	/// </summary>
	IEnumerator Co_UnSelectFaction()
	{
		if (mFactionSelectDescCoroutine != null)
			StopCoroutine(mFactionSelectDescCoroutine);

		mFactionWidgetRoot.alpha = 0.0f;
		TitleWidgetRoot.alpha = 0.0f;
		FactionSelectDesc.alpha = 0.0f;

		Quaternion startRotation = CameraTm.rotation;
		Quaternion endRotation = mCameraFactionRotation;
		Vector3 startPosition = CameraTm.position;
		Vector3 endPosition = mCameraFactionPosition;

		float duration = AnimationCurveUtil.GetTotalTime(FactionCameraCurve);
		for (float time = 0.0f; time < duration; time += Time.deltaTime)
		{
			float curveValue = FactionCameraCurve.Evaluate(time);
			CameraTm.position = Vector3.Slerp(startPosition, endPosition, curveValue);
			CameraTm.rotation = Quaternion.Slerp(startRotation, endRotation, curveValue);
			yield return null;
		}

		CameraTm.position = endPosition;
		CameraTm.rotation = endRotation;

		mFactionSelectDescCoroutine = StartCoroutine(Co_VisibleFactionSelectDesc());
		yield return StartCoroutine(Co_VisibleFactionSelect());
	}

	/// <summary>
	/// Ignored while celestial is already selected. Celestial is paired with the female slot, and
	/// demonic with the male slot in OnClickDemonic.
	/// </summary>
	void OnClickCelestial(GameObject obj)
	{
		if (mCreatePcFaction == Faction.CELESTIAL && mSelectFaction)
			return;

		mCurrentGenderIndex = GenderFemale;
		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_FACTION_SELECT_FEMALE, 1.0f, 0.0f);
		StartCoroutine(Co_SelectFaction(Faction.CELESTIAL));
	}

	void OnClickDemonic(GameObject obj)
	{
		if (mCreatePcFaction == Faction.DEMONIC && mSelectFaction)
			return;

		mCurrentGenderIndex = GenderMale;
		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_FACTION_SELECT_MALE, 1.0f, 0.0f);
		StartCoroutine(Co_SelectFaction(Faction.DEMONIC));
	}

	/// <summary>
	/// A forward move or refresh rebuilds the whole step and replays Co_Faction; otherwise only the
	/// camera flies back from a close-up. Both paths clear the faction flag, hide the wing, show
	/// both characters and mini panels, and hide navigation.
	/// </summary>
	public void ViewFactionSelect(bool nextPage = true, bool refresh = false)
	{
		if (nextPage || refresh)
		{
			ShowPage(ShowType.FACTION_SELECT, nextPage);
			SetCamera(CameraType.CUSTOMIZE); //Camera Setting 같은 '공용카메라' 이므로 여기서 처리
			// Stored in mAnimCoroutine so StopAllCustomCoroutine can cancel it from any later
			// step.
			mAnimCoroutine = StartCoroutine(Co_Faction());
		}
		else
		{
			mAnimCoroutine = StartCoroutine(Co_UnSelectFaction());
		}

		mViewWing = false;
		WingOnOffToggle(mViewWing);
		mSelectFaction = false;

		Title.text = M2Util.OutputString(M2StrID.CREATE_PC_FACTION_SELECT_TITLE, StringType.UI);

		mUICharacter[GenderMale].SafeSetActive(true);
		mUICharacter[GenderFemale].SafeSetActive(true);

		FactionMini_Celestial.SafeSetActive(true);
		FactionMini_Demonic.SafeSetActive(true);

		FactionDetail_Celestial.SafeSetActive(false);
		FactionDetail_Demonic.SafeSetActive(false);

		NextListener.SafeSetActive(false);
		UpdateNextListenerFx(false);

		PrevListener.SafeSetActive(false);
	}

	/// <summary>
	/// On a forward move the other gender's slot still wears the opposite faction's data from the
	/// faction step. It is redressed with the chosen faction's defaults, for example the female
	/// slot after choosing DEMONIC, so a gender switch shows the right faction.
	/// </summary>
	public void ViewCustomizeSelect(bool nextPage = true)
	{
		//Prologue에서 생긴 간극을 메우기 위해 미리 PC데이터 작성
		if (nextPage)
		{
			if (mCreatePcFaction == Faction.DEMONIC)
				mUICharacter[GenderFemale].SetPartsByCharacterData(GetDefaultFactionCharacterData(mCreatePcFaction), true);
			else
				mUICharacter[GenderMale].SetPartsByCharacterData(GetDefaultFactionCharacterData(mCreatePcFaction), true);
		}

		mCamera.ResetProjectionMatrix();

		DefaultBackgroundFx.gameObject.SetLayer(8, true);
		FactionBackgroundFx.gameObject.SetLayer(9, true);
		ShowPage(ShowType.CUSTOMIZE, nextPage);
		SetCamera(CameraType.CUSTOMIZE);

		Title.text = M2Util.OutputString(M2StrID.CREATE_PC_CUSTOMIZE_TITLE, StringType.UI);

		mViewWing = true;
		WingOnOffToggle(mViewWing);

		RefrshCustomize();
		CharacterPreview(false);
		SetCutomizeLabel();

		StopAllCustomCoroutine();

		// forceIdle skips the class intro and only triggers the idle pose. Co_PlayZoom waits on
		// this same handle before zooming in.
		mAnimCoroutine = StartCoroutine(Co_PlayAnim(mCreatePcClassID, true));
		StartCoroutine(Co_PlayZoom(true, true));
	}

	/// <summary>
	/// Class step: reloads preview items for the current class and faction, hides the wing and
	/// refreshes class details and the selection effect.
	/// </summary>
	public void ViewClassSelect(bool nextPage = true)
	{
		ShowPage(ShowType.CLASS, nextPage);

		Title.text = M2Util.OutputString(M2StrID.CREATE_PC_CLASS_TITLE, StringType.UI);

		LoadPreviewData();
		mViewWing = false;
		WingOnOffToggle(mViewWing);
		CharacterPreview();
		InitialzeClassSelectUI();
		ClassSelect(mCreatePcClassID);
	}

	/// <summary>
	/// Fills the class name, description and gauges from the PC_Class row, then plays the class
	/// intro. A missing row would make the label lines fail.
	/// </summary>
	public void InitialzeClassSelectUI()
	{
		int currentClassID = mCreatePcClassID;

		// Class 정보 셋팅
		PC_Class_Data tempData = M2TableDB.PC_Class.GetDataByID(currentClassID);

		ClassName.text = M2Util.OutputString(tempData.STRING, StringType.NORMAL);
		Desc.text = M2Util.OutputString(tempData.STRING_DESC, StringType.NORMAL);
		
		SetGauge();

		// Co_PlayAnim saves this mode, locks the camera during the intro and restores this mode
		// afterwards.
		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.RotateX | UICharacterCamera.RestrictType.Zoom;
		StopAllCustomCoroutine();
		CharacterPreview();
		mAnimCoroutine = StartCoroutine(Co_PlayAnim(currentClassID));
	}

	/// <summary>
	/// Name step: reapplies customization, plays the faction-select animation, forces the wing on
	/// and prefills a random name. The name is an empty string where random names are off.
	/// </summary>
	public void ViewNameSelect(bool nextPage = true)
	{
		ShowPage(ShowType.NAME, nextPage);

		SetCamera(CameraType.CUSTOMIZE);

		Title.text = M2Util.OutputString(M2StrID.CREATE_PC_NAME_TITLE, StringType.UI);

		RefrshCustomize();
		FactionSelectAction();

		mViewWing = true;
		WingOnOffToggle(mViewWing);
		mUICharacter[(int)mCurrentGenderIndex].EquipWing(mCreatePcFaction, null, true);

		NameInput.value = GetRandomName();
	}

	/// <summary>
	/// Builds and sends the create request from the current selections. The personality comes from
	/// the face row's PERSONALITY name, and the profile image and frame use shared defaults.
	/// ReturnToMainPacketHandler also calls this to resend.
	/// </summary>
	public void CreatePcFinish()
	{
		mCreatePcName = NameInput.value;

		CGCreatePcReqPacket packet = new CGCreatePcReqPacket();
		packet.Name = mCreatePcName;
		packet.Faction = mCreatePcFaction;
		packet.Gender = mCreatePcGender;
		packet.InitClassId = mCreatePcClassID;
		packet.Personality = (int)M2TableDB.Personality.GetDataByNAME(mFaceData.PERSONALITY).ID;
		packet.ProfileId = (int)M2SharedConfig.Instance.PROFILE_DEFAULT_IMAGE_INT;
		packet.FrameId = (int)M2SharedConfig.Instance.PROFILE_DEFAULT_FRAME_INT;
		// Table ids are narrowed to short, which keeps only the low 16 bits, so ids must fit that
		// range. Colours are parsed from the rows' RGB strings and packed into ints.
		packet.CustomizeData = new BaseCustomizeData()
		{
			HairTableId = (short)(int)mHairData.ID,
			FaceTableId = (short)(int)mFaceData.ID,
			HairColor = M2Math.ColorToInt(StringExt.RgbToColor(mHairColorData.HAIR_COLOR)),
			SkinColor = M2Math.ColorToInt(StringExt.RgbToColor(mSkinColorData.SKIN_COLOR))
		};

		// Replies come back through HandlePacket.
		GGameServer.Instance.Send(packet, HandlePacket, null, null, -1, true, _forceSend: true);
	}
	#endregion

	#region Gauge
	/// <summary>
	/// Random hair and face are drawn for the current gender and random colours for the current
	/// faction.
	/// </summary>
	private void SetRandomCustomize(bool refresh = true)
	{
		mHairData = GCustomizeHelper.GetRandomHair(mCreatePcGender);
		mFaceData = GCustomizeHelper.GetRandomFace(mCreatePcGender);
		mHairColorData = GCustomizeHelper.GetRandomHairColor(mCreatePcFaction);
		mSkinColorData = GCustomizeHelper.GetRandomSkinColor(mCreatePcFaction);

		if (refresh)
		{
			RefrshCustomize();
		}
	}

	/// <summary>
	/// Default hair and face depend on both gender and faction, while colour defaults depend only
	/// on faction.
	/// </summary>
	private void SetDefaultCustomize(bool refresh = true)
	{
		mHairData = GCustomizeHelper.GetDefaultHair(mCreatePcGender, mCreatePcFaction);
		mFaceData = GCustomizeHelper.GetDefaultFace(mCreatePcGender, mCreatePcFaction);
		mHairColorData = GCustomizeHelper.GetDefaultHairColor(mCreatePcFaction);
		mSkinColorData = GCustomizeHelper.GetDefaultSkinColor(mCreatePcFaction);

		if (refresh)
		{
			RefrshCustomize();
		}
	}

	/// <summary>
	/// Applies faction defaults straight onto a given character, using that character's own gender,
	/// without changing the page's selection fields. The faction step uses it on characters that
	/// are not the active slot.
	/// </summary>
	private void SetDefaultCustomize(M2CreatePcCharacter character, Faction faction)
	{
		Customize_Hair_Data hair = GCustomizeHelper.GetDefaultHair(character.Gender, faction);
		Customize_Face_Data face = GCustomizeHelper.GetDefaultFace(character.Gender, faction);
		Customize_Hair_Color_Data hColor = GCustomizeHelper.GetDefaultHairColor(faction);
		Customize_Skin_Color_Data sColor = GCustomizeHelper.GetDefaultSkinColor(faction);

		character.PartsSystem.SetParts(PartsNameDef.HAIR, hair.MESH);
		// The face mesh goes into the CHEST part slot here, as it does in RefrshCustomize and the
		// face buttons.
		character.PartsSystem.SetParts(PartsNameDef.CHEST, face.MESH);
		character.PartsSystem.SetHairColor(StringExt.RgbToColor(hColor.HAIR_COLOR));
		character.PartsSystem.SetSkinColor(StringExt.RgbToColor(sColor.SKIN_COLOR));
	}

	// gender 변경시 팩션 변경정보와, 현재 텍스쳐가 유지되도록 범위를 체크한다.
	private void SafeChangeGenderCustomize(bool refresh = true)
	{
		// Called after mCurrentGenderIndex has already changed, so otherGender is the previous
		// gender. Each current hair and face id is turned into its position in the old gender's
		// list, and the same position is taken from the new gender's list. For example, third male
		// hair becomes third female hair. Colour lists depend on faction, so their positions carry
		// over unchanged.
		Gender otherGender = mCreatePcGender == Gender.MALE ? Gender.FEMALE : Gender.MALE;
		int tempHairIndex = GCustomizeHelper.GetHairIndex(otherGender, (int)mHairData.ID);
		int tempFaceIndex = GCustomizeHelper.GetFaceIndex(otherGender, (int)mFaceData.ID);
		int tempHairColorIndex = GCustomizeHelper.GetHairColorIndex(mCreatePcFaction, (int)mHairColorData.ID);
		int tempSkinColorIndex = GCustomizeHelper.GetSkinColorIndex(mCreatePcFaction, (int)mSkinColorData.ID);

		mHairData = GCustomizeHelper.GetSafeHair(mCreatePcGender, tempHairIndex);
		mFaceData = GCustomizeHelper.GetSafeFace(mCreatePcGender, tempFaceIndex);
		mHairColorData = GCustomizeHelper.GetSafeHairColor(mCreatePcFaction, tempHairColorIndex);
		mSkinColorData = GCustomizeHelper.GetSafeSkinColor(mCreatePcFaction, tempSkinColorIndex);

		if (refresh)
		{
			RefrshCustomize();
		}
	}

	/// <summary>
	/// Pushes all four selections onto the active character and hides weapons, since class armour
	/// loading may have attached them.
	/// </summary>
	private void RefrshCustomize()
	{
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.HAIR, mHairData.MESH);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.CHEST, mFaceData.MESH);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetHairColor(StringExt.RgbToColor(mHairColorData.HAIR_COLOR));
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetSkinColor(StringExt.RgbToColor(mSkinColorData.SKIN_COLOR));

		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.HideWeapons();
	}

	/// <summary>
	/// Shows each selection as a one-based position over the list size; for example, index 0 of 5
	/// hair styles reads "1/5".
	/// </summary>
	private void SetCutomizeLabel()
	{
		GenderMaleSelectIcon.SafeSetActive((int)mCurrentGenderIndex == GenderMale);
		GenderFemaleSelectIcon.SafeSetActive((int)mCurrentGenderIndex == GenderFemale);

		Hair.text = string.Format("{0}/{1}", GCustomizeHelper.GetHairIndex(mCreatePcGender, (int)mHairData.ID) + 1, GCustomizeHelper.GetHairCount(mCreatePcGender));
		HairColor.color = StringExt.RgbToColor(mHairColorData.HAIR_COLOR);
		HairColorIndex.text = string.Format("{0}/{1}", GCustomizeHelper.GetHairColorIndex(mCreatePcFaction, (int)mHairColorData.ID) + 1, GCustomizeHelper.GetHairColorCount(mCreatePcFaction));
		Face.text = string.Format("{0}/{1}", GCustomizeHelper.GetFaceIndex(mCreatePcGender, (int)mFaceData.ID) + 1, GCustomizeHelper.GetFaceCount(mCreatePcGender));
		SkinColor.color = StringExt.RgbToColor(mSkinColorData.SKIN_COLOR);
		SkinColorIndex.text = string.Format("{0}/{1}", GCustomizeHelper.GetSkinColorIndex(mCreatePcFaction, (int)mSkinColorData.ID) + 1, GCustomizeHelper.GetSkinColorCount(mCreatePcFaction));
	}

	/// <summary>
	/// Prev and Next helpers step relative to the current id. Only the affected part is swapped on
	/// the character, then every label is refreshed.
	/// </summary>
	void OnClickHairPrev(GameObject obj)
	{
		mHairData = GCustomizeHelper.GetPrevHair(mCreatePcGender, (int)mHairData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.HAIR, mHairData.MESH);
		SetCutomizeLabel();
	}

	void OnClickHairNext(GameObject obj)
	{
		mHairData = GCustomizeHelper.GetNextHair(mCreatePcGender, (int)mHairData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.HAIR, mHairData.MESH);
		SetCutomizeLabel();
	}
	void OnClickHairColorPrev(GameObject obj)
	{
		mHairColorData = GCustomizeHelper.GetPrevHairColor(mCreatePcFaction, (int)mHairColorData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetHairColor(StringExt.RgbToColor(mHairColorData.HAIR_COLOR));
		SetCutomizeLabel();
	}

	void OnClickHairColorNext(GameObject obj)
	{
		mHairColorData = GCustomizeHelper.GetNextHairColor(mCreatePcFaction, (int)mHairColorData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetHairColor(StringExt.RgbToColor(mHairColorData.HAIR_COLOR));
		SetCutomizeLabel();
	}

	void OnClickFacePrev(GameObject obj)
	{
		mFaceData = GCustomizeHelper.GetPrevFace(mCreatePcGender, (int)mFaceData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.CHEST, mFaceData.MESH);
		SetCutomizeLabel();
	}

	void OnClickFaceNext(GameObject obj)
	{
		mFaceData = GCustomizeHelper.GetNextFace(mCreatePcGender, (int)mFaceData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetParts(PartsNameDef.CHEST, mFaceData.MESH);
		SetCutomizeLabel();
	}

	void OnClickSkinColorPrev(GameObject obj)
	{
		mSkinColorData = GCustomizeHelper.GetPrevSkinColor(mCreatePcFaction, (int)mSkinColorData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetSkinColor(StringExt.RgbToColor(mSkinColorData.SKIN_COLOR));
		SetCutomizeLabel();
	}

	void OnClickSkinColorNext(GameObject obj)
	{
		mSkinColorData = GCustomizeHelper.GetNextSkinColor(mCreatePcFaction, (int)mSkinColorData.ID);
		mUICharacter[(int)mCurrentGenderIndex].PartsSystem.SetSkinColor(StringExt.RgbToColor(mSkinColorData.SKIN_COLOR));
		SetCutomizeLabel();
	}

	/// <summary>
	/// Callback from the character camera; it disables the zoom button that can go no further in
	/// its direction and enables both when zoom is in between.
	/// </summary>
	void ZoomStateCheck(UICharacterCamera.ZoomState state)
	{
		switch (state)
		{
		case UICharacterCamera.ZoomState.ZOOM_IN:
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomIn, false);
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomOut, true);
			break;
		case UICharacterCamera.ZoomState.ZOOM_OUT:
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomIn, true);
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomOut, false);
			break;
		default:
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomIn, true);
			GUIHelper.UpdateButtonEnable(PreviewCharaterZoomOut, true);
			break;
		}
	}

	/// <summary>
	/// Button states are set before forcing zoom, so they are right even if the camera does not
	/// call ZoomStateCheck back.
	/// </summary>
	void OnClickZoomIn(GameObject obj)
	{
		ZoomInOutToggle(true);
		CharacterCamera.ForceZoom(UICharacterCamera.ZoomState.ZOOM_IN);
	}

	void OnClickZoomOut(GameObject obj)
	{
		ZoomInOutToggle(false);
		CharacterCamera.ForceZoom(UICharacterCamera.ZoomState.ZOOM_OUT);
	}

	void ZoomInOutToggle(bool zoomIn)
	{
		GUIHelper.UpdateButtonEnable(PreviewCharaterZoomIn, !zoomIn);
		GUIHelper.UpdateButtonEnable(PreviewCharaterZoomOut, zoomIn);
	}

	/// <summary>
	/// Equips the chosen faction's wing on the active character; passing true here differs from
	/// CharacterPreview, which passes false.
	/// </summary>
	void OnClickWingOn(GameObject obj)
	{
		mViewWing = true;
		mUICharacter[(int)mCurrentGenderIndex].EquipWing(mCreatePcFaction, null, true);
		WingOnOffToggle(mViewWing);
	}

	void OnClickWingOff(GameObject obj)
	{
		mViewWing = false;
		mUICharacter[(int)mCurrentGenderIndex].UnEquipWing();
		WingOnOffToggle(mViewWing);
	}

	void WingOnOffToggle(bool enable)
	{
		PreviewCharaterWingOn.SafeSetActive(!enable);
		PreviewCharaterWingOff.SafeSetActive(enable);
	}

	/// <summary>
	/// No-op when already female; otherwise switches slot and runs GenderChange.
	/// </summary>
	void OnClickGenderFemale(GameObject obj)
	{
		if ((int)mCurrentGenderIndex == GenderFemale)
		{
			return;
		}
		else
		{
			mCurrentGenderIndex = GenderFemale;
			GenderChange();
		}
	}

	void OnClickGenderMale(GameObject obj)
	{
		if ((int)mCurrentGenderIndex == GenderMale)
		{
			return;
		}
		else
		{
			mCurrentGenderIndex = GenderMale;
			GenderChange();
		}
	}

	/// <summary>
	/// Order matters. The new slot must be made visible before the idle animation restarts on it.
	/// Customization is then mapped to the new gender, and labels come last because they read the
	/// remapped rows.
	/// </summary>
	void GenderChange()
	{
		GenderMaleSelectIcon.SafeSetActive((int)mCurrentGenderIndex == GenderMale);
		GenderFemaleSelectIcon.SafeSetActive((int)mCurrentGenderIndex == GenderFemale);

		CharacterPreview(false);
		StopAllCustomCoroutine();
		mAnimCoroutine = StartCoroutine(Co_PlayAnim(mCreatePcClassID, true));

		SafeChangeGenderCustomize(true);
		SetCutomizeLabel();
	}

	/// <summary>
	/// Does nothing until a preview item is loaded. Only the active slot stays visible, but armour
	/// goes on both slots so a gender switch shows the same item. The wing follows mViewWing.
	/// </summary>
	void CharacterPreview(bool refreshArmor = true)
	{
		if (mPreviewItemData == null)
			return;

		for (int i = 0; i < mUICharacter.Length; ++i)
		{
			mUICharacter[i].gameObject.SetActive((int)mCurrentGenderIndex == i);

			if (refreshArmor)
				mUICharacter[i].SetArmorByItemData(mPreviewItemData);
		}

		if (!mViewWing)
		{
			mUICharacter[(int)mCurrentGenderIndex].UnEquipWing();
		}
		else
		{
			mUICharacter[(int)mCurrentGenderIndex].EquipWing(mCreatePcFaction, null, false);
		}

		WingOnOffToggle(mViewWing);
	}


	/// <summary>
	/// Randomizes appearance, updates labels and replays the idle pose; armour is not reapplied.
	/// </summary>
	void OnClickRandom(GameObject obj)
	{
		SetRandomCustomize();
		SetCutomizeLabel();
		CharacterPreview(false);

		StopAllCustomCoroutine();
		mAnimCoroutine = StartCoroutine(Co_PlayAnim(mCreatePcClassID, true));
	}
	#endregion

	/// <summary>
	/// Builds class data and spawns any empty character slot. Slot 0 is spawned with (Gender)1 and
	/// slot 1 with (Gender)2. It caches each Animator and sets it to animate even when not visible
	/// to a camera, so a hidden slot is ready when shown.
	/// </summary>
	private void NewPcData()
	{
		LoadPcClassDicData();

		mCurrentGenderIndex = GenderMale;
		for (int i = 0; i < 2; i++)
		{
			if (mUICharacter[i] == null)
			{
				Gender gd = (Gender)(i + 1);
				string path = M2ObjectHelper.GetPcBasicForm(gd);

				mUICharacter[i] = WorldMgr.Instance.SpawnCreatePcCharacter(gd);
				mUICharacter[i].InitHuman(path, gd);

				mUICharacter[i].SetPartsByPcClassId(mCreatePcClassID);
				mUICharacter[i].gameObject.SetActive((int)mCurrentGenderIndex == i);

				mAnim[i] = mUICharacter[i].AnimSystem.Animator;
				mAnim[i].cullingMode = AnimatorCullingMode.AlwaysAnimate;
			}
		}
	}

	/// <summary>
	/// Reads mClassList, so LoadPcClassData must run first.
	/// </summary>
	private void LoadPcClassDicData()
	{
		for (int i = 0; i < mClassList.Count; ++i)
		{
			PcClassData data = new PcClassData();

			PC_Class_Data tempData = M2TableDB.PC_Class.GetDataByID(mClassList[i]);
			data.Level = 1;
			data.Grade = (byte)(int)tempData.BASE_GRADE;
			data.ClassId = tempData.ID;

			mPcClassDic.Add(tempData.ID, data);
		}
	}

	/// <summary>
	/// Collects base classes and sorts them by ascending table ID; the first becomes the default
	/// selection. With no base-class rows, indexing [0] throws.
	/// </summary>
	private void LoadPcClassData()
	{
		mClassList.Clear();

		List<PC_Class_Data> type_data = M2TableDB.PC_Class.SelectByBASE_CLASS("TRUE");
		for (int i = 0; i < type_data.Count; ++i)
		{
			mClassList.Add(type_data[i].ID);
		}

		mClassList.Sort(delegate(M2Int x, M2Int y)
		{
			PC_Class_Data itemX = M2TableDB.PC_Class.GetDataByID(x);
			PC_Class_Data itemY = M2TableDB.PC_Class.GetDataByID(y);

			return itemX.ID.CompareTo(itemY.ID);
		});

		mCreatePcClassID = mClassList[0];
	}

	/// <summary>
	/// Button i is bound to class i in sorted order. CreatePcClassList and CREATE_PC_CLASS_BG_COLOR
	/// need at least as many entries as there are classes; extra buttons are left untouched.
	/// </summary>
	private void InitialzeClassUI()
	{
		for (int i = 0; i < mClassList.Count; ++i)
		{
			PC_Class_Data tempData = M2TableDB.PC_Class.GetDataByID(mClassList[i]);

			CreatePcClassList[i].EventListener.onClick = OnSelectClassList;
			CreatePcClassList[i].Icon.mainTexture = ResourceMgr.LoadTexture(tempData.ICON, false, false, false);
			CreatePcClassList[i].ClassId = mClassList[i];
			CreatePcClassList[i].ClassName.text = GClassHelper.GetPcClassName(tempData.ID, true);

			GUIHelper.UpdateSpriteColor(CreatePcClassList[i].Background, GM2Enum.CREATE_PC_CLASS_BG_COLOR[i]);
		}
	}

	/// <summary>
	/// Reads the class id from the UICreatePcClass under the clicked object and ignores a click on
	/// the class already selected.
	/// </summary>
	public void OnSelectClassList(GameObject obj)
	{
		UICreatePcClass tempInfo = obj.GetComponentInChildren<UICreatePcClass>();

		if (mCreatePcClassID == (int)tempInfo.ClassId)
			return;

		mCreatePcClassID = tempInfo.ClassId;

		LoadPreviewData();
		InitialzeClassSelectUI();
		ClassSelect(mCreatePcClassID);
	}

	/// <summary>
	/// Stops the previous selection effect and plays a new one on the button whose ClassId matches.
	/// If no button matches, or the matching button is inactive in the hierarchy, no effect plays.
	/// </summary>
	void ClassSelect(int classId)
	{
		Fx.StopImmediately(ref mClassSelectFx);

		UICreatePcClass targetClass = null;

		for (int i = 0; i < CreatePcClassList.Length; i++)
		{
			if ((int)CreatePcClassList[i].ClassId != classId)
				continue;
			targetClass = CreatePcClassList[i];
			break;
		}

		if (targetClass == null)
			return;

		if (targetClass.gameObject.activeInHierarchy)
			mClassSelectFx = Fx.CreateAndPlay("UI_EFFECT@CREATE_SELECT_CLASS", targetClass.gameObject.transform, FxUsage.CutScene);
	}


	/// <summary>
	/// Each gauge is the table value over 6; for example, GAUGE_HP 3 gives 0.5. The thumb is hidden
	/// when a value is 0 or 6, so an empty or full bar shows no marker.
	/// </summary>
	void SetGauge()
	{
		int currentClassID = mCreatePcClassID;

		// Class 정보 셋팅
		PC_Class_Data tempData = M2TableDB.PC_Class.GetDataByID(currentClassID);

		int maxValue = 6;
		float skillValue = tempData.GAUGE_SKILL;
		float hpValue = tempData.GAUGE_HP;
		float atkValue = tempData.GAUGE_ATK;
		float defValue = tempData.GAUGE_DEF;
		float gatherValue = tempData.GAUGE_GATHERING;

		// Gauge 셋팅
		HpGauge.value = (float)tempData.GAUGE_HP / maxValue;
		AtkGauge.value = (float)tempData.GAUGE_ATK / maxValue;
		DefGauge.value = (float)tempData.GAUGE_DEF / maxValue;
		GatherGauge.value = (float)tempData.GAUGE_GATHERING / maxValue;

		bool isDefOrMaxSkill = (skillValue == 0 || skillValue == maxValue);
		bool isDefOrMaxHp = (hpValue == 0 || hpValue == maxValue);
		bool isDefOrMaxAtk = (atkValue == 0 || atkValue == maxValue);
		bool isDefOrMaxDef = (defValue == 0 || defValue == maxValue);
		bool isDefOrMaxGather = (gatherValue == 0 || gatherValue == maxValue);
		
		// Thumb 설정 
		HpGauge.thumb.gameObject.SetActive(!isDefOrMaxHp);
		AtkGauge.thumb.gameObject.SetActive(!isDefOrMaxAtk);
		DefGauge.thumb.gameObject.SetActive(!isDefOrMaxDef);
		GatherGauge.thumb.gameObject.SetActive(!isDefOrMaxGather);
	}

	#region Preview Data
	/// <summary>
	/// Reloads class data if no class is set, then takes the current faction's preview column for
	/// the class. It keeps entries that StringExt.IsNullOrEmtpyOrZero does not reject and previews
	/// the first one. An empty result makes [0] throw.
	/// </summary>
	private void LoadPreviewData()
	{
		if (mCreatePcClassID <= 0)
			LoadPcClassData();

		string currentClass = M2TableDB.PC_Class.GetDataByID(mCreatePcClassID).CLASS;
		PC_Preview_Data tempData = M2TableDB.PC_Preview.GetDataByCLASS(currentClass);

		mPreViewItemList.Clear();

		List<string> preview = null;
		if (mCreatePcFaction == SytaVia.Faction.CELESTIAL)
			preview = new List<string>(tempData.CELESTIAL_PREVIEW_);
		else
			preview = new List<string>(tempData.DEMONIC_PREVIEW_);

		for (int i = 0; i < preview.Count; i++)
		{
			if (!StringExt.IsNullOrEmtpyOrZero(preview[i]))
				mPreViewItemList.Add(preview[i]);
		}

		mPreviewItemName = mPreViewItemList[0];
		SetCharacterPreview(mPreviewItemName);
		UpdatePreviewIcon();
	}

	void OnClickPreviewNext(GameObject obj)
	{
		MovePreview(true);
		SetCharacterPreview(mPreviewItemName);
		UpdatePreviewIcon();
	}

	void OnClickPreviewPrev(GameObject obj)
	{
		MovePreview();
		SetCharacterPreview(mPreviewItemName);
		UpdatePreviewIcon();
	}

	/// <summary>
	/// Moves cyclically through the list. With three items, next from index 2 gives 0 and prev from
	/// 0 gives 2. If the current name is missing, next gives 0 and prev gives the last item. With
	/// an empty list the final range check leaves the name unchanged.
	/// </summary>
	void MovePreview(bool next = false)
	{
		int index = mPreViewItemList.FindIndex(x => x == mPreviewItemName);

		if (next)
		{
			index++;
			if (index >= mPreViewItemList.Count)
				index = 0;
		}
		else
		{
			index--;
			if (index < 0)
				index = mPreViewItemList.Count - 1;
		}

		if (mPreViewItemList.Count > index && index >= 0)
			mPreviewItemName = mPreViewItemList[index];
	}

	/// <summary>
	/// Label is the item's category text followed by its one-based position in the preview list.
	/// </summary>
	void UpdatePreviewIcon()
	{
		int index = mPreViewItemList.FindIndex(x => x == mPreviewItemName);
		Item_Data tempData = M2TableDB.Item.GetDataByNAME(mPreviewItemName);
		PreviewItemLabel.text = string.Format("{0} {1}", M2Util.OutputString(tempData.UI_CATEGORY_DESC, StringType.ITEM), (index + 1));
		PreviewItemIcon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(M2TablesExt.GetIconName(tempData), false, false, false, false);
		GUIHelper.SetItemMask(tempData, PreviewItemIcon);
	}

	/// <summary>
	/// Loads the item row, records its name and dresses the preview characters with it.
	/// </summary>
	void SetCharacterPreview(string itemName)
	{
		mPreviewItemData = M2TableDB.Item.GetDataByNAME(itemName);
		mPreviewItemName = itemName;
		CharacterPreview();
	}
	#endregion

	#region Char Name
	void OnClickRandomName(GameObject obj)
	{
		NameInput.value = GetRandomName();
	}

	/// <summary>
	/// Returns an empty string unless the language is Korean or the SDK enables random names, and
	/// also when there is no character or no rows for its gender. Nickname and name come from two
	/// independent random rows, nickname first. Random.Range with ints excludes the upper bound.
	/// </summary>
	string GetRandomName()
	{
		if (OptionData.Instance.SelectLanguage != LanguageType.ko && !SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_RANDOM_NAME))
		{
			return string.Empty;
		}

		M2CreatePcCharacter character = mUICharacter[(int)mCurrentGenderIndex];
		if (character == null)
			return string.Empty;

		List<Player_Name_Data> _dataList = M2TableDB.Player_Name.SelectByGENDER(character.Gender.ToString());

		if (_dataList.Count == 0)
			return string.Empty;

		int nRand = Random.Range(0, _dataList.Count);
		string firstName = _dataList[nRand].NAME;
		int nRand2 = Random.Range(0, _dataList.Count);
		string lastName = _dataList[nRand2].NICKNAME;

		StringBuilder builder = new StringBuilder();
		builder.Append(M2Util.OutputString(lastName, StringType.PLAYER_NAME));
		builder.Append(M2Util.OutputString(firstName, StringType.PLAYER_NAME));
		return builder.ToString();
	}
	#endregion

	/// <summary>
	/// Plays the faction-select animation on the active character.
	/// </summary>
	void FactionSelectAction()
	{
		mUICharacter[(int)mCurrentGenderIndex].AnimSystem.FactionSelect();
	}

	/// <summary>
	/// Create button path: requires a name and asks for confirmation with the chosen faction in the
	/// message; confirming calls CreatePcFinish through CreatePc. For any other faction value the
	/// message stays empty.
	/// </summary>
	void OnClickCreatePc(GameObject obj)
	{
		if (StringExt.IsNullOrEmtpyOrZero(NameInput.value))
		{
			SystemDialogData.Create(M2StrID.CREATE_PC_ERROR_DIALOG_MSG_NOT_SELECT_NAME).Show();
			return;
		}
		string msg = string.Empty;

		if (mCreatePcFaction == Faction.CELESTIAL)
			msg = M2Util.OutputStringFormat(M2StrID.QUESTION_SELECT_FACTION, M2Util.OutputString(M2StrID.COMMON_TEXT_ATTRIBUTE_CELESTIAL, StringType.UI));
		else if (mCreatePcFaction == Faction.DEMONIC)
			msg = M2Util.OutputStringFormat(M2StrID.QUESTION_SELECT_FACTION, M2Util.OutputString(M2StrID.COMMON_TEXT_ATTRIBUTE_DEMONIC, StringType.UI));

		SystemDialogData tempData = SystemDialogData.CreateTwolineMessage(
			msg,
			M2Util.OutputString(M2StrID.CREATEPC_SELECT_DESCRIPTION, StringType.UI), 
			DialogButtonType.TWO_BUTTON
			);
		tempData.PositiveDelegate = CreatePc;
		tempData.Show();
	}

	void CreatePc(GameObject obj)
	{
		CreatePcFinish();
	}

	/// <summary>
	/// Hides the page UI and camera root while the prologue effect plays and polls until it is no
	/// longer active. It then restores them, resets both background layers and opens the faction
	/// step as a forward move.
	/// </summary>
	IEnumerator Co_PlayPrologueFx()
	{
		UIRoot.alpha = 0.0f;

		// 프롤로그 자체가 원하는 랜더러 큐를 가지고 있다.
		CameraRoot.SafeSetActive(false);
		Fx fx = LocalizeMgr.Instance.CreateAndPlayFx("LOCALIZATION@PROLOGUE_TEXT", this.transform.position, FxUsage.UI);
		if (PageSystem.Instance != null)
			UIAutoRenderQueue.SetAutoRenderQueuePanelForward(ProloguePanel, fx.gameObject);

		while (fx.IsActive)
			yield return null;

		UIRoot.alpha = 1.0f;
		CameraRoot.SafeSetActive(true);
		DefaultBackgroundFx.gameObject.SetLayer(9, true);
		FactionBackgroundFx.gameObject.SetLayer(9, true);
		ViewFactionSelect(true, false);
	}

	#endregion Handler

	#region CameraMechanism
	//Animation Play
	Animator[] mAnim = new Animator[2];
	/// <summary>
	/// Handle for the clip-driven camera coroutine; it is kept apart from mCameraCoroutine, which
	/// StopAllCustomCoroutine manages.
	/// </summary>
	Coroutine mCameraAnimaionCoroutine;

	/// <summary>
	/// Stops any camera clip, puts the camera back under CameraRoot at zero local offset and sets
	/// the field of view to 25 degrees, the default PlayCameraAnimation also uses.
	/// </summary>
	void InitModelCamera()
	{
		StopCameraAnimation();

		CameraTm.parent = CameraRoot.transform;
		CameraTm.ResetLocal();
		mCamera.fieldOfView = 25.0f;
	}

	/// <summary>
	/// Places the animation root at the character's position and facing, then zeroes the camera
	/// under it. The sampled clip then moves the camera relative to the character, and only one
	/// clip runs at a time.
	/// </summary>
	void PlayCameraAnimation(Transform characterTm, AnimationClip clip, Vector3 cameraOffset, float fov = 25.0f)
	{
		if (mCameraAnimaionCoroutine != null)
			StopCoroutine(mCameraAnimaionCoroutine);

		CharacterCamera.ResetCharacterRotation();
		characterTm.localRotation = Quaternion.Euler(0, 180, 0);

		if (mType == ShowType.CLASS)
			mCameraAnimRoot.position = characterTm.position;
		else
			mCameraAnimRoot.position = characterTm.position;

		mCameraAnimRoot.rotation = characterTm.rotation;

		CameraTm.SetParent(mCameraAnimRoot);
		CameraTm.ResetLocal();

		mCamera.fieldOfView = fov;
		mCameraAnimaionCoroutine = StartCoroutine(Co_PlayCameraAnimation(clip, cameraOffset));
	}

	/// <summary>
	/// Each frame samples the clip at the elapsed time, turns the camera 90 degrees left about its
	/// own Y axis and adds the offset plus the world camera's shake. It ends as soon as time passes
	/// the clip length; a null clip ends it at once.
	/// </summary>
	IEnumerator Co_PlayCameraAnimation(AnimationClip clip, Vector3 cameraOffset)
	{
		if (clip == null)
			yield break;

		OrbitGameObject orbitObj = WorldMgr.Instance.WorldCamera;

		for (float time = 0.0f; time < clip.length; time += Time.deltaTime)
		{
			clip.SampleAnimation(CameraTm.gameObject, time);
			CameraTm.Rotate(0, -90, 0, Space.Self);
			CameraTm.position += cameraOffset + orbitObj.ShakeVal;
			yield return null;
		}
	}

	/// <summary>
	/// Setting parent keeps the world pose, so the camera stays where the clip left it until
	/// InitModelCamera resets its local transform.
	/// </summary>
	void StopCameraAnimation()
	{
		if (mCameraAnimaionCoroutine != null)
			StopCoroutine(mCameraAnimaionCoroutine);

		CameraTm.parent = CameraRoot.transform;
	}

	/// <summary>
	/// Locks the camera and either sets the idle pose or plays the class intro. In the idle path,
	/// Update(0) applies the "CreatePc" trigger on the same frame. Otherwise the class outfit,
	/// intro animation and camera clip play, and the wait lasts for the longer of the two before
	/// the camera mode is restored.
	/// </summary>
	IEnumerator Co_PlayAnim(int classId, bool forceIdle = false)
	{
		UICharacterCamera.RestrictType tempCamRestrictType = CharacterCamera.CamRestrictType;
		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.All;

		M2CreatePcCharacter character = mUICharacter[(int)mCurrentGenderIndex];

		if (forceIdle)
		{
			CharacterCamera.CamRestrictType = tempCamRestrictType;
			character.PartsSystem.HideWeapons();
			mAnim[(int)mCurrentGenderIndex].SetTrigger("CreatePc");
			mAnim[(int)mCurrentGenderIndex].Update(0.0f);
			yield break;
		}

		character.SetPartsByPcClassId(classId);
		character.InitIntroAnim(classId);

		// 파일명 할당
		PC_Class_Data classTableData = M2TableDB.PC_Class.GetDataByID(classId);
		// The clip name comes from the class's CLASS value; for example, CLASS "X" gives
		// "BOSS_CAM_DATA@PCF_INTRO_X_CAM" for female and "@PCM" in place of "@PCF" for male.
		string camAnimFileName = string.Format("BOSS_CAM_DATA@PCF_INTRO_{0}_CAM", classTableData.CLASS);

		if (character.Gender == Gender.MALE)
			camAnimFileName = camAnimFileName.Replace("@PCF", "@PCM");

		AnimationClip clip = ResourceMgr.Instance.LoadData<AnimationClip>(camAnimFileName, false, false, false, false);
		PlayCameraAnimation(character.Tm, clip, new Vector3(-0.25f, 0.0f));

		float introLength = character.PlayIntroSkillFx();
		float clipLength = 0;
		if (clip != null)
			clipLength = clip.length;

		yield return new WaitForSeconds(Mathf.Max(introLength, clipLength));

		StopCameraAnimation();
		CharacterCamera.CamRestrictType = tempCamRestrictType;

		yield return null;
	}

	/// <summary>
	/// Yielding a Coroutine waits for it to finish, so zoom starts after the intro in
	/// mAnimCoroutine. Zoom goes through the click handlers to keep the button states matched.
	/// </summary>
	IEnumerator Co_PlayZoom(bool zoomIn, bool forcedSetHeadPos)
	{
		yield return mAnimCoroutine;
		yield return new WaitForSeconds(0.05f);

		if (forcedSetHeadPos)
			CharacterCamera.SetForcedCharacterHead(new Vector3(0f, -998.5f, 0f));

		if (zoomIn)
			OnClickZoomIn(null);
		else
			OnClickZoomOut(null);
	}

	/// <summary>
	/// Switches to the customize preset for the active character and moves CameraRoot there over
	/// Co_MoveCamera's default half second.
	/// </summary>
	void ResetZoom()
	{
		mCameraType = CameraType.CUSTOMIZE;
		CharacterCamera.ResetCharacterRotation();
		CharacterCamera.SetCharacter(mUICharacter[(int)mCurrentGenderIndex]);
		CharacterCamera.SetCameraData(mCameraType);

		Vector3 position;
		Quaternion rotation;
		CharacterCamera.GetCameraData(mCameraType, out position, out rotation);

		ZoomInOutToggle(false);

		mCameraCoroutine = StartCoroutine(Co_MoveCamera(position, rotation));
	}

	/// <summary>
	/// Snaps CameraRoot to the preset instantly and cancels any smooth move in progress, so a later
	/// move starts from this pose.
	/// </summary>
	void SetCamera(CameraType type)
	{
		if (type == CameraType.CUSTOMIZE)
			CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.Free;
		else
			CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.RotateX | UICharacterCamera.RestrictType.Zoom;

		mCameraType = type;

		CharacterCamera.ResetCharacterRotation();
		CharacterCamera.SetCharacter(mUICharacter[(int)mCurrentGenderIndex]);
		CharacterCamera.SetCameraData(mCameraType);

		if (mCameraCoroutine != null)
			StopCoroutine(mCameraCoroutine);

		Vector3 position;
		Quaternion rotation;
		CharacterCamera.GetCameraData(mCameraType, out position, out rotation);

		// When Update Animation
		CameraRoot.transform.position = position;
		CameraRoot.transform.rotation = rotation;
	}

	/// <summary>
	/// Uses unscaled time, so Time.timeScale does not slow it. For example, duration 0.5 with a 0.1
	/// s frame gives t = 0.2. t can pass 1 on the last step, where Lerp clamps, and the final
	/// branch snaps to the exact target. Camera input stays locked until the move ends.
	/// </summary>
	IEnumerator Co_MoveCamera(Vector3 destPos, Quaternion destRot, float duration = 0.5f)
	{
		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.All;

		Transform camTm = CameraRoot.transform;
		Vector3 oldPos = camTm.position;
		Quaternion oldRot = camTm.rotation;
		Quaternion destRotQ = destRot;

		float time = 0.0f;
		while (true)
		{
			if (time >= duration)
			{
				camTm.position = destPos;
				camTm.rotation = destRotQ;
				break;
			}

			time += Time.unscaledDeltaTime;
			float t = time / duration;

			camTm.position = Vector3.Lerp(oldPos, destPos, t);
			camTm.rotation = Quaternion.Lerp(oldRot, destRotQ, t);

			yield return null;
		}

		CharacterCamera.CamRestrictType = UICharacterCamera.RestrictType.Free;
		yield return null;
	}
	#endregion

	#region Packet Handler
	//Network
	void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		// Replies bundle several results; only create-PC answers are handled here, and other ids,
		// including login replies sent through this callback, pass through without action.
		GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < ansPacket.ResultList.Count; ++i)
		{
			SytaVia.PacketBase packetBase = ansPacket.ResultList[i];

			switch ((CGPacketId)packetBase.PacketId)
			{
			case CGPacketId.GC_CreatePcAnsPacketId:
				CreatePcAnsPacketHandler(packetBase);
				break;
			}
		}
	}

	/// <summary>
	/// On success it stores the returned UUID, reports the new character to the SDK, logs the game
	/// account in with the chosen name and fetches a token. INVALID_OPENID sends the game back to
	/// the title; other error codes are not handled here.
	/// </summary>
	void CreatePcAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCCreatePcAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SDKBinderManager.Instance.LastUUID = packet.Uuid;
			SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.CREATE_PC);
			SDKBinderManager.Instance.CurrentBinder.GameAccountLogin(User.Instance.ServerCode, User.Instance.GetVendorId(), User.Instance.Id, mCreatePcName, 1, 0);
			StartCoroutine(Co_TryGetToken());
		}
		else if (packet.ErrorCode == ContentsErrorCode.INVALID_OPENID)
		{
			GameManager.Instance.InitTitle();
		}
	}

	/// <summary>
	/// When the server returns to main because the account has no PC class, the create request is
	/// sent again with the current selections.
	/// </summary>
	void ReturnToMainPacketHandler(PacketBase recvedPacket)
	{
		GCReturnToMainPacket packet = recvedPacket as GCReturnToMainPacket;

		if (packet.Reason == ReturnToMainReason.NO_PC_CLASS)
			CreatePcFinish();
	}

	/// <summary>
	/// Shows the connecting indicator while the SDK token is fetched. An empty token queues a
	/// failure dialog, if NotifyMgr exists, and stops. Otherwise the SDK's login packet is sent and
	/// its reply goes through HandlePacket.
	/// </summary>
	IEnumerator Co_TryGetToken()
	{
		string token = string.Empty;

		M2.UI.ShowConnecting(true);
		yield return StartCoroutine(SDKBinderManager.Instance.Co_GetToken((tempToken) => { token = tempToken; }));
		M2.UI.ShowConnecting(false);

		if (string.IsNullOrEmpty(token))
		{
			var sysData = new SystemDialogData(
				M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED, StringType.UI),
				DialogButtonType.ONE_BUTTON
				);

			if (NotifyMgr.Instance != null)
				NotifyMgr.Instance.AddNotifyData(sysData);

			yield break;
		}

		PacketBase sendPacket = SDKBinderManager.Instance.CreateLoginPacket();
		GGameServer.Instance.Send(sendPacket, HandlePacket, null, null, 0, true, _forceSend: true);
	}

	#endregion
}
