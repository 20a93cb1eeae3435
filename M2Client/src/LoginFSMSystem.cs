using M2;
using SytaVia;
using M2Network;
using M2Share.Packet;
using UnityEngine;

/// <summary>
/// State machine for the title screen: ready, then check server, then login, then start ready, then
/// start.
/// </summary>
public class LoginFSMSystem : FSMSystem<LoginFSMSystem>
{
	public UITitle Title;
	public UIServerSelectorBase Selector;

	public string GameServerAddress {
		get;
		set;
	}

	public int GameServerPort {
		get;
		set;
	}

	public UserRoleListInfo RoleListInfo {
		get;
		set;
	}

	void Awake()
	{
		// Every state must be registered here before ChangeState can reach it by id.
		AddState(new LoginSubReady(this));
		AddState(new LoginSubCheckServer(this));
		AddState(new LoginSubLogin(this));
		AddState(new LoginSubStartReady(this));
		AddState(new LoginSubStart(this));
	}

	public void Init(UITitle title, UIServerSelectorBase selector)
	{
		Title = title;
		Selector = selector;
		Selector.Init(this);
	}

	// 외부에서 상태를 변경할 수 있게 한다.
	public void ChangeState(LoginState stateID)
	{
		ChangeState((int)stateID);
	}

	// 로딩 완료되어서 준비 완료 상태이다.
	public void Ready()
	{
		ChangeState(LoginState.READY);
	}

	// 타이틀 로그인 버튼 클릭시
	public void OnClickBackground(GameObject go)
	{
		var state = (LoginState)GetCurrentState();
		if (state == LoginState.READY) {
			ChangeState(LoginState.CHECK_SEVER);
		}
	}

	public void OnClickLinking(GameObject go)
	{
		SDKBinderManager.Instance.CurrentBinder.ShowLinking();
	}
	public void OnClickNotice(GameObject go)
	{
		SDKBinderManager.Instance.CurrentBinder.OpenCafe();
	}

	public void OnClickStart(GameObject go)
	{
		if (!InfoServerHelper.HasServerInfo(Selector.SelectedGroupIndex, Selector.SelectedServerIndex)) {
			return;
		}
		ChangeState(LoginState.START);
	}

	public void OnClickCancelWaiting(GameObject go)
	{
		Title.ShowWaiting(false);
		GLobbyServer.DisconnectAll();
		ChangeState(LoginState.START_READY);
	}

	// ready 상태에서 넘어온 pc 선택
	public void SelectPc(UserRoleListInfo info = null)
	{
		Title.ShowConnecting(true);

		// RoleList 한번 받으면 다음부터는 이전거 사용
		if (RoleListInfo == null) {
			RoleListInfo = info;
		}

		// 0 is sent when no role list was ever received.
		long pcId = 0;
		if (RoleListInfo != null) {
			pcId = RoleListInfo.PcId;
		}
		var packet = SDKBinderManager.Instance.CreateSelectPacket(pcId);
		GLobbyServer.GetLastSession().Send(packet, order: -1, _forceSend: true);
	}

	// 게임서버에 접속한다.
	public void ConnectGameServer()
	{
		// 어떤 서버에 접속해도 1회성으로 실행할 함수를 등록한다.
		GGameServer.Instance.SetConnectNotify(OnGameServerConnected);

		// 게임서버에 접속, IP는 로비서버에서 받은 pc select ack 패킷 기준이며 어떤 방식을 이용했든 결과와 배역이 같아야 한다.
		var connectArg = new ConnectArg { Sequence = ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS };
		var ret = GGameServer.Instance.Connect(Session.CheckConnectMethod(GameServerAddress), GameServerAddress, GameServerPort, connectArg);
		// A connect already in progress will raise the registered notify itself, so nothing more
		// is done here.
		if (ret == TryAsyncConnectResult.ALREADY_CONNECTING) {
			return;
		}
		if (ret == TryAsyncConnectResult.ALREADY_CONNECTED) {
			// An existing connection fires no notify, so the handler is called directly.
			OnGameServerConnected(GGameServer.Instance, GGameServer.Instance.Connected);
			return;
		}
	}

	// 이전 상태인 lobby 접속 요청 응답에 따른 동작
	private void OnGameServerConnected(SessionControllerBase session, bool isSuccess)
	{
		// 접속 직후 등록된 후처리를 지운다
		session.RemoveAllConnectNotify();

		if (isSuccess) {
			SDKBinderManager.Instance.CurrentBinder.HealthCheckServer();

			var packet = SDKBinderManager.Instance.CreateLoginPacket();
			GGameServer.Instance.Send(packet, order: 0, _forceSend: true);
		} else {
			// 실패하면 다시 처음부터 시작
			ChangeState(LoginState.READY);
		}
	}
}
