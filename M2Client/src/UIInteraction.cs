/*
 * Drives the outpost town's interaction overlay: a per-NPC (or clicked outpost player) button
 * panel, a function panel holding navigation, emoticon and team-radio buttons, a list of
 * navigation buttons, and an on-screen arrow toward a navigation target. Update runs each frame in
 * a fixed order: it picks the nearest target from the outpost controller, rebuilds the interaction
 * buttons, positions the arrow, and carries out pending close requests. Panels open and close only
 * through InteractionTween and FunctionTween, which start staggered alpha-tween coroutines and
 * guard against overlap with the playing flags. Shared navigation state lives in
 * InteractionSystem.Instance.NowNavigationFunction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class UIInteraction : MonoBehaviour
{
	/// <summary>
	/// Horizontal and vertical offsets that OnClickOutpostQuest writes into the camera projection
	/// matrix as the same literal values.
	/// </summary>
	private const float OBLIQUE_H = 0.45f;

	private const float OBLIQUE_V = 0.1f;

	/// <summary>
	/// Navigation background height for one button and the increase for each further button;
	/// OnClickNavigation and ResetNavigationButton use the same numbers as literals.
	/// </summary>
	private const int START_NAVI_BG_HEIGHT = 70;

	private const int PLUS_NAVI_BG_HEIGHT = 60;

	/// <summary>
	/// Smallest arrow height scale, matching the 0.4 base used in SetNavigationArrowPos.
	/// </summary>
	private const float INDICATOR_MIN_SCALE = 0.4f;

	/// <summary>
	/// Per-element step for the alpha tweens, matching the 0.05 literal used for both duration and
	/// delay increments.
	/// </summary>
	private const float DIRECTION_ALPHA_TIME = 0.05f;

	/// <summary>
	/// Interaction background height for the first button and the increase for each further one, as
	/// used in SetInteractionButton.
	/// </summary>
	private const int START_INTRACTION_BG_HEIGHT = 56;

	private const int PLUS_INTRACTION_BG_HEIGHT = 124;

	public GameObject InteractionRoot;

	public UILabel InteractionLabel;

	public GameObject TweenInteractionBG;

	public GameObject[] InteractionButtons;

	public UIIndicator[] InteractionButtonsIndicator;

	public GameObject FunctionRoot;

	public UIEventListener NavigationButton;

	public UIEventListener EmotionButton;

	public UIEventListener TeamRadioButton;

	public GameObject TweenFunctionBG;

	public GameObject[] TweenFunctions;

	public GameObject NavagationRoot;

	public UISprite NavigationBG;

	public GameObject NavigationArrow;

	public UINavigationButton[] NavigationButtons;

	[NonSerialized]
	public bool playingInteractionTween;

	[NonSerialized]
	public bool playingFunctionTween;

	[NonSerialized]
	public bool openOutpostPlayerInteraction;

	[NonSerialized]
	public Vector3 NavigationEndTarget;

	/// <summary>
	/// Next free slot in InteractionButtons, which also equals the number of buttons filled so far;
	/// callers reset it to 0 before rebuilding.
	/// </summary>
	private int mInteractionBtnIndex;

	/// <summary>
	/// Next free slot in NavigationButtons; a value of 0 tells ResetNavigationButton there is
	/// nothing to clear.
	/// </summary>
	private int mNavigationBtnIndex;

	/// <summary>
	/// Seconds the player has been idle under the conditions checked in AutoFuctionRootShow.
	/// </summary>
	private float mTime;

	/// <summary>
	/// Its width sets the radius at which the navigation arrow is placed.
	/// </summary>
	private UIWidget mWidget;

	private Fx mTargetFx;

	private PageTown mPageTown;

	/// <summary>
	/// Current interaction target: an NPC chosen each frame by SetTargetNpc, or an outpost player
	/// set by OutpostPlayerClick.
	/// </summary>
	private M2CharacterBase mTarget;

	/// <summary>
	/// Pending close requests set by InitTween; Update acts on them, and the matching tween method
	/// clears each one only when a tween actually starts.
	/// </summary>
	private bool mCloseInteraction;

	private bool mCloseFunction;

	/// <summary>
	/// Caches the town page component the first time it is found; returns null while the current
	/// page is not the town main page and nothing is cached yet.
	/// </summary>
	private PageTown mGetPageTown
	{
		get
		{
			if (mPageTown != null)
			{
				return mPageTown;
			}
			if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
			{
				if (mPageTown == null)
				{
					mPageTown = M2UIDefine.GetPageComponent<PageTown>(M2.UI.GetCurrentPage());
				}
				return mPageTown;
			}
			return null;
		}
	}

	/// <summary>
	/// Looks up the target's NPC spawn row and parses its FUNCTION_TYPE text, falling back to None;
	/// with no target it is None as well.
	/// </summary>
	private NpcFunction_Type mTargetFuntionData
	{
		get
		{
			if (mTarget == null)
			{
				return NpcFunction_Type.None;
			}
			NPC_Spawn_Data dataByID = M2TableDB.NPC_Spawn.GetDataByID(mTarget.ObjectKey.TableId);
			return M2EnumHelper.ToEnumFast(dataByID.FUNCTION_TYPE, NpcFunction_Type.None);
		}
	}

	private void Awake()
	{
		// Focus info uses 1-based indices for each button slot, so slot 0 is registered as 1.
		NavagationRoot.SetActive(false);
		mWidget = GetComponent<UIWidget>();
		NavigationButton.onClick = OnClickNavigation;
		EmotionButton.onClick = OnClickEmoticon;
		TeamRadioButton.onClick = OnClickRadio;
		InitTween();
		UIFocusInfo.SetFocusInfo(NavigationButton, UIFocusKind.OUTPOST_FUNTION_NAVIGATION_BUTTON, 0L, false);
		for (int i = 0; i < NavigationButtons.Length; i++)
		{
			UIEventListener component = NavigationButtons[i].GetComponent<UIEventListener>();
			UIFocusInfo.SetFocusInfo(component, UIFocusKind.NPC_NAVIGATION_BUTTON, i + 1, false);
		}
		for (int j = 0; j < InteractionButtons.Length; j++)
		{
			UIEventListener component2 = InteractionButtons[j].GetComponent<UIEventListener>();
			UIFocusInfo.SetFocusInfo(component2, UIFocusKind.NPC_INTERACTION_BUTTON, j + 1, false);
		}
		// Indicators are indexed in step with InteractionButtons, so there must be no more
		// indicators than buttons.
		for (int k = 0; k < InteractionButtonsIndicator.Length; k++)
		{
			InteractionButtonsIndicator[k].UpdateIndicatorPos(InteractionButtons[k].transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		}
	}

	private void OnDisable()
	{
		// Stopping every coroutine also cancels cooldown timers, which is why both cooldown
		// buttons are re-enabled directly here.
		StopAllCoroutines();
		InitTween();
		mTarget = null;
		Fx.StopImmediately(ref mTargetFx);
		GUIHelper.UpdateButtonEnable(EmotionButton, true, true);
		GUIHelper.UpdateButtonEnable(TeamRadioButton, true, true);
	}

	private void OnEnable()
	{
		// Zeroes every alpha and hides both roots, so the next open tween always fades in from
		// invisible and no stale playing flag blocks it.
		ResetFucntion();
		ResetInteraction();
	}

	private void Update()
	{
		// Skips the frame when no player exists.
		if (WorldMgr.Instance.PlayerInstance == null)
		{
			return;
		}
		// Moving the player collapses an open slide menu.
		if (WorldMgr.Instance.PlayerInstance.MoveSystem.State == MoveState.Move && mGetPageTown != null && !mGetPageTown.SlideMenu.CheckSlideCloseState())
		{
			mGetPageTown.SlideMenu.ResetSlide();
		}
		// The order matters: the target and its buttons are settled before pending closes run, and
		// an interaction close only proceeds once no target remains.
		AutoFuctionRootShow();
		SetTargetNpc();
		SetNavigationArrowPos();
		if (mCloseFunction)
		{
			FunctionTween(false);
		}
		if (mCloseInteraction && mTarget == null)
		{
			InteractionTween(false);
		}
	}

	public void DisablePlayerInteraction()
	{
		if (mTarget != null && mTarget.Type == M2ObjectType.OutpostPlayer)
		{
			InteractionTween(false);
		}
	}

	public void DisableFunctionRoot()
	{
		// Clears the navigation list before fading the function panel out.
		if (FunctionRoot.activeInHierarchy)
		{
			ResetNavigationButton();
			FunctionTween(false);
		}
	}

	public void FunctionRootShow(GameObject obj)
	{
		// Acts as a toggle in outposts only; opening closes the interaction panel and clears the
		// active navigation function.
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			if (FunctionRoot.activeInHierarchy)
			{
				DisableFunctionRoot();
				return;
			}
			InteractionTween(false);
			FunctionTween(true);
			StopNavigation();
		}
	}

	private void AutoFuctionRootShow()
	{
		// Any of these conditions (panel already shown, navigation running, slide menu open,
		// player not in the default move state, chat on top) restarts the idle timer.
		if (WorldMgr.Instance.CurrentTownType != TownType.Outpost || InteractionRoot.activeInHierarchy || FunctionRoot.activeInHierarchy || InteractionSystem.Instance.NowNavigationFunction != NpcFunction_Type.None || !mGetPageTown.SlideMenu.CheckSlideCloseState() || WorldMgr.Instance.PlayerInstance.MoveSystem.State != default(MoveState) || M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_NewChatting)
		{
			mTime = 0f;
			return;
		}
		mTime += Time.deltaTime;
		// For example, with a configured show time of 3, the function panel fades in on the first
		// frame after 3 idle seconds; once open, its active root resets the timer.
		if ((float)M2SharedConfig.Instance.OUTPOST_NAVI_BUTTON_SHOW_TIME < mTime)
		{
			FunctionTween(true);
		}
	}

	/// <summary>
	/// If the duration has passed since time, enables the button now and restamps time; otherwise
	/// schedules enabling for the remaining seconds and moves time to that future moment. Example:
	/// duration 5 and 2 seconds elapsed gives a 3-second timer and time set to now plus 3.
	/// </summary>
	private void UpdateFunctionButtonEnable(UIEventListener eventListener, float duration, ref DateTime time)
	{
		TimeSpan currentDateTime = TimeUtil.GetCurrentDateTime() - time;
		if (currentDateTime.TotalSeconds > (double)duration)
		{
			GUIHelper.UpdateButtonEnable(eventListener, true, true);
			time = TimeUtil.GetCurrentDateTime();
			return;
		}
		float timeLimit = duration - (float)currentDateTime.TotalSeconds;
		StartCoroutine(Co_StartTimer(eventListener, timeLimit));
		time = TimeUtil.GetCurrentDateTime().AddSeconds(timeLimit);
	}

	/// <summary>
	/// Waits the given seconds, then enables the button again; StopAllCoroutines in OnDisable
	/// cancels it.
	/// </summary>
	private IEnumerator Co_StartTimer(UIEventListener eventListener, float duration)
	{
		yield return new WaitForSeconds(duration);
		GUIHelper.UpdateButtonEnable(eventListener, true, true);
	}

	private void SetTargetNpc()
	{
		if (TownController.Instance.GetTownAreaType() == TownAreaType.God_Speed_Lobby)
		{
			return;
		}
		if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_NewChatting)
		{
			return;
		}
		// Outside outposts GetTarget yields null, which drops an NPC target through the final
		// branch.
		M2CharacterBase target = GetTarget(WorldMgr.Instance.PlayerInstance.Tm);
		if (target != null && !FunctionRoot.activeInHierarchy && M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			// A new or changed target is only taken when no interaction tween is running;
			// otherwise the switch is retried on a later frame.
			if (mTarget == null)
			{
				if (!playingInteractionTween)
				{
					mTarget = target;
					if (mTargetFx == null)
					{
						mTargetFx = Fx.CreateAndPlay("ETC_FX@NPC_Targeting01", mTarget.Tm, FxUsage.Indicator);
					}
					else
					{
						mTargetFx.TargetTm = mTarget.Tm;
						mTargetFx.UpdateTransform();
						mTargetFx.Play();
					}
					mInteractionBtnIndex = 0;
					CheckNavigationNpc();
					CreateButton();
				}
			}
			else if (mTarget.ObjectKey != target.ObjectKey)
			{
				if (!playingInteractionTween)
				{
					mTarget = target;
					if (mTargetFx == null)
					{
						mTargetFx = Fx.CreateAndPlay("ETC_FX@NPC_Targeting01", mTarget.Tm, FxUsage.Indicator);
					}
					else
					{
						mTargetFx.TargetTm = mTarget.Tm;
						mTargetFx.UpdateTransform();
						mTargetFx.Play();
					}
					mInteractionBtnIndex = 0;
					CheckNavigationNpc();
					CreateButton();
				}
			}
			else if (mTarget != null && !FunctionRoot.activeInHierarchy)
			{
				mInteractionBtnIndex = 0;
				CheckNavigationNpc();
				CreateButton();
			}
		}
		else if (mTarget != null && mTarget.Type != M2ObjectType.OutpostPlayer)
		{
			ResetButton();
			mTarget = null;
			Fx.StopImmediately(ref mTargetFx);
		}
	}

	/// <summary>
	/// Ignored while navigation is running; otherwise it fills two buttons, closes the function
	/// panel and opens the interaction panel.
	/// </summary>
	public void OutpostPlayerClick(M2CharacterBase target)
	{
		if (InteractionSystem.Instance.NowNavigationFunction != NpcFunction_Type.None)
		{
			return;
		}
		mTarget = target;
		mInteractionBtnIndex = 0;
		InteractionLabel.text = mTarget.ObjectName;
		SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_FRIEND_INFO, StringType.UI, true), OnClickUserInfo);
		SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_WISHPER_MESSAGE, StringType.UI, true), OnClickWisperMessage);
		FunctionTween(false);
		InteractionTween(true);
	}

	private void CreateButton()
	{
		// While navigating, buttons are only built for an NPC whose function matches the
		// navigation target.
		if (InteractionSystem.Instance.NowNavigationFunction != NpcFunction_Type.None && InteractionSystem.Instance.NowNavigationFunction != mTargetFuntionData)
		{
			return;
		}
		NPC_Spawn_Data data = null;
		switch (mTarget.Type)
		{
		case M2ObjectType.TownBuildingNpc:
		case M2ObjectType.TownFactionNpc:
		case M2ObjectType.OutpostNpc:
			data = M2TableDB.NPC_Spawn.GetDataByID(mTarget.ObjectKey.TableId);
			break;
		// Only the three NPC types get buttons; any other target type leaves the panel as it is.
		default:
			return;
		}
		// Callers set the index to 0 beforehand, so this hides the first slot's indicator; only
		// the quest branch can show one again.
		UIIndicatorHelper.SafeSetVisible(InteractionButtonsIndicator[mInteractionBtnIndex], false);
		openOutpostPlayerInteraction = false;
		InteractionLabel.text = M2Util.OutputString(data.STRING_NAME, StringType.NPC_NAME, true);
		if (!StringExt.IsNullOrEmtpyOrZero(data.DIALOG))
		{
			SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_DIALOG_BUTTON, StringType.UI, true), OnClickDialog);
		}
		// At most one function button follows the optional dialog button; the Building and
		// reward-box buttons get no click handler.
		switch (M2EnumHelper.ToEnumFast(data.FUNCTION_TYPE, NpcFunction_Type.None))
		{
		case NpcFunction_Type.Building:
			SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_BUILDING_BUTTON, StringType.UI, true), null);
			break;
		case NpcFunction_Type.Outpost_Reward_Box:
			SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_OUTPOST_REWARD_BOX_BUTTON, StringType.UI, true), null);
			break;
		case NpcFunction_Type.Quest_Outpost:
			UIIndicatorHelper.SafeSetVisible(InteractionButtonsIndicator[mInteractionBtnIndex], IndicatorMgr.Instance.IsQuestOutPostEnable() || IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());
			SetInteractionButton(M2Util.OutputString(M2StrID.INTERACTION_QUEST_OUTPOST_BUTTON, StringType.UI, true), OnClickOutpostQuest);
			break;
		case NpcFunction_Type.Outpost_Storage:
			SetInteractionButton(M2Util.OutputString(M2StrID.TOWN_STORAGE, StringType.UI, true), OnClickStorage);
			break;
		}
		UIBalloonDialog.ShowBalloonDialog(mTarget.BalloonDialog, UIBalloonDialog.EventType.Interaction);
		// The panel opens only if at least one button was filled.
		if (mInteractionBtnIndex != 0)
		{
			InteractionTween(true);
		}
	}

	private void ResetButton()
	{
		if (InteractionRoot.activeInHierarchy)
		{
			InteractionTween(false);
		}
	}

	/// <summary>
	/// Fills the next slot and sizes the background from the slot index before incrementing: slot 0
	/// gives 56, slot 1 gives 56 + 124 = 180.
	/// </summary>
	private void SetInteractionButton(string buttonName, UIEventListener.VoidDelegate clickDelegate)
	{
		int index = mInteractionBtnIndex;
		InteractionButtons[index].SetActive(true);
		InteractionButtons[index].GetComponent<UIEventListener>().onClick = clickDelegate;
		InteractionButtons[index].GetComponentInChildren<UILabel>().text = buttonName;
		TweenInteractionBG.GetComponent<UIWidget>().height = 56 + 124 * mInteractionBtnIndex;
		mInteractionBtnIndex++;
	}

	private M2CharacterBase GetTarget(Transform pcTrans)
	{
		M2CharacterBase result = null;
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			OutpostController outpostController = WorldMgr.Instance.GetOutpostController();
			result = outpostController.GetTarget(pcTrans);
		}
		return result;
	}

	private void OnClickDialog(GameObject obj)
	{
		// Turns NPC and player to face each other, opens the NPC's dialog with EndDialog as the
		// callback, and sets both close flags via InitTween.
		if (!(mTarget == null))
		{
			mTarget.LookAt(WorldMgr.Instance.PlayerInstance.Tm);
			WorldMgr.Instance.PlayerInstance.LookAt(mTarget.Tm);
			NPC_Spawn_Data dataByID = M2TableDB.NPC_Spawn.GetDataByID(mTarget.ObjectKey.TableId);
			PageStoryDialog.PageData data = new PageStoryDialog.PageData(null, dataByID.DIALOG, EndDialog, null, true);
			M2.UI.PushAdditivePage(UIPageKind.Page_StoryDialog, data);
			InitTween();
		}
	}

	private void OnClickOutpostQuest(GameObject obj)
	{
		if (mTarget == null)
		{
			return;
		}
		OutpostController outpostController = WorldMgr.Instance.GetOutpostController();
		List<SpawnPointData> functionHaveNpc = outpostController.GetFunctionHaveNpc();
		NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByID(mTarget.ObjectKey.TableId);
		SpawnPointData spawnPointData = null;
		for (int i = 0; i < functionHaveNpc.Count; i++)
		{
			// The spawn point is matched by the NPC's NAME; with no match the click does nothing.
			if (npcSpawnData.NAME == functionHaveNpc[i].NpcName)
			{
				spawnPointData = functionHaveNpc[i];
				break;
			}
		}
		if (spawnPointData == null)
		{
			return;
		}
		mTarget.Tm.rotation = SpawnDataUtil.GetDirection(spawnPointData);
		OrbitGameObject instance = OrbitGameObject.Instance;
		if (mTarget.Gender == Gender.MALE)
		{
			instance.SetCamData(OrbitGameObject.CameraType.OUTPOST_NPC_MALE, mTarget.Tm);
		}
		else
		{
			instance.SetCamData(OrbitGameObject.CameraType.OUTPOST_NPC_FEMALE, mTarget.Tm);
		}
		// Writing elements [0,2] and [1,2] shifts the projection sideways and upward without
		// rotating the camera, giving an off-center view of the NPC.
		Matrix4x4 projectionMatrix = instance.Cam.projectionMatrix;
		projectionMatrix[0, 2] = 0.45f;
		projectionMatrix[1, 2] = 0.1f;
		instance.Cam.projectionMatrix = projectionMatrix;
		string npcName = M2Util.OutputString(npcSpawnData.STRING_NAME, StringType.NPC_NAME, true);
		PageOutpostReward.PageData data = new PageOutpostReward.PageData(npcName);
		M2.UI.PushPage(UIPageKind.Page_Outpost_Quest, data);
	}

	private void OnClickStorage(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Storage, null);
	}

	private void EndDialog()
	{
		// Reopens the interaction panel when the dialog ends; it stays closed if the target was
		// cleared meanwhile.
		InteractionTween(true);
	}

	private void OnClickUserInfo(GameObject obj)
	{
		if (!(mTarget == null))
		{
			OutpostController.Instance.TryShowDetailInfo(mTarget.ObjectKey.Id);
		}
	}

	private void OnClickWisperMessage(GameObject obj)
	{
		if (mTarget != null)
		{
			// The reply comes back as a batch answer that HandlePacket searches.
			CGSearchWhisperUserReqPacket request = new CGSearchWhisperUserReqPacket();
			request.Name = mTarget.ObjectName;
			GGameServer.Instance.Send(request, HandlePacket, null, null, -1, true);
		}
	}

	/// <summary>
	/// Has no effect when the current target already provides the requested function. Otherwise it
	/// stores the function, requests an interaction close, and either toggles the function panel
	/// through FunctionRootShow or hides it.
	/// </summary>
	public void SetNavigationFunction(NpcFunction_Type function, bool useFunctionRootShow = true)
	{
		if (mTargetFuntionData != function)
		{
			InteractionSystem.Instance.NowNavigationFunction = function;
			mCloseInteraction = true;
			if (useFunctionRootShow)
			{
				FunctionRootShow(null);
			}
			else if (FunctionRoot.activeInHierarchy)
			{
				DisableFunctionRoot();
			}
		}
	}

	private void SetNavigationArrowPos()
	{
		if (InteractionSystem.Instance.NowNavigationFunction != NpcFunction_Type.None)
		{
			OrbitGameObject instance = OrbitGameObject.Instance;
			if (instance != null)
			{
				// The arrow shrinks with the camera's horizontal axis angle: scale is 0.4 + angle
				// / max × 0.6, so an angle of 30 with a max of 60 gives 0.7. Negative angles count
				// as 0, so the floor is 0.4.
				float scale = 1f;
				float maxHorizontalAxisAngle = instance.Data.MaxHorizontalAxisAngle;
				if (maxHorizontalAxisAngle > 0f)
				{
					float horizontalAxisAngle = Mathf.Max(0f, instance.Data.HorizontalAxisAngle);
					scale = 0.4f + horizontalAxisAngle / maxHorizontalAxisAngle * 0.6f;
				}
				NavigationArrow.transform.localScale = new Vector3(1f, scale, 1f);
				// The direction from player to target is made camera-relative and flattened, and
				// the arrow is placed 1.5 widget widths out along it.
				Vector3 vector = NavigationEndTarget - M2.Player.Instance.Tm.position;
				vector = VectorUtil.ToXZ(instance.GetRelativeDirection(vector));
				Vector3 normalized = vector.normalized;
				NavigationArrow.transform.localPosition = (float)mWidget.width * normalized * 1.5f;
				// Vector2.Angle is unsigned (0 to 180), so the sign is taken from the y component:
				// a direction of (0, -1) gives 90, which flips to -90.
				float arrowAngle = Vector2.Angle(Vector3.right, vector);
				if (vector.y < 0f)
				{
					arrowAngle *= -1f;
				}
				NavigationArrow.transform.localRotation = Quaternion.Euler(0f, 0f, arrowAngle);
				NavigationArrow.SetActive(true);
			}
		}
		else
		{
			NavigationArrow.SetActive(false);
		}
	}

	private void OnClickNavigation(GameObject obj)
	{
		if (NavagationRoot.activeInHierarchy)
		{
			NavagationRoot.SetActive(false);
			ResetNavigationButton();
		}
		else if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			OutpostController outpostController = WorldMgr.Instance.GetOutpostController();
			List<SpawnPointData> functionHaveNpc = outpostController.GetFunctionHaveNpc();
			// Builds one button per function NPC and grows the background by 60 for every button
			// after the first; three NPCs take it from 70 to 190. NavigationButtons must have at
			// least that many entries.
			for (int i = 0; i < functionHaveNpc.Count; i++)
			{
				if (i != 0)
				{
					NavigationBG.height += 60;
				}
				NPC_Spawn_Data dataByNAME = M2TableDB.NPC_Spawn.GetDataByNAME(functionHaveNpc[i].NpcName);
				NavigationButtonResourceLoad((int)dataByNAME.ID, SpawnDataUtil.GetPosition(functionHaveNpc[i], 0.01f));
			}
			NavagationRoot.SetActive(true);
		}
	}

	private void ResetNavigationButton()
	{
		// Skips the work when no navigation buttons were filled, which leaves the background
		// height untouched.
		if (mNavigationBtnIndex != 0)
		{
			for (int i = 0; i < NavigationButtons.Length; i++)
			{
				GameObjectExt.SafeSetActive(NavigationButtons[i], false);
			}
			mNavigationBtnIndex = 0;
			NavigationBG.height = 70;
			if (NavagationRoot.activeInHierarchy)
			{
				NavagationRoot.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills the next navigation slot with the NPC's spawn ID and world position, then advances the
	/// slot index.
	/// </summary>
	private void NavigationButtonResourceLoad(int npcSpawnID, Vector3 targetPosition)
	{
		int index = mNavigationBtnIndex;
		GameObjectExt.SafeSetActive(NavigationButtons[index], true);
		NavigationButtons[index].SetNavigationInfo(npcSpawnID, targetPosition);
		mNavigationBtnIndex++;
	}

	public void StopNavigation()
	{
		InteractionSystem.Instance.NowNavigationFunction = NpcFunction_Type.None;
	}

	private void CheckNavigationNpc()
	{
		// Reaching an NPC that offers the function being navigated to ends navigation and hides
		// the arrow.
		if (InteractionSystem.Instance.NowNavigationFunction == mTargetFuntionData)
		{
			StopNavigation();
			NavigationArrow.SetActive(false);
		}
	}

	public void OnClickEmoticon(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Emoticon, null);
	}

	/// <summary>
	/// Disables the button at once and re-enables it after the configured cool time; the team radio
	/// timer below works the same way.
	/// </summary>
	public void SetEmoticonTimer()
	{
		GUIHelper.UpdateButtonEnable(EmotionButton, false, true);
		StartCoroutine(Co_StartTimer(EmotionButton, M2SharedConfig.Instance.EMOTICON_COOL_TIME));
	}

	public void OnClickRadio(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_TeamRadio, null);
	}

	public void SetTeamRadioTimer()
	{
		GUIHelper.UpdateButtonEnable(TeamRadioButton, false, true);
		StartCoroutine(Co_StartTimer(TeamRadioButton, M2SharedConfig.Instance.TEAM_RADIO_COOL_TIME));
	}

	/// <summary>
	/// Only sets the close flags; the actual tweens start from Update on the next frame.
	/// </summary>
	public void InitTween()
	{
		mCloseFunction = true;
		mCloseInteraction = true;
	}

	public void InteractionTween(bool open)
	{
		// Clears a playing flag left set while the root is inactive, so an interrupted tween
		// cannot block every later call.
		if (playingInteractionTween && !InteractionRoot.activeInHierarchy)
		{
			playingInteractionTween = false;
		}
		// Nothing happens while a tween runs, when the root is already in the requested state, or
		// when opening with no target.
		if (playingInteractionTween || InteractionRoot.activeInHierarchy == open || (mTarget == null && open))
		{
			return;
		}
		// For an outpost player, the flag mirrors the panel state, and closing drops the target.
		if (mTarget != null && mTarget.Type == M2ObjectType.OutpostPlayer)
		{
			openOutpostPlayerInteraction = open;
			if (!open)
			{
				mTarget = null;
			}
		}
		playingInteractionTween = true;
		if (open)
		{
			StartCoroutine(InteractionOpen());
		}
		else
		{
			StartCoroutine(InteractionClose());
		}
		mCloseInteraction = false;
	}

	/// <summary>
	/// Staggers the fades: the background starts at 0.05, the label at 0.10, and each filled button
	/// 0.05 later. With two buttons the coroutine waits 0.2 before clearing the playing flag. The
	/// root is activated right after the tweens are set up.
	/// </summary>
	private IEnumerator InteractionOpen()
	{
		float openTime = 0f;
		TweenAlpha tweenAlpha = TweenAlpha.Begin(TweenInteractionBG, 0.05f, 1f);
		openTime += 0.05f;
		tweenAlpha.from = 0f;
		tweenAlpha.delay = openTime;
		TweenAlpha tweenAlpha2 = TweenAlpha.Begin(InteractionLabel.gameObject, 0.05f, 1f);
		openTime += 0.05f;
		tweenAlpha2.from = 0f;
		tweenAlpha2.delay = openTime;
		for (int i = 0; i < InteractionButtons.Length; i++)
		{
			if (mInteractionBtnIndex <= i)
			{
				break;
			}
			TweenAlpha tweenAlpha3 = TweenAlpha.Begin(InteractionButtons[i], 0.05f, 1f);
			openTime += 0.05f;
			tweenAlpha3.from = 0f;
			tweenAlpha3.delay = openTime;
		}
		InteractionRoot.SetActive(true);
		yield return new WaitForSeconds(openTime);
		playingInteractionTween = false;
	}

	/// <summary>
	/// Fades in reverse order, buttons from last to first, then label and background. Slots beyond
	/// the filled count are hidden at once. After the wait it hides the root and resets the slot
	/// index.
	/// </summary>
	private IEnumerator InteractionClose()
	{
		float closeTime = 0f;
		for (int i = InteractionButtons.Length - 1; i >= 0; i--)
		{
			TweenAlpha tweenAlpha = TweenAlpha.Begin(InteractionButtons[i], 0.05f, 0f);
			closeTime += 0.05f;
			tweenAlpha.from = 1f;
			tweenAlpha.delay = closeTime;
			if (mInteractionBtnIndex <= i)
			{
				InteractionButtons[i].SetActive(false);
			}
		}
		TweenAlpha tweenAlpha2 = TweenAlpha.Begin(InteractionLabel.gameObject, 0.05f, 0f);
		closeTime += 0.05f;
		tweenAlpha2.from = 1f;
		tweenAlpha2.delay = closeTime;
		TweenAlpha tweenAlpha3 = TweenAlpha.Begin(TweenInteractionBG, 0.05f, 0f);
		closeTime += 0.05f;
		tweenAlpha3.from = 1f;
		tweenAlpha3.delay = closeTime;
		yield return new WaitForSeconds(closeTime);
		InteractionRoot.SetActive(false);
		playingInteractionTween = false;
		mInteractionBtnIndex = 0;
	}

	private void ResetInteraction()
	{
		// Resets every alpha to zero without tweens, as OnEnable needs.
		InteractionLabel.GetComponent<UIRect>().alpha = 0f;
		TweenInteractionBG.GetComponent<UIRect>().alpha = 0f;
		for (int i = InteractionButtons.Length - 1; i >= 0; i--)
		{
			InteractionButtons[i].GetComponent<UIRect>().alpha = 0f;
		}
		InteractionRoot.SetActive(false);
		playingInteractionTween = false;
		openOutpostPlayerInteraction = false;
	}

	public void FunctionTween(bool open)
	{
		if (playingFunctionTween && !FunctionRoot.activeInHierarchy)
		{
			playingFunctionTween = false;
		}
		// Same guard as InteractionTween but with no target requirement; mCloseFunction stays set
		// until a tween actually starts.
		if (!playingFunctionTween && FunctionRoot.activeInHierarchy != open)
		{
			playingFunctionTween = true;
			if (open)
			{
				StartCoroutine(FunctionOpen());
			}
			else
			{
				StartCoroutine(FunctionClose());
			}
			mCloseFunction = false;
		}
	}

	/// <summary>
	/// The background fades at 0.05 and each function element 0.05 after the previous one; three
	/// elements make the coroutine wait 0.2.
	/// </summary>
	private IEnumerator FunctionOpen()
	{
		float openTime = 0f;
		TweenAlpha tweenAlpha = TweenAlpha.Begin(TweenFunctionBG, 0.05f, 1f);
		openTime += 0.05f;
		tweenAlpha.from = 0f;
		tweenAlpha.delay = openTime;
		for (int i = 0; i < TweenFunctions.Length; i++)
		{
			TweenAlpha tweenAlpha2 = TweenAlpha.Begin(TweenFunctions[i], 0.05f, 1f);
			openTime += 0.05f;
			tweenAlpha2.from = 0f;
			tweenAlpha2.delay = openTime;
		}
		FunctionRoot.SetActive(true);
		yield return new WaitForSeconds(openTime);
		playingFunctionTween = false;
	}

	private IEnumerator FunctionClose()
	{
		float closeTime = 0f;
		for (int i = TweenFunctions.Length - 1; i >= 0; i--)
		{
			TweenAlpha tweenAlpha = TweenAlpha.Begin(TweenFunctions[i], 0.05f, 0f);
			closeTime += 0.05f;
			tweenAlpha.from = 1f;
			tweenAlpha.delay = closeTime;
		}
		TweenAlpha tweenAlpha2 = TweenAlpha.Begin(TweenFunctionBG, 0.05f, 0f);
		closeTime += 0.05f;
		tweenAlpha2.from = 1f;
		tweenAlpha2.delay = closeTime;
		yield return new WaitForSeconds(closeTime);
		FunctionRoot.SetActive(false);
		playingFunctionTween = false;
	}

	private void ResetFucntion()
	{
		TweenFunctionBG.GetComponent<UIRect>().alpha = 0f;
		for (int i = 0; i < TweenFunctions.Length; i++)
		{
			TweenFunctions[i].GetComponent<UIRect>().alpha = 0f;
		}
		FunctionRoot.SetActive(false);
		playingFunctionTween = false;
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket answer = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		// Each result whose packet id is 784 is passed to SearchWhisperUserAnsPacketHandler; any
		// other result is ignored.
		for (int i = 0; i < answer.ResultList.Count; i++)
		{
			PacketBase packetBase = answer.ResultList[i];
			if (packetBase.PacketId == 784)
			{
				SearchWhisperUserAnsPacketHandler(packetBase);
			}
		}
	}

	public void SearchWhisperUserAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket answer = recvedPacket as M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket;
		// The whisper tab opens only on success and when the found user has no admin level above
		// NONE; any other answer does nothing.
		if (answer.ErrorCode == ContentsErrorCode.SUCCESS && answer.WhisperChatUserInfo.AdminInfo <= AdminLevel.NONE)
		{
			M2Int64 senderPcId = (M2Int64)answer.WhisperChatUserInfo.SenderPcId;
			string sender = answer.WhisperChatUserInfo.Sender;
			PageNewChatting.PageData data = new PageNewChatting.PageData(UIChattingTabType.WHISPER_TAB, UIChatInfoType.NORMAL, sender, senderPcId);
			M2.UI.PushAdditivePage(UIPageKind.Page_NewChatting, data);
		}
	}
}
