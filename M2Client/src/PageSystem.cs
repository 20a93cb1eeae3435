/*
 * Hosts the shared system-level UI as one instance under the main UI panel: dialogs, messages,
 * connecting indicators, skip buttons, a full-screen fade and dedicated lights for 3D UI scenes.
 * CreateInstance builds it from a prefab, wires listeners and blocks input for one frame.
 * DestroyInstance tears it down, and Reset returns the overlays to a hidden state. The fade and
 * the cutscene skip button each run on one tracked coroutine that is stopped before a new one
 * starts, so only the latest request takes effect. EnableUILight and DisableUILight share a backup
 * list of scene lights that stay off while a UI light is on.
 */
using M2Client;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PageSystem : MonoBehaviour
{
	/// <summary>
	/// Stays null until CreateInstance succeeds and returns to null after DestroyInstance.
	/// </summary>
	public static PageSystem Instance { get; private set; }

	public UICommandInput CommandInput;
	public UISystemMessage SystemMessage;

	public UIEventInviteMessageSlot EventInviteMessage;
	public GameObject Connecting;
	public UIWidget ConnectingIcon;

	[SerializeField]
	private GameObject Fade;
	[SerializeField]
	private UITexture FadeTexture;

	public UIPanel DisableArea;
	public UIEventListener DisableAreaListener;

	public GameObject RestrictInput;
	public UIFocusDimmed FocusDimmed;
	public UIChatMini MiniChat;
	public UIQuickPVP QuickPVP;	
	
	public GameObject JoystickRoot;
	public M2UIJoystick Joystick;

	public UISwipeArea SwipeArea;
	public UISystemDialog SystemDialog;

	public M2ToolTip ToolTip;
	public UITopBar TopBar;

	public GameObject TutorialSkipObj;
	public UIEventListener TutorialSkipListener;
	public UIPanel TutorialFocus;
	public UITutorialToolTip TutorialToolTip;

	public GameObject CutsceneSkipRoot;
	public UIEventListener CutsceneSkipListener;

	public GameObject SDKPaymentConnecting;

	public UICombatPowerMessage CombatPowerMessage;

	public GameObject StopContinuousBattleRoot;
	public UIEventListener StopContinuousBattleListener;

	public UICharacterModel CharacterModel;
	public UIAutoPowerSave AutoPowerSave;
	public M2Console Console;

	public ScreenShotMaker ScreenShotMaker;
	public M2Touch Touch;

	public enum UILightType
	{
		Characater,
		CreatePc,
		Gacha,

		Max
	}

	/// <summary>
	/// Scene lights that were active when a UI light was last switched on; DisableUILight
	/// re-enables exactly these.
	/// </summary>
	private Light[] mBackupLights;
	/// <summary>
	/// One lazily created light object per UILightType, indexed by the enum value; Max sizes the
	/// array so each of the three types has a slot.
	/// </summary>
	private GameObject[] mUILights = new GameObject[(int)UILightType.Max];
	/// <summary>
	/// World positions in the same order as UILightType; the entry at a type's index is applied
	/// when that type's light is first created.
	/// </summary>
	private Vector3[] mUILightPos =
	{
		new Vector3(-999.25f, -1000.25f, -2.5f),
		new Vector3(-1000f, -1000f, 0),
		new Vector3(-1000f, -1000f, 0),
	};

	/// <summary>
	/// Handle of the running fade, so a new StartFade or StopFade can cancel it instead of letting
	/// two fades write the texture alpha at once.
	/// </summary>
	private Coroutine mFadeCoroutine;
	/// <summary>
	/// Handle of the pending skip-button change; a newer call cancels an older one that is still
	/// waiting for the loading page to close.
	/// </summary>
	private Coroutine mSkipCoroutine;

	/// <summary>
	/// Registers the stop-continuous-battle click handler and tags the cutscene skip and stop
	/// buttons for automated tests and focus lookup; this runs when the prefab is instantiated,
	/// before CreateInstance sets Instance.
	/// </summary>
	private void Awake()
	{
		StopContinuousBattleListener.onClick = OnClickStopContinuousBattle;

		UIAutoTestButton.SetAutoTestButton(CutsceneSkipListener, AutoTestSystem.ButtonKind.SYSTEM_CUTSCENE_SKIP);
		UIFocusInfo.SetFocusInfo(StopContinuousBattleListener, UIFocusKind.STOP_AUTO_BATTLE_BUTTON);
	}

	/// <summary>
	/// Does nothing when an instance already exists or there is no UI root. After parenting under
	/// the main panel, the local transform is reset so the prefab sits at the panel origin whatever
	/// its saved values. Then the top bar and tutorial tooltip are reset, listeners are attached
	/// and input is briefly blocked.
	/// </summary>
	public static void CreateInstance()
	{
		if (Instance == null && M2UIRoot.Instance != null)
		{
			GameObject loadObj = ResourceMgr.LoadUIPrefab2D("PAGE_SYSTEM");

			GameObject instantiate = GameObject.Instantiate(loadObj) as GameObject;
			instantiate.name = "PAGE_SYSTEM";

			// Without a UI root the prefab is not instantiated and Instance stays null.
			if (M2UIRoot.Instance != null)
			{
				instantiate.transform.parent = M2UIRoot.Instance.MainPanel;
				instantiate.transform.localPosition = Vector3.zero;
				instantiate.transform.localRotation = Quaternion.identity;
				instantiate.transform.localScale = Vector3.one;

				Instance = instantiate.GetComponent<PageSystem>();
				Instance.TopBar.ResetUI();
				Instance.TutorialToolTip.DisableToolTip();

				Instance.InitListener();

				Instance.SafeCoroutine(Instance.Co_InitInput());
			}
		}
	}

	/// <summary>
	/// Destroys the whole system UI object and clears Instance, so a later CreateInstance builds a
	/// fresh one.
	/// </summary>
	public static void DestroyInstance()
	{
		if (Instance != null)
		{
			GameObject.Destroy(Instance.gameObject);
			Instance = null;
		}
	}

	/// <summary>
	/// Returns the system UI to idle. It stops every coroutine on this component, including a
	/// running fade or skip-button change, and closes dialogs and invites. It also hides the
	/// overlays, turns continuous battle off, forces the stop button hidden, and clears screenshot
	/// and touch effects.
	/// </summary>
	public void Reset()
	{
		StopAllCoroutines();
		HideSystemDialog();
		HideEventInviteMessage();

		CombatPowerMessage.gameObject.SetActive(false);
		CutsceneSkipRoot.SetActive(false);
		Fade.gameObject.SetActive(false);

		GBattleZoneHelper.SetContinuousBattle(false, false);
		UpdateStopContinuousBattle(true);
		QuickPVP.UpdateIcon(false);
		CharacterModel.gameObject.SetActive(false);
		SetScreenShotMakerVisible(false);
		SetScreenShotMakerForceInvisible(false);
		Touch.StopTouchFx();
	}

	private void InitListener()
	{
		TutorialSkipListener.onClick = OnClickTutorialSkip;
		CutsceneSkipListener.onClick = OnClickCutsceneSkip;

		UIAutoTestButton.SetAutoTestButton(DisableAreaListener, AutoTestSystem.ButtonKind.SYSTEM_DISABLE_AREA);
		UIAutoTestButton.SetAutoTestButton(SystemDialog.PositiveListener, AutoTestSystem.ButtonKind.SYSTEM_DIALOG_BUTTON_01);
		UIAutoTestButton.SetAutoTestButton(SystemDialog.NegativeListener, AutoTestSystem.ButtonKind.SYSTEM_DIALOG_BUTTON_02);
	}

	/// <summary>
	/// Turns the input blockers on for one frame and then off again, so taps that land in the frame
	/// the page is created are swallowed.
	/// </summary>
	private IEnumerator Co_InitInput()
	{
		Instance.RestrictInput.SetActive(true);
		Instance.DisableArea.gameObject.SetActive(true);

		yield return null;

		RestrictInput.SetActive(false);
		DisableArea.gameObject.SetActive(false);
	}

	private void OnClickTutorialSkip(GameObject obj)
	{
		GameManager.Instance.TutorialSystem.OnClickTutorialSkip();
	}

	private void OnClickCutsceneSkip(GameObject obj)
    {
        CutSceneMgr.Instance.Skip();

        SetVisibleCutsceneSkipButton(false);
    }

	public void SetConnectingUI()
	{
		if (Connecting.activeSelf == false)
		{
			Connecting.SetActive(true);
		}
	}

	/// <summary>
	/// With clickToPop true, a click on the disable area closes the top additive page and onClick
	/// is ignored. With false, the given delegate replaces the handler, and passing null leaves no
	/// click handler.
	/// </summary>
	public void SetDisableAreaClickToPop(bool clickToPop, UIEventListener.VoidDelegate onClick)
	{
		if (clickToPop)
		{
			DisableAreaListener.onClick = (obj) =>
				{
					M2.UI.PopAdditivePage();
				};
		}
		else
		{
			DisableAreaListener.onClick = onClick;
		}
	}

	public void ClearAllMessage()
	{
		SystemMessage.ClearAllMessages();
		CombatPowerMessage.gameObject.SetActive(false);
	}

	public void SetCombatPowerMessage(CombatSystemMessageData data)
	{
		CombatPowerMessage.UpdateCombatPowerMessage(data);
	}

	public void HideCombatPowerMessage()
	{
		if (CombatPowerMessage.gameObject.activeSelf)
			CombatPowerMessage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Switches the scene from its own lights to the light for the given type. Any active UI light
	/// is turned off first, which restores the scene lights. The requested light is loaded and
	/// placed on first use. Then every scene light active in the hierarchy is recorded and disabled
	/// before the UI light is shown and the world manager is notified.
	/// </summary>
	public void EnableUILight(UILightType type)
	{
		DisableUILight();

		// Created once per type and kept inactive; later calls reuse the same object.
		if (mUILights[(int)type] == null)
		{
			string lightPath = string.Empty;
			switch (type)
			{
				case UILightType.Characater:
					lightPath = "LIGHT@DEFAULT";
					break;

				case UILightType.CreatePc:
					lightPath = "LIGHT@CREATEPC";
					break;

				case UILightType.Gacha:
					lightPath = "LIGHT@GACHA";
					break;
			}

			var lightPrefab = ResourceMgr.Instance.LoadData<GameObject>(lightPath);
			mUILights[(int)type] = GameObject.Instantiate(lightPrefab);
			mUILights[(int)type].transform.position = mUILightPos[(int)type];
			mUILights[(int)type].SetActive(false);
		}

		// DisableUILight above leaves every UI light inactive, so this branch runs on each call
		// and the backup list is rebuilt from the current scene.
		if (!mUILights[(int)type].activeSelf)
		{
			Light[] originLights = WorldMgr.Instance.GetLightsInScene();
			var list = new List<Light>();

			for (int i = 0; i < originLights.Length; ++i)
			{
				var light = originLights[i];
				// Only lights that are currently active are recorded, so lights that were already
				// off stay off when the backup is restored.
				if (light.gameObject.activeInHierarchy)
				{
					list.Add(light);
				}
			}

			mBackupLights = list.ToArray();
			foreach (var backupLight in mBackupLights)
			{
				backupLight.gameObject.SetActive(false);
			}

			mUILights[(int)type].SetActive(true);
			WorldMgr.Instance.NotifyUILight(mUILights[(int)type], true);
		}
	}

	/// <summary>
	/// For each created UI light that is on, re-enables the recorded scene lights, turns the UI
	/// light off and notifies the world manager; with no active UI light nothing changes.
	/// </summary>
	public void DisableUILight()
	{
		for (int i = 0; i < mUILights.Length; ++i)
		{
			if (mUILights[i] == null)
			{
				continue;
			}

			if (mUILights[i].activeSelf)
			{
				foreach (var backupLight in mBackupLights)
				{
					backupLight.gameObject.SetActive(true);
				}
				mUILights[i].SetActive(false);
				WorldMgr.Instance.NotifyUILight(mUILights[i], false);
			}
		}
	}

	/// <summary>
	/// These are marked obsolete as errors, so any call fails to compile; the messages point to
	/// StartFade with the matching FadeType.
	/// </summary>
	[Obsolete("StartFade(FadeType.BLACK_TO_SCREEN)를 사용 해 주세요.", true)]
	public void FadeIn(float duration = 1.0f, float delay = 0.0f, float wait = 0f, bool endToInactive = true) { }

	[Obsolete("StartFade(FadeType.SCREEN_TO_BLACK)를 사용 해 주세요.", true)]
	public void FadeOut(float duration = 1.0f, float delay = 0.0f, float wait = 0f, bool endToInactive = true) { }

	/// <summary>
	/// Cancels any running fade and starts a new one. SCREEN_TO_BLACK_TO_SCREEN is expanded into
	/// two steps that share the duration; any other type runs as a single step.
	/// </summary>
	public void StartFade(FadeType type, bool ignoreTimeScale, float duration = 1.0f, float delay = 0.0f, float wait = 0f, bool endToInactive = true)
	{
		if (mFadeCoroutine != null)
			StopCoroutine(mFadeCoroutine);

		FadeType[] fadeTypes = type switch
		{
			FadeType.SCREEN_TO_BLACK_TO_SCREEN => new FadeType[]
			                                      {
				                                      FadeType.SCREEN_TO_BLACK,
				                                      FadeType.BLACK_TO_SCREEN
			                                      },
			_ =>                                  new[] { type }
		};

		// Color.black has alpha 1, so the texture is opaque black until Co_Fade writes its first
		// alpha value.
		FadeTexture.color = Color.black;
		mFadeCoroutine = StartCoroutine(Co_Fade(ignoreTimeScale, duration, delay, wait, endToInactive, fadeTypes));
	}

	public void StopFade()
	{
		if (mFadeCoroutine != null)
			StopCoroutine(mFadeCoroutine);

		Fade.SetActive(false);
	}

	/// <summary>
	/// Waits for delay, shows the fade object, then animates the texture alpha through each step in
	/// order. Steps split the duration equally: a duration of 1 with two steps gives 0.5 each,
	/// alpha 0 to 1 and then 1 to 0. Each step ends by snapping alpha to its target, so a zero
	/// duration jumps straight there.
	/// </summary>
	private IEnumerator Co_Fade(bool ignoreTimeScale, float duration, float delay, float wait, bool endToInactive,
	                            params FadeType[] type)
	{
		if (type.Length <= 0)
			yield break;

		if (delay > 0f)
		{
			if (ignoreTimeScale)
				yield return new WaitForSecondsRealtime(delay);
			else
				yield return new WaitForSeconds(delay);
		}

		Fade.gameObject.SetActive(true);
		duration /= type.Length;
		for (int i = 0; i < type.Length; ++i)
		{
			float from, to;
			// Only SCREEN_TO_BLACK goes from clear to opaque; every other type, including
			// BLACK_TO_SCREEN, goes from opaque to clear.
			if (type[i] == FadeType.SCREEN_TO_BLACK)
			{
				from = 0f;
				to = 1f;
			}
			else
			{
				from = 1f;
				to = 0f;
			}
			float delta = 0f;
			while (true)
			{
				if (delta >= duration)
				{
					FadeTexture.alpha = to;
					break;
				}

				FadeTexture.alpha = Mathf.Lerp(from, to, delta / duration);
				yield return null;
				// Time is added after the yield, so the first frame of each step shows the start
				// alpha; ignoreTimeScale lets the fade progress while game time is paused or
				// scaled.
				delta += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			}
		}

		// When endToInactive is false, the fade object stays active at its last alpha, for example
		// fully black after SCREEN_TO_BLACK, until StopFade or Reset hides it.
		if (endToInactive)
		{
			if (ignoreTimeScale)
				yield return new WaitForSecondsRealtime(wait);
			else
				yield return new WaitForSeconds(wait);

			Fade.gameObject.SetActive(false);
		}
	}

	public bool IsShowSystemDialog()
	{
		return SystemDialog.IsShowSystemDialog();
	}

	public void CloseSystemDialog()
	{
		// Closes the dialog the same way a tap on its background would.
		SystemDialog.OnClickDisableArea(null);
	}

	public void HideSystemDialog()
	{
		SystemDialog.HideSystemDialog();
	}

	public void HideEventInviteMessage()
	{
		// Refuses the pending invite before hiding it, rather than only hiding the slot.
		EventInviteMessage.InviteRefuse();
		EventInviteMessage.HideEventInviteMessage();
	}

	public void UpdateStopContinuousBattle(bool forceDisable = false)
	{
		// The stop button is shown only while continuous battle is on; forceDisable hides it
		// regardless.
		StopContinuousBattleRoot.SafeSetActive(forceDisable ? false : GBattleZoneHelper.IsContinuousBattle);
	}

	private void OnClickStopContinuousBattle(GameObject obj)
	{
		// Asks for confirmation at realtime priority; only the positive button turns continuous
		// battle off.
		SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_ASK_MESSAGE, DialogButtonType.TWO_BUTTON)
			                   .SetPositiveListener((pos) => GBattleZoneHelper.SetContinuousBattle(false))
			                   .SetPriority(PriorityType.REALTIME_PRIORITY)
			                   .Show();
	}

	/// <summary>
	/// 연출 스킵 버튼 활성화/비활성화
	/// </summary>
	public void SetVisibleCutsceneSkipButton(bool visible)
	{
		// Stops the previous request, so a pending show cannot override a later hide.
		if (mSkipCoroutine != null)
		{
			StopCoroutine(mSkipCoroutine);
		}

		mSkipCoroutine = StartCoroutine(Co_SetVisibleCutsceneButton(visible));
	}

	private IEnumerator Co_SetVisibleCutsceneButton(bool visible)
	{
		// Showing waits until the default loading page is no longer current, so the button does
		// not appear over a loading screen; hiding takes effect at once.
		if (visible)
		{
			while (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
			{
				yield return null;
			}
		}

		CutsceneSkipRoot.SetActive(visible);
	}

	/// <summary>
	/// 스크린샷 화면 정보를 표시할 지 설정
	/// </summary>
	/// <param name="visible"> 스크린샷 화면 정보 표시 유무 (true:사용, false:사용 해제) </param>
	public void SetScreenShotMakerVisible(bool visible)
	{
		ScreenShotMaker.SetVisible(visible);
	}

	/// <summary>
	/// Open된 모든 페이지를 강제로 invisible하게 할 지 설정
	/// </summary>
	/// <param name="invisible"> 페이지 강제 invisible 여부 (true:강제로 비활성화, false:강제 비활성화 해제) </param>
	public void SetScreenShotMakerForceInvisible(bool invisible)
	{
		ScreenShotMaker.SetForceInvisible(invisible);
	}
}
