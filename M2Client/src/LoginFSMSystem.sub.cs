/*
 * The login state machine's states, each keyed by a LoginState value and moving the machine on
 * through mFsm.ChangeState. READY shows the touch prompt and drops every lobby connection. A
 * background tap moves READY to CHECK_SEVER, which may first fetch the inspect message, then goes
 * to START_READY if the SDK already reports a login and to LOGIN if not. LOGIN runs the SDK login
 * and returns to READY on failure. START_READY waits for the access token and the maintenance
 * server info, then either goes straight to START when there is one server or leaves the player on
 * the server selector.
 */
using System.Collections;
using M2;
using SytaVia;
using M2Network;
using UnityEngine;

public abstract class LoginSubBase : FSMState<LoginFSMSystem>
{
	protected LoginFSMSystem mFsm;

	protected LoginSubBase(LoginFSMSystem fsm)
	{
		mFsm = fsm;
	}

	/// <summary>
	/// The fsm argument is dropped in these sealed overrides; states reach the machine only through
	/// mFsm, set in the constructor.
	/// </summary>
	public sealed override void OnEnter(LoginFSMSystem fsm, FSMState<LoginFSMSystem> prevState)
	{
		OnEnter(prevState);
	}

	public sealed override void OnExit(LoginFSMSystem fsm, FSMState<LoginFSMSystem> nextState)
	{
		OnExit(nextState);
	}

	public sealed override void OnLateUpdate(LoginFSMSystem fsm)
	{
		OnLateUpdate();
	}

	public sealed override void OnUpdate(LoginFSMSystem fsm)
	{
		OnUpdate();
	}

	public virtual void OnEnter(FSMState<LoginFSMSystem> prevState)
	{
	}

	public virtual void OnExit(FSMState<LoginFSMSystem> nextState)
	{
	}

	public virtual void OnLateUpdate()
	{
	}

	public virtual void OnUpdate()
	{
	}
}

public class LoginSubReady : LoginSubBase
{
	public LoginSubReady(LoginFSMSystem fsm) : base(fsm)
	{
	}

	public override int GetStateID()
	{
		return (int)LoginState.READY;
	}

	public override void OnEnter(FSMState<LoginFSMSystem> prevState)
	{
		mFsm.Title.ShowTouch(true);
		mFsm.Title.ShowTitleFx(true);
		mFsm.Title.ShowWaiting(false);
		mFsm.Title.ShowConnecting(false);
		// Resetting the selector and disconnecting the lobby here means every return to READY,
		// from a failed login or a failed game-server connect, starts the next attempt with no
		// open lobby session.
		mFsm.Selector.InitUI();
		GLobbyServer.DisconnectAll();
	}
}

public class LoginSubCheckServer : LoginSubBase
{
	public LoginSubCheckServer(LoginFSMSystem fsm) : base(fsm)
	{
	}

	public override int GetStateID()
	{
		return (int)LoginState.CHECK_SEVER;
	}

	public override void OnEnter(FSMState<LoginFSMSystem> prevState)
	{
		// The coroutine runs on the LoginFSMSystem component, so it stops if that object is
		// disabled or destroyed.
		mFsm.StartCoroutine(Co_InspectProcess());
	}

	public void NextState()
	{
		// When the SDK already holds a login, the LOGIN state is skipped.
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.IS_LOGIN_SUCCESS)) {
			mFsm.ChangeState(LoginState.START_READY);
		} else {
			mFsm.ChangeState(LoginState.LOGIN);
		}
	}

	public IEnumerator Co_InspectProcess()
	{
		// Inspect checking is optional per SDK; with it off the state moves on at once.
		if (!SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_INSPECT_LOADER)) {
			NextState();
			yield break;
		}
		var downloader = new HttpTextDownloader(PatchConfig.InspectUrl(SDKBinderManager.Instance.MarketType), UnityEngine.Networking.UnityWebRequest.kHttpVerbGET);
		// Every path through the loop body ends in yield break, so the download is tried only
		// once.
		while (!downloader.Successed) {
			yield return downloader.Co_Start();
			if (downloader.Successed) {
				InspectMessage.LoadInspectMessageXml(downloader.Text);
				// During maintenance the server info is fetched again so the white-IP flag is
				// current; listed users go on, everyone else gets a dialog that returns to the
				// title.
				if (InspectMessage.InspectTitleFlag) {
					// 서버 정보를 새로 받아온다.
					yield return new InfoServerHelper.WaitForInfoServerRequest(InfoServerReqType.Maintenance);

					var serverInfo = InfoServerHelper.GetServerInfo();
					if (serverInfo != null && serverInfo.IsWhiteIpUser) {
						NextState();
						yield break;
					}
					SystemDialogData.Create(InspectMessage.Message, DialogButtonType.ONE_BUTTON).SetPositiveListener(delegate (GameObject obj)
					{
						GameManager.Instance.ReturnToTitle();
					}).Show(false);
					yield break;
				}
				// A minimum version above the app's revision forces the update dialog; for example
				// MinVersion "120" against IntRevision 118 shows it, while 118 against 118 moves
				// on.
				if (InspectMessage.MinVersion.ParseInt() > AppConfig.IntRevision) {
					SystemDialogData.Create(M2Util.OutputString(M2StrID.DIALOG_APP_VERSION_LOWER), DialogButtonType.ONE_BUTTON).SetPositiveListener(delegate (GameObject obj)
					{
						OnClieckUpdateButton();
					}).Show(false);
				} else {
					NextState();
				}
				yield break;
			}
			// A failed download shows an error dialog that sends the player back to the title.
			SystemDialogData.Create(M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED), DialogButtonType.ONE_BUTTON).SetPositiveListener(delegate
			{
				GameManager.Instance.ReturnToTitle();
			}).Show(false);
			yield break;
		}
	}

	public void OnClieckUpdateButton()
	{
		// The store page opens, then the game returns to the title, so an outdated build never
		// gets past this state.
		UnityEngine.Application.OpenURL(InspectMessage.UpdateURL);
		GameManager.Instance.ReturnToTitle();
	}
}

public class LoginSubLogin : LoginSubBase
{
	public LoginSubLogin(LoginFSMSystem fsm) : base(fsm)
	{
	}

	public override int GetStateID()
	{
		return (int)LoginState.LOGIN;
	}

	public override void OnEnter(FSMState<LoginFSMSystem> prevState)
	{
		mFsm.Title.ShowTouch(false);
		mFsm.Title.ShowTitleFx(true);
		mFsm.Title.ShowWaiting(false);
		mFsm.Title.ShowConnecting(true);
		mFsm.Selector.ShowGameStart(false);

		// The result arrives asynchronously; the linking button is refreshed whether or not the
		// login succeeded.
		SDKBinderManager.Instance.CurrentBinder.TryLogin((isSuccess) => {
			mFsm.Title.ShowConnecting(false);
			// User 정보가 갱신되었으니 로그인 시점을 다시 계산
			mFsm.Title.RefreshLinkingButton();
			if (isSuccess) {
				mFsm.ChangeState(LoginState.START_READY);
			} else {
				mFsm.ChangeState(LoginState.READY);
			}
		});
	}
}

public class LoginSubStartReady : LoginSubBase
{
	public LoginSubStartReady(LoginFSMSystem fsm) : base(fsm)
	{
	}

	public override int GetStateID()
	{
		return (int)LoginState.START_READY;
	}

	public override void OnEnter(FSMState<LoginFSMSystem> prevState)
	{
		mFsm.Title.ShowTouch(false);
		mFsm.Title.ShowTitleFx(true);
		mFsm.Title.ShowWaiting(false);
		mFsm.Selector.InitUI();

		// After an error the maintenance request is sent again, so the wait below covers a fresh
		// reply.
		if (prevState.GetStateID() == (int)LoginState.ERROR) {
			InfoServerConnector.Instance.Request(InfoServerReqType.Maintenance);
		}

		mFsm.StartCoroutine(Co_WaitForRequest());
	}

	IEnumerator Co_WaitForRequest()
	{
		mFsm.Title.ShowConnecting(true);
		// 로그인에 필요한 AccessToken이 나오는 것을 기다린다.
		yield return SDKBinderManager.Instance.Co_GetToken();

		var waitForRequest = new InfoServerHelper.WaitForInfoServerRequest(InfoServerReqType.Maintenance);
		// Polled once per frame; the connecting indicator is hidden while a network notify popup
		// is up, so they do not overlap.
		while (waitForRequest.keepWaiting) {
			// 네트워크 Notify 팝업이 없는 경우에는 Connecting 을 보여준다
			bool isShowingDialog = NotifyMgr.Instance.IsShowNotify();
			mFsm.Title.ShowConnecting(!isShowingDialog);
			yield return null;
		}

		// With no servers the player can only confirm, which requests server info again and
		// returns to READY.
		if (InfoServerHelper.TotalServerCount <= 0) {
			mFsm.Title.ShowConnecting(false);
			SystemDialogData.Create(M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED), DialogButtonType.ONE_BUTTON).SetPositiveListener(delegate (GameObject obj)
			{
				InfoServerConnector.Instance.Request(InfoServerReqType.Maintenance);
				mFsm.ChangeState(LoginState.READY);
			}).Show(false);
			yield break;
		}

		// With exactly one server the selector is skipped and the last saved group and server
		// indices are used for START.
		if (InfoServerHelper.TotalServerCount == 1) { // 서버가 한개일 경우
			InfoServerHelper.LoadLastLoginServerIdx(out var lastIndexGroup, out var lastIndexServer);
			mFsm.Selector.SelectedGroupIndex = lastIndexGroup;
			mFsm.Selector.SelectedServerIndex = lastIndexServer;

			mFsm.ChangeState(LoginState.START);
			yield break;
		}

		mFsm.Title.ShowTitleFx(false);
		mFsm.Title.ShowConnecting(false);

		// 리스트를 한번 초기화시키고 마지막으로 선택한 서버로 보냄
		mFsm.Selector.FocusOnSelectedServer();
	}
}
