/*
 * Runs one cutscene at a time on a lazily created, persistent GameObject that is active only while
 * a cutscene is playing. AddCutSceneData stores the data, applies its restriction flags and starts
 * a coroutine that runs the data's own enumerator. When that enumerator ends, or when Skip, a
 * matching tag skip, ESC or a reserved skip fires, FinishCutscene undoes the same flags, stops
 * both coroutines and deactivates the object. The stored data and the object's active state
 * together stand for "a cutscene is playing".
 */
using UnityEngine;
using System.Collections;
using SytaVia;

public class CutSceneMgr : MonoBehaviour {
	private static CutSceneMgr mInstance;
	
	/// <summary>
	/// Lazily creates the singleton object, keeps it across scene loads and leaves it inactive, so
	/// Update does not run until AddCutSceneData activates it.
	/// </summary>
	public static CutSceneMgr Instance {
		get {
			if (mInstance == null) {
				GameObject newSingleton = new GameObject("_CutSceneMgr");
				DontDestroyOnLoad(newSingleton);

				mInstance = newSingleton.AddComponent<CutSceneMgr>();
				mInstance.gameObject.SetActive(false);
			}
			return mInstance;
		}
	}

	private bool mReservedSkip = false;
	private CutSceneBaseData mCutSceneData;

	/// <summary>
	/// Disabling the object drops any pending reserved skip, so a finished cutscene cannot carry a
	/// skip over to the next one.
	/// </summary>
	void OnDisable() {
		mReservedSkip = false;
	}

	/// <summary>
	/// Runs only while the object is active, so a skip reserved while idle is acted on in the first
	/// frame after a cutscene is started.
	/// </summary>
	void Update() {
		// 컷씬 재생 전에 스킵이 예약되었다면 바로 종료.
		if (mReservedSkip == true) {
			Skip();
			mReservedSkip = false;
		}
		
		// 이 CutSceneMgr가 켜진 모습 만으로도 컷씬 엿볼 수 있다. <- 그래서 여기서 방어해줘야 한다.
		if (mCutSceneData == null) {
			base.gameObject.SetActive(false);
		}
	}

	#region public functions
	/// <summary>
	/// Reads activeSelf instead of checking the stored data; Update hides the object on the first
	/// frame it is active without data.
	/// </summary>
	public bool IsShowCutScene {
		get { return this.gameObject.activeSelf; }
	}

	/// <summary>
	/// A skip happens only when the data supplies an ESC callback and that callback returns true;
	/// with no callback, ESC is ignored.
	/// </summary>
	public void OnHandleESC() {
		if (mCutSceneData == null) {
			return;
		}

		if (mCutSceneData.OnHandleESC != null && mCutSceneData.OnHandleESC() == true) {
			Skip();
		}
	}

	public void Skip() {
		FinishCutscene(true);
	}

	/// <summary>
	/// Skips only when the current cutscene carries the given tag, so callers cannot end an
	/// unrelated cutscene by mistake.
	/// </summary>
	public void Skip(CutSceneTag tag) {
		if (mCutSceneData == null) {
			return;
		}

		if (mCutSceneData.CutSceneTag == tag) {
			Skip();
		}
	}

	public bool IsPlayingCutScene(CutSceneTag tag) {
		if (mCutSceneData == null) {
			return false;
		}

		return (mCutSceneData.CutSceneTag == tag);
	}

	public void ReserveSkip() {
		mReservedSkip = true;
	}

	/// <summary>
	/// Only data whose IsValidData is true is played; invalid data is silently dropped and leaves
	/// any running cutscene alone.
	/// </summary>
	public void AddCutSceneData(CutSceneBaseData data) {
		// 이상 상황
		if (data == null) {
			return;
		}

		// 컷씬 중첩 방지
		if (mCutSceneData != null && mCutSceneData == data) {
			Debug.LogErrorFormat("CutSceneData Error - Already ContainsKey");
			return;
		}

		// 컷씬 조작 금지 처리.
		// PreCutScene (CutScene사용, 조작금지 처리 모두)
		if (data.IsValidData() == true) {
			// 이전 컷씬이 재생 중이면 먼저 종료한다.
			if (mCutSceneData != null) {
				// Ends the running cutscene as skipped, which resets its flags and deactivates the
				// object before it is reactivated below.
				FinishCutscene(true);
			}

			// 게임오브젝트가 켜져 있어야 코루틴이 실행된다.
			base.gameObject.SetActive(true);

			mCutSceneData = data;
			data.CutSceneMgrCoroutine = StartCoroutine(Co_PlayCutScene(data));
		}
	}

	/// <summary>
	/// Unlike Skip, this drops the data and stops coroutines without calling ResetCutsceneFlag or
	/// EndCutScene.
	/// </summary>
	public void Clear() {
		mCutSceneData = null;
		base.StopAllCoroutines();
		base.gameObject.SetActive(false);
	}
	#endregion public functions

	/// <summary>
	/// The inner enumerator runs as its own coroutine on this object, so FinishCutscene can stop it
	/// separately from this wrapper.
	/// </summary>
	IEnumerator Co_PlayCutScene(CutSceneBaseData data) {

		SetCutsceneFlag(data);

		if (data.CurrentCutSceneEnumerator != null) {
			data.CutSceneCoroutine = base.StartCoroutine(data.CurrentCutSceneEnumerator);

			yield return data.CutSceneCoroutine;
		}

		// PostCutScene
		FinishCutscene(false);
	}

	/// <summary>
	/// The null guard makes a second call a no-op, because the data is cleared at the end.
	/// </summary>
	void FinishCutscene(bool isSkip) {
		if (mCutSceneData == null) {
			return;
		}

		ResetCutsceneFlag(mCutSceneData);
		mCutSceneData.EndCutScene(isSkip);

		if (mCutSceneData.CutSceneMgrCoroutine != null) {
			base.StopCoroutine(mCutSceneData.CutSceneMgrCoroutine);
		}
		if (mCutSceneData.CutSceneCoroutine != null) {
			base.StopCoroutine(mCutSceneData.CutSceneCoroutine);
		}

		// Read before the data is cleared, because the follow-up notification must run after the
		// object is off.
		bool continuousCutSceneImmedeately = mCutSceneData.ContinuousCutSceneImmedeately;
		
		base.gameObject.SetActive(false);
		mCutSceneData = null;

		if (continuousCutSceneImmedeately) {
			NotifyMgr.Instance.UpdateImmedeately();
		}
	}

	
	/// <summary>
	/// Bit index i is read as the CutSceneBitFlag with value i; only the first nine bits are
	/// checked, and values with no case are logged.
	/// </summary>
	void SetCutsceneFlag(CutSceneBaseData data) {
		var bitArray = data.GetFlagBitArray();
		for (int i = 0; i < 9; ++i) {
			if (bitArray[i] == false) {
				continue;
			}
			
			var flag = (CutSceneBitFlag)i;
			switch (flag) {
				case CutSceneBitFlag.RESTRIC_INPUT:
					M2.UI.OnRestrictInput();
				break;
				case CutSceneBitFlag.RESTRIC_ESC:
					M2.UI.OnRestrictESC();
				break;
				case CutSceneBitFlag.RESTRIC_EVENT:
					EventInviteMgr.Instance.OnRestrict();
				break;
				case CutSceneBitFlag.DISABLE_TOPBAR:
					PageSystem.Instance.TopBar.SetAlpha(0f, false);
				break;
				case CutSceneBitFlag.DISABLE_CHATTING:
					GameObjectExt.SafeSetActive(PageSystem.Instance.MiniChat, false);
					GameObjectExt.SafeSetActive(PageSystem.Instance.QuickPVP, false);
				break;
				case CutSceneBitFlag.JOYSTICk:
					PageSystem.Instance.JoystickRoot.SetActive(false);
				break;
				case CutSceneBitFlag.SKIP_UI:
					data.CoroutineSkipButtonInterval = StartCoroutine(data.Co_AppearSkipButtonWithInterval());
				break;
				case CutSceneBitFlag.DISABLE_3DPANEL_ALPHA:
					UIMgr.Instance.SetVisible3DPanel(false);
				break;
				case CutSceneBitFlag.CHECK_TUTORIAL:
					// 조작제한 중이므로 할일은 없다. 컷씬이 끝난 후에 효과를 발휘한다.
				break;
				default:
					Debug.LogErrorFormat("PreCutScene CutSceneBitFlag ERROR - {0}", ((CutSceneBitFlag)i).ToString());
				break;
			}
		}
	}

	/// <summary>
	/// Mirrors SetCutsceneFlag for the same bits, but restores chat, joystick and 3D panel
	/// visibility from the current page state instead of forcing them on.
	/// </summary>
	void ResetCutsceneFlag(CutSceneBaseData data) {
		var bitArray = data.GetFlagBitArray();
		for (int i = 0; i < 9; ++i) {
			if (bitArray[i] == false) {
				continue;
			}

			var flag = (CutSceneBitFlag)i;
			switch (flag) {
				case CutSceneBitFlag.RESTRIC_INPUT:
					M2.UI.OffRestrictInput();
				break;
				case CutSceneBitFlag.RESTRIC_ESC:
					M2.UI.OffRestrictESC();
				break;
				case CutSceneBitFlag.RESTRIC_EVENT:
					EventInviteMgr.Instance.OffRestrict();
				break;
				case CutSceneBitFlag.DISABLE_TOPBAR:
					PageSystem.Instance.TopBar.SetAlpha(1f, true);
				break;
				case CutSceneBitFlag.DISABLE_CHATTING:
					SceneSwitchManager.Instance.UpdateMiniChattingVisible(null);
				break;
				case CutSceneBitFlag.JOYSTICk:
					var topPage = SceneSwitchManager.Instance.GetTopPage();
					PageSystem.Instance.JoystickRoot.SetActive(M2UIDefine.IsUsePlayerControllerPage(topPage));
				break;
				case CutSceneBitFlag.SKIP_UI:
					if (data.CoroutineSkipButtonInterval != null) {
						StopCoroutine(data.CoroutineSkipButtonInterval);
					}
					PageSystem.Instance.SetVisibleCutsceneSkipButton(false);
				break;
				case CutSceneBitFlag.DISABLE_3DPANEL_ALPHA:
					SceneSwitchManager.Instance.UpdateUI3DPanelVisibleForAdditivePage();
				break;
				case CutSceneBitFlag.CHECK_TUTORIAL:
					// The tutorial check is deferred to here so that it only runs once input is no
					// longer restricted by the cutscene.
					GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
				break;
				default:
					Debug.LogErrorFormat("PostCutScene CutSceneBitFlag ERROR - {0}", ((CutSceneBitFlag)i).ToString());
				break;
			}
		}
	}
}
