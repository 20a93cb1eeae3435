/*
 * Runs the START step of the login state machine. It fetches a login token from the SDK, opens or
 * reuses a lobby session for the server chosen in the selector, and follows the lobby replies
 * until the game server connection begins. Control passes from OnEnter to the token coroutine,
 * then TryConnecting, then the lobby connect and disconnect callbacks, then three packet handlers
 * that are registered once per session name. The retrieve-game-server answer writes the game
 * server address and port onto the shared FSM, the representative-PC answer picks a role, and the
 * select-PC answer either connects to the game server or shows a queue position. Failures end in a
 * dialog whose button moves the FSM to READY or START_READY, or logs out and returns to the title.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Network;
using M2Share.Packet.CLPacket;

public class LoginSubStart : LoginSubBase
{
    public LoginSubStart(LoginFSMSystem fsm) : base(fsm)
    {

    }

    /// <summary>
    /// Maps this state to LoginState.START; the ChangeState calls in this class use the same int
    /// casts of LoginState.
    /// </summary>
    public override int GetStateID()
    {
        return (int)LoginState.START;
    }

    public override void OnEnter(FSMState<LoginFSMSystem> prevState)
    {
        // While the token is fetched, only the connecting indicator is visible; the touch prompt,
        // the queue display and the game start button are hidden.
        mFsm.Title.ShowTouch(false);
        mFsm.Title.ShowWaiting(false);
        mFsm.Title.ShowConnecting(true);
        mFsm.Selector.ShowGameStart(false);

        // The token fetch is started as a coroutine on the FSM object, so the SDK call can wait
        // across frames.
        mFsm.StartCoroutine(Co_GetToken());
    }

    /// <summary>
    /// A null or empty token counts as failure: it turns the connecting indicator off and queues a
    /// notice without changing state. A non-empty token keeps the indicator on and calls
    /// TryConnecting.
    /// </summary>
    IEnumerator Co_GetToken()
    {
        yield return SDKBinderManager.Instance.Co_GetToken((token) =>
        {
            bool isSuccess = !string.IsNullOrEmpty(token);
            mFsm.Title.ShowConnecting(isSuccess);
            if (isSuccess)
            {
                TryConnecting();
            }
            else
            {
                SystemDialogData popupData = new SystemDialogData(M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED, StringType.UI),
                    DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);

                NotifyMgr.Instance.AddNotifyData(popupData);
            }
        });
    }

    /// <summary>
    /// Reads the selected group and server, rejects servers in maintenance, then prepares the lobby
    /// session named by the server's AppendName and starts an asynchronous connect to its address
    /// and port.
    /// </summary>
    void TryConnecting()
    {
        string AppendName = string.Empty;
        string address;
        int port;
        bool isGoTolobbyServer;

        var connectArg = new M2Network.ConnectArg
        {
            Sequence = M2Network.ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS,
        };

        // The selected indices are saved before any check, so they are kept even when the server
        // turns out to be in maintenance.
        InfoServerHelper.SaveLastLoginServerIdx(mFsm.Selector.SelectedGroupIndex, mFsm.Selector.SelectedServerIndex);

        var lastSelectedServer = InfoServerHelper.GetServerInfo(mFsm.Selector.SelectedGroupIndex, mFsm.Selector.SelectedServerIndex);
        
        // The info URL is copied only when it is set; otherwise the previous InGameInfoServerUrl
        // stays in place.
        if(!lastSelectedServer.InfoUrl.IsNullOrEmtpyOrZero())
        {
            PatchConfig.InGameInfoServerUrl = lastSelectedServer.InfoUrl;
        }

        // Maintenance blocks entry only when Flag is set, the user is not a white-IP user and
        // IsInMaintenance is true. In that case every lobby session is disconnected, and the
        // dialog's button returns to START_READY.
        if (lastSelectedServer.Flag && !lastSelectedServer.IsWhiteIpUser && lastSelectedServer.IsInMaintenance)
        {
            SystemDialogData popupData = new SystemDialogData(SessionOwner.OutputMaintenanceMessage(lastSelectedServer.MaintenanceEndTime, lastSelectedServer.MaintenanceMessage),
                    DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.DIALOG_ERROR_PRIORITY, (go) =>
                    {
                        mFsm.ChangeState((int)LoginState.START_READY);
                    });

            NotifyMgr.Instance.AddNotifyData(popupData);

            GLobbyServer.DisconnectAll();
            return;
        }

        // The maintenance end time is sent with the connect request as its argument string.
        connectArg.ArgString = lastSelectedServer.MaintenanceEndTime;

        isGoTolobbyServer = true;
        AppendName = lastSelectedServer.AppendName;
        address = lastSelectedServer.Address;
        port = lastSelectedServer.Port;

        if (isGoTolobbyServer)
        {
            // Handlers are added only when the session for this AppendName is first prepared, so
            // entering this state again does not register them a second time on that session.
            if (!GLobbyServer.HasSession(AppendName))
            {
                GLobbyServer.PrepareSession(AppendName, SessionOwner.Instance);
                GLobbyServer.GetSession(AppendName).Init();
                GLobbyServer.GetSession(AppendName).AddPacketHandler(CLPacketId.LC_RetrieveGameServerAnsPacketId, RetrieveGameServerAnsPacketHandler);
                GLobbyServer.GetSession(AppendName).AddPacketHandler(CLPacketId.LC_GetRepresentPcServerGroupAnsPacketId, RepresentPcServerGroupReqPacketHandler);
                GLobbyServer.GetSession(AppendName).AddPacketHandler(CLPacketId.LC_SelectPcAnsPacketId, SelectPcAnsPacketHandler);
            }

            GLobbyServer.SetLastSession(AppendName);
            // The connect and disconnect notifies are set on every attempt, because each callback
            // clears its own notify list when it runs.
            GLobbyServer.GetLastSession().SetConnectNotify(OnLobbyServerConnected);
            GLobbyServer.GetLastSession().SetDisconnectNotify(OnLobbyServerDisconnected);
            // Only the two already-in-progress results are checked here; for any other result, the
            // connect notify reports the outcome later.
            var asyncConnectResult = GLobbyServer.GetLastSession().Connect(Session.CheckConnectMethod(address), address, port, connectArg);

            if (asyncConnectResult == TryAsyncConnectResult.ALREADY_CONNECTING)
            {
                return;
            }
            
            // An existing connection produces no new callback, so the connected handler is called
            // directly with the session's current Connected flag.
            if (asyncConnectResult == TryAsyncConnectResult.ALREADY_CONNECTED)
            {
                OnLobbyServerConnected(GLobbyServer.GetLastSession(), GLobbyServer.GetLastSession().Connected); //Connted 상태가 이미 socket연결이 되었고 대기열 확인하려는 상황이었으면 게임서버에 바로 접속하는 상황 방어
            }
        }
        else
        {
            mFsm.GameServerAddress = address;
            mFsm.GameServerPort = port;
            mFsm.ConnectGameServer();
        }
    }

    /// <summary>
    /// Clears the connect notifies first, so a later attempt must set them again, as TryConnecting
    /// does. On success it asks the lobby for a game server and sends the machine ID and the user
    /// ID hash as Key. On failure it reuses the disconnect path to show the same error dialog.
    /// </summary>
    void OnLobbyServerConnected(SessionControllerBase session, bool isSuccess)
    {
        session.RemoveAllConnectNotify();

        if (isSuccess)
        {
            LobbyServerSessionController lobbySessionController = GLobbyServer.GetLastSession();
            CLRetrieveGameServerReqPacket packet = new CLRetrieveGameServerReqPacket();
            packet.MachineId = SDKBinderManager.Instance.MachineId;
            packet.Key = SDKBinderManager.Instance.CurrentBinder.GetUserIdHashCode();
            lobbySessionController.Send(packet);
        }
        else
        {
            OnLobbyServerDisconnected(session);
        }
    }

    /// <summary>
    /// Drops any cached role choice, clears the disconnect notifies, and queues an error dialog
    /// whose button moves the FSM to READY.
    /// </summary>
    void OnLobbyServerDisconnected(SessionControllerBase session)
    {
        mFsm.RoleListInfo = null;
        session.RemoveAllDisconnectNotify();

        SystemDialogData popupData = new SystemDialogData(M2Util.OutputString(M2StrID.SERVER_CONNECTION_FAILED_MESSAGE, StringType.UI),
                            DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.DIALOG_ERROR_PRIORITY, (go) =>
                            {
                                mFsm.ChangeState((int)LoginState.READY);
                            });

        NotifyMgr.Instance.AddNotifyData(popupData);
    }

    /// <summary>
    /// Handles the lobby's game server answer. It fills in the FSM's address and port, then either
    /// selects the already-known role or asks for the role list.
    /// </summary>
    void RetrieveGameServerAnsPacketHandler(PacketBase recvedPacket)
    {
        mFsm.Title.ShowWaiting(false);

        LCRetrieveGameServerAnsPacket packet = recvedPacket as LCRetrieveGameServerAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            mFsm.GameServerPort = packet.GameServerPort;

            // The domain is used whenever it is not empty or zero; otherwise the raw IP is used.
            if (packet.GameServerDomain.IsNullOrEmtpyOrZero())
                mFsm.GameServerAddress = packet.GameServerIp;
            else
                mFsm.GameServerAddress = packet.GameServerDomain;

            // User.Instance.Key keeps the address exactly as received, before the decoding below.
            User.Instance.Key = mFsm.GameServerAddress;
            // The address is decoded as Base64 UTF-8 text when possible. If decoding throws, the
            // catch keeps the received value; for example, a dotted IP string is not valid Base64,
            // so it stays unchanged.
            try
            {
                mFsm.GameServerAddress = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mFsm.GameServerAddress));
            }
            catch
            {

            }

            // The address is empty here when the server sent no usable domain or IP, or when
            // decoding produced an empty string.
            if (string.IsNullOrEmpty(mFsm.GameServerAddress))
            {
                SystemDialogData.Create(M2Util.OuputShareErrorString(ContentsErrorCode.SERVER_LIST_RETRIEVED_SERVER_ADDR_IS_NULL),
                DialogButtonType.ONE_BUTTON).SetPositiveListener((go) =>
                {
                    mFsm.ChangeState((int)LoginState.READY);
                }).Show();

                return;
            }

            // A role already stored in RoleListInfo skips the role query. Otherwise the lobby is
            // asked for the representative role list, and RepresentPcServerGroupReqPacketHandler
            // handles the answer.
            if (mFsm.RoleListInfo != null)
            {
                mFsm.SelectPc(mFsm.RoleListInfo);
            }
            else
            {
                CLGetRepresentPcServerGroupReqPacket clientPacket = SDKBinderManager.Instance.CreatePcServerGroupReqPacket();

                GLobbyServer.GetLastSession().Send(clientPacket);
            }
        }
        else
        {
            // On an error code, the connecting UI is hidden, a system error dialog is queued, and
            // the FSM goes straight to READY.
            M2.UI.ShowConnecting(false);
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
            mFsm.ChangeState((int)LoginState.READY);
        }
    }

    /// <summary>
    /// Chooses a role from the answer. Zero roles selects null, exactly one role is selected
    /// automatically, and two or more roles hide the connecting indicator and pass the list to the
    /// selector so the user can choose.
    /// </summary>
    void RepresentPcServerGroupReqPacketHandler(PacketBase recvedPacket)
    {
        LCGetRepresentPcServerGroupAnsPacket packet = recvedPacket as LCGetRepresentPcServerGroupAnsPacket;
       
        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            if (packet.RoleList.Count == 0)
            {
                mFsm.SelectPc(null);
            }
            else if (packet.RoleList.Count == 1)
            {
                mFsm.SelectPc(packet.RoleList[0]);
            }
            else
            {
                mFsm.Title.ShowConnecting(false);
                mFsm.Selector.CheckNeedToShowCharacterList(packet.RoleList);
            }
        }
        else if (packet.ErrorCode == ContentsErrorCode.COMPENSATIONLOGON_NOTCHAR)
        {
            if (packet.RoleList.Count >= 1)
                mFsm.SelectPc(packet.RoleList[0]);
            else
                ShowErrorMsgAndReturnToTitle(packet.ErrorCode);
        }
        else
        {
            ShowErrorMsgAndReturnToTitle(packet.ErrorCode);
        }
    }

    /// <summary>
    /// The dialog's button tries an SDK logout and returns to the title only when the logout
    /// reports success; if it fails, nothing else happens here.
    /// </summary>
    void ShowErrorMsgAndReturnToTitle(ContentsErrorCode ErrorCode)
    {
        SystemDialogData.Create(M2Util.OuputShareErrorString(ErrorCode),
                                DialogButtonType.ONE_BUTTON).SetPositiveListener((go) =>
                                {
                                    SDKBinderManager.Instance.CurrentBinder.TryLogout((success) =>
                                    {
                                        if(success)
                                        {
                                            GameManager.Instance.SafeReturnToTitle();
                                        }
                                    });
                                }).Show();
    }

    /// <summary>
    /// RoleListInfo is cleared as soon as any select answer arrives, so the next retrieve answer
    /// asks for roles again instead of reusing the old choice.
    /// </summary>
    void SelectPcAnsPacketHandler(PacketBase recvedPacket)
    {
        mFsm.RoleListInfo = null;

        LCSelectPcAnsPacket packet = recvedPacket as LCSelectPcAnsPacket;

        // Entries that are null or have an empty or zero name are skipped. One notice is queued
        // for each remaining name, and only the last notice's button continues to OnSelectPc.
        // Example: three entries with one null give two notices, and pressing the second
        // continues. With no usable entries, OnSelectPc runs at once.
        if (packet.DeleteUserList != null && packet.DeleteUserList.Count > 0)
        {
            List<DeleteUserInfo> popupList = new List<DeleteUserInfo>();
            for (int i = 0; i < packet.DeleteUserList.Count; i++)
            {
                if(packet.DeleteUserList[i] != null && !packet.DeleteUserList[i].Name.IsNullOrEmtpyOrZero())
                {
                    popupList.Add(packet.DeleteUserList[i]);
                }
            }

            if(popupList.Count > 0)
            {
                for (int i = 0; i < popupList.Count; i++)
                {
                    SystemDialogData systemDialog = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.DELETED_DEVA_FOR_NOT_CONNTECTED, popupList[i].Name),
                            DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);

                    if (i == popupList.Count - 1)
                    {
                        systemDialog.SetPositiveListener((go) =>
                        {
                            OnSelectPc(packet);

                        });
                    }
                    NotifyMgr.Instance.AddNotifyData(systemDialog);
                }
            }
            else
            {
                OnSelectPc(packet);
            }
        }
        else
        {
            OnSelectPc(packet);
        }
    }

    /// <summary>
    /// Acts on the select result. NONE and MASTER_CHANGED_MULTIPLE_CONNECT store the UUID and start
    /// the game server connection. The three queue codes write a rank into WaitingCount and stay in
    /// this state. CONNCOUNTEXCEED returns to START_READY, and any other code returns to READY
    /// after a dialog.
    /// </summary>
    void OnSelectPc(LCSelectPcAnsPacket packet)
    {
        if (packet.ErrorCode == ContentsErrorCode.NONE ||
            packet.ErrorCode == ContentsErrorCode.MASTER_CHANGED_MULTIPLE_CONNECT)
        {
            // LastUUID is stored before the game server connection is started.
            SDKBinderManager.Instance.LastUUID = packet.Uuid;
            mFsm.ConnectGameServer();
            mFsm.Title.ShowWaiting(false);
        }
        else if (packet.ErrorCode == ContentsErrorCode.USER_LOGIN_REQSER_NETLOGINWAITING)
        {
            mFsm.Title.WaitingCount.text = M2Util.OutputStringFormat(M2StrID.MESSAGE_WAITING_FORMAT, packet.LaytencyLoginRank);
            mFsm.Title.ShowWaiting(true);
        }
        else if (packet.ErrorCode == ContentsErrorCode.USER_LOGIN_REQSER_WAITPOOL)
        {
            mFsm.Title.WaitingCount.text = M2Util.OutputStringFormat(M2StrID.MESSAGE_CURRENT_WAITTING_RANK_FORMAT, packet.WaitPoolRank);
            mFsm.Title.ShowWaiting(true);
        }
        else if (packet.ErrorCode == ContentsErrorCode.USER_LOGIN_REQSER_WAITPOOL_VIPDENY)
        {
            mFsm.Title.WaitingCount.text = M2Util.OutputStringFormat(M2StrID.MESSAGE_CURRENT_WATTING_RANK_VIP_FORMAT, packet.VipWaitPoolRank);
            mFsm.Title.ShowWaiting(true);
        }
        else if (packet.ErrorCode == ContentsErrorCode.CONNCOUNTEXCEED)
        {
            SystemDialogData.Create(M2Util.OutputString(M2StrID.MESSAGE_OVER_MAX_CONNECTION_COUNT, StringType.UI),
                                   DialogButtonType.ONE_BUTTON).SetPositiveListener((go) =>
                                   {
                                       mFsm.ChangeState((int)LoginState.START_READY);
                                   }).Show();

        }
        else
        {
            M2.UI.ShowConnecting(false);
            SystemDialogData.Create(M2Util.OuputShareErrorString(packet.ErrorCode),
                                    DialogButtonType.ONE_BUTTON).SetPositiveListener((go) =>
                                    {
                                        mFsm.ChangeState((int)LoginState.READY);
                                    }).Show();
        }
    }
}
