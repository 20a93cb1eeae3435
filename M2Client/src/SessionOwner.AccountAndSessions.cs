/*
 * Receives server packets for account, VIP, announcement, world boss and asset events and applies
 * each to client singletons such as Player, User, TableDataMgr and NotifyMgr, or turns it into a
 * dialog or system message. The same MonoBehaviour also owns the client network sessions: Awake
 * prepares the game, chat and battle sessions, and LateUpdate ticks every registered session each
 * frame. LateUpdate also drives the connecting overlay from the static mShowConnecting flag, with
 * a timeout. It then drains the queue that ReserveAction fills, so queued actions run on the main
 * thread. On quit it sends a terminate packet to whichever game and battle servers are still
 * connected.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using System.Net.Sockets;



using SytaVia;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CGPacket;
using M2Network;

using UnityEngine;
using System.Linq;


public partial class SessionOwner : MonoBehaviour
{
    #region Packet Handling - GCPacket
    /// <summary>
    /// A failed name check shows the server error dialog; success does nothing here.
    /// </summary>
    public void CheckNameAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckNameAnsPacket packet = recvedPacket as GCCheckNameAnsPacket;
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// On success the character creation is reported twice, once through the current SDK binder and
    /// once through GTrackingHelper; any other code shows the error dialog.
    /// </summary>
    public void CreatePcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCreatePcAnsPacket packet = recvedPacket as GCCreatePcAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SDKBinderManager.Instance.CurrentBinder.SendTracking(TrackingReason.CREATE_CHARACTER);

            GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CREATE_CHARACTER);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Only NORMAL_ANNOUNCE messages reach TickManager; packets of any other kind are ignored by
    /// this handler.
    /// </summary>
    public void AnnouncementMessagePacketHandler(PacketBase recvedPacket)
    {
        GCAnnouncementMessagePacket packet = recvedPacket as GCAnnouncementMessagePacket;
        if (packet.Data.Kind == AnnoucementMessageKind.NORMAL_ANNOUNCE)
        {
            TickManager.Instance.SetAnnouncementMessage(packet.Data);
        }
    }

    /// <summary>
    /// The announcement is removed from TickManager by its Key, and again only for the
    /// NORMAL_ANNOUNCE kind.
    /// </summary>
    public void RemoveAnnouncementMessagePacketHandler(PacketBase recvedPacket)
    {
        GCRemoveAnnouncementMessagePacket packet = recvedPacket as GCRemoveAnnouncementMessagePacket;
        if (packet.Data.Kind == AnnoucementMessageKind.NORMAL_ANNOUNCE)
        {
            TickManager.Instance.RemoveAnnouncementMessage(packet.Data.Key);
        }
    }

    public void UpdateServerTimeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateServerTimeAnsPacket packet = recvedPacket as GCUpdateServerTimeAnsPacket;
        TimeUtil.SetStandardServerTime(packet.ServerTime);
    }

    public void NotifyPatchPacketHandler(PacketBase recvedPacket)
    {
        NotifyMgr.Instance.ExistPatch = true;
    }

    /// <summary>
    /// The packet's fields are not read; the reply always shows a focus-priority OK dialog, and
    /// pressing OK returns the game to the title.
    /// </summary>
    public void DeleteUserAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteUserAnsPacket packet = recvedPacket as GCDeleteUserAnsPacket;

        string strMsg = M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT_DIOLOG_INFO_MESSAGE);
        DialogButtonType buttonType = DialogButtonType.OK;
        DialogType dialogType = DialogType.DIALOG_STANDARD;
        PriorityType priorityType = PriorityType.FOCUS_PRIORITY;

        UIEventListener.VoidDelegate leaveAccount = (GameObject obj) =>
            {
                GameManager.Instance.ReturnToTitle();
            };
        SystemDialogData data = new SystemDialogData(strMsg, buttonType, dialogType, priorityType, leaveAccount, null);
        NotifyMgr.Instance.AddNotifyData(data);
    }

    public void RefreshProhibitedWordPacketHandler(PacketBase recvedPacket)
    {
        GCRefreshProhibitedWordPacket packet = recvedPacket as GCRefreshProhibitedWordPacket;
        TableDataMgr.Instance.SetInfoSequence(InfoTableType.PROHIBITEDWORD_WORD, packet.Sequence);
    }

    public void SecurityInfoNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCSecurityInfoNotifyPacket packet = recvedPacket as GCSecurityInfoNotifyPacket;

        User.Instance.PhoenixWebSecretKey = packet.RoseEventSignkey;
    }

    /// <summary>
    /// The cut scene must be built before UpdateVipLevelNExp runs, because Player.Instance.VipLevel
    /// still holds the old level at that point. For example, a level-up from 2 to 3 yields
    /// CutSceneData(2, 3). UpdateImmedeately is called right after queuing it.
    /// </summary>
    public void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        if (packet.IsLevelup)
        {
            CutSceneVIPLevelUp.CutSceneData data = new CutSceneVIPLevelUp.CutSceneData(Player.Instance.VipLevel, packet.VIPLevel);
            NotifyMgr.Instance.AddNotifyData(data);
            NotifyMgr.Instance.UpdateImmedeately();
        }

        Player.Instance.UpdateVipLevelNExp(packet);
    }

    public void BuyVIPPackageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyVIPPackageAnsPacket packet = recvedPacket as GCBuyVIPPackageAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The sale table is scanned linearly, and the loop breaks at the first entry whose Id
            // equals ProductId. If no entry matches, a successful purchase changes nothing on the
            // client.
            var e = TableDataMgr.Instance.SaleCoinPackageTable.GetEnumerator();
            while (e.MoveNext())
            {
                SaleCoinPackageData saleData = e.Current.Value;
                if (saleData.Id == packet.ProductId)
                {
                    // The purchase count, payment count and purchase-expiry time come from the
                    // server, and both other times are passed as DateTime.MinValue.
                    Player.Instance.UpdateSaleData(saleData, DateTime.MinValue, packet.ExpirePurchaseTime, packet.PurchaseCount, DateTime.MinValue, 0, packet.PaymentCount, 1);

                    Player.Instance.ShowShopItemList(saleData, 1);

                    // vip 패키지의 경우에는 코인을 구입했다는 메시지가 나와서는 안 됨.
                    if (GShopHelper.IsVipShopData(saleData))
                    {
                        string strInfo = M2Util.OutputString(M2StrID.VIP_PACKAGE_BUY_COMPLETE_MESSAGE);
                        SystemMessageData dat = SystemMessageData.Create(strInfo, SystemMessageType.NORMAL);
                        dat.Show();
                    }
                    break;
                }
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    public void UpdateVIPProfileAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPProfileAnsPacket packet = recvedPacket as GCUpdateVIPProfileAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.UpdateProfile(packet);

            string strInfo = M2Util.OutputString(M2StrID.VIP_PROFILE_APPLY_MESSAGE);
            SystemMessageData dat = SystemMessageData.Create(strInfo, SystemMessageType.NORMAL);
            dat.Show();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    public void EnterWorldBossAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEnterWorldBossAnsPacket packet = recvedPacket as GCEnterWorldBossAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    public void WorldBossInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCWorldBossInfoAnsPacket packet = recvedPacket as GCWorldBossInfoAnsPacket;

        if (packet == null)
        {
            return;
        }

        // The dead-NPC list is cleared first, so a packet with a null DeadNpcIdList leaves it
        // empty rather than stale. A non-null list is copied into a new List.
        Player.Instance.SetDefaultCount(packet.WorldBossLoseCount);
        Player.Instance.WorldBossDeadNpcList.Clear();	
		
        if (packet.DeadNpcIdList != null)
        {
            Player.Instance.WorldBossDeadNpcList = new List<long>(packet.DeadNpcIdList);
        }
    }

    public void WorldBossFinishUserNameAnsPacketHandler(PacketBase recvedPacket)
    {
        GCWorldBossFinishUserNameAnsPacket packet = recvedPacket as GCWorldBossFinishUserNameAnsPacket;

        // The end-of-boss message is queued at realtime priority, and only when the finisher's
        // name is not null, empty or zero.
        if (!packet.Name.IsNullOrEmtpyOrZero())
        {
            SystemMessageData dataMessage = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_END_MSG, packet.Name), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(dataMessage);
        }
    }

    #endregion
    
    #region SessionOwner 초기화 및 Update
    /// <summary>
    /// Instance is assigned first because it is handed to PrepareSession. Each session is prepared
    /// before Init is called on it, in game, chat, battle order.
    /// </summary>
    public void Awake()
    {
        Instance = this;

        GSessionManager.PrepareSession(ClientConnectServerType.GAME, Instance);
        GSessionManager.GetSession(ClientConnectServerType.GAME).Init();
        GSessionManager.PrepareSession(ClientConnectServerType.CHAT, Instance);
        GSessionManager.GetSession(ClientConnectServerType.CHAT).Init();
        GSessionManager.PrepareSession(ClientConnectServerType.BATTLE, Instance);
        GSessionManager.GetSession(ClientConnectServerType.BATTLE).Init();
    }

    /// <summary>
    /// The connecting overlay is suppressed on the title page, in battle-zone battle and on the
    /// default loading page; every other page allows it.
    /// </summary>
    private bool IsEnableShowConnecting()
    {
        UIPageKind kind = M2.UI.GetCurrentPageKind();

        switch (kind)
        {
            case UIPageKind.Main_Title:
            case UIPageKind.Page_BattleZone_Battle:
            case UIPageKind.Page_Loading_Default:
                return false;
            default:
                return true;
        }
    }

    public void LateUpdate()
    {
        #region GSession Update
        int i = 0;
        // Every session in mSessionList is ticked once per frame, in the order the sessions were
        // added.
        for (i = 0; i < mSessionList.Count; ++i)
        {
            mSessionList[i].Tick();
        }

        if(PageSystem.Instance != null)
        {
            // SetActive is called only when the wanted state differs from the overlay's current
            // activeSelf.
            bool show = mShowConnecting && IsEnableShowConnecting();
            if (show != PageSystem.Instance.Connecting.activeSelf)
            {
                PageSystem.Instance.Connecting.SetActive(show);
            }

            GameServerSessionController game = GGameServer.Instance;
            // The timeout runs only while the overlay is requested and the game session exists, is
            // not connecting and has no pending job. In every other case the timer is reset to
            // zero.
            if (mShowConnecting && game != null && !game.Connecting && ! GGameServer.Instance.HaveJob())
            {
                // Each frame's contribution is capped at Time.maximumDeltaTime, so one long hitch
                // cannot end the wait at once. Unscaled time keeps time scale from stretching it.
                // When the total reaches MAX_CONNECTING_TIME, the request flag is dropped.
                mShowConnectingTime += Mathf.Min(Time.maximumDeltaTime, Time.unscaledDeltaTime);

                if (mShowConnectingTime >= MAX_CONNECTING_TIME)
                {
                    mShowConnecting = false;
                }
            }
            else
            {
                mShowConnectingTime = 0;
            }
        }

        #endregion

        #region Reserved Action Update
        // Actions run while mLock is held, so a ReserveAction call from another thread waits until
        // the queue is drained. The lock is re-entrant on the same thread, so an action that
        // reserves another action has it run in this same loop.
        lock (mLock)
        {
            while (mReservedActionList.Count > 0)
            {
                Action action = mReservedActionList.Dequeue();
                action();
            }
        }
        #endregion
    }

    // TerminateApp.
    // 두개의 서버/세션에 보내봤자 둘다 처리되는 건 아니다.
    // 현재 작업중인 세션으로 보내야 처리된다. 
    // Connected가 true 라면 해당 서버에 연결이 되어있다는 뜻이고,
    // LastConnectIDServerID 값도 Send를 호출하기전에 Send하려는 대상 서버의 ServerID가
    // 보관되어져있으므로 Send 호출한 시점에 준비된 세션으로 보낸다.
    void OnApplicationQuit()
    {
        // Each terminate packet is sent only when that server's controller exists and reports
        // Connected.
        if (GGameServer.Instance != null && GGameServer.Instance.Connected)
        {
            CGTerminateAppPacket packet = new CGTerminateAppPacket();
            packet.Reason = AppTerminateReason.ClientTerminate;
            GGameServer.Instance.Send(packet, null, null, null, -1, true); 
        }

        if (GBattleServer.Instance != null && GBattleServer.Instance.Connected)
        {
            CBTerminateAppPacket packet = new CBTerminateAppPacket();
            packet.Reason = AppTerminateReason.ClientTerminate;
            GBattleServer.Instance.Send(packet, null, null, null, -1, true);
        }
    }
    #endregion

    #region Reserved Action Lock
    /// <summary>
    /// This is the thread-safe entry point for getting work onto the main thread; LateUpdate runs
    /// queued actions in FIFO order.
    /// </summary>
    public void ReserveAction(Action action)
    {
        lock (mLock)
        {
            mReservedActionList.Enqueue(action);
        }
    }
    #endregion

    #region Sessions Init
    public void AddControllerableSession(SessionControllerBase session)
    {
        mSessionList.Add(session);
    }

    /// <summary>
    /// Linear search that returns the first session whose PeerType matches, or null when none is
    /// registered.
    /// </summary>
    public SessionControllerBase GetControllerableSession(ClientConnectServerType ServerType)
    {
        for (int i = 0; i < mSessionList.Count; ++i)
        {
            if (mSessionList[i].PeerType == ServerType)
            {
                return mSessionList[i];
            }
        }

        return null;
    }
    #endregion

    #region Packet Handling  - CGPacket.
    /// <summary>
    /// A bundled answer carries several results; each is dispatched to the game server's
    /// HandlePacket by its own PacketId, in list order. The direct cast throws if the packet is of
    /// another type.
    /// </summary>
    public void RequestAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRequestAnsPacket packet = (GCRequestAnsPacket)recvedPacket;

        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            GGameServer.Instance.HandlePacket(packet.ResultList[i].PacketId, packet.ResultList[i]);
        }
    }

    /// <summary>
    /// Only SUCCESS, SERVER_UNDER_MAINTENANCE and OTP_FAILED are handled; any other error code is
    /// silently ignored.
    /// </summary>
    public void ReconnectAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReconnectAnsPacket packet = (GCReconnectAnsPacket)recvedPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The new reconnect OTP is stored, and table sequences and server time are resynced on
            // every successful reconnect.
            User.Instance.ReconnectOtp = packet.NewReconnectOtp;
            Player.Instance.SetGroupName(packet.GroupName);

            // 게임서버에 연결 성공시 시퀀스 정보 업데이트 처리
            TableDataMgr.Instance.UpdateAllSequence();

            TimeUtil.SetStandardServerTime(packet.StandardTime);

            if (Player.Instance.HasMatchingQueue())
            {
                // 매칭큐를 잡고 있었는데 연결 끊기 전에 이미 서버에 대전이 성사된 경우, 어쩔 수 없이 cancel 처리한다.
                Player.Instance.SetMatchingType(RealtimeMatchType.None);
                SystemMessageData.Create(M2StrID.MSG_MATCHING_CANCEL_BY_NETWORK, SystemMessageType.NORMAL).Show();
            }
        }
        else if (packet.ErrorCode == ContentsErrorCode.SERVER_UNDER_MAINTENANCE)
        {
            // Both failure branches show a must-priority notice whose OK sends the player back to
            // the title. Only the message text differs: maintenance text here, the shared error
            // string for OTP failure.
            string strInfo = OutputMaintenanceMessage(packet.MaintenanceEndTime, packet.MaintenanceMessage);
            DialogButtonType buttonType = DialogButtonType.OK;
            DialogType dialogType = DialogType.DIALOG_NOTICE;
            PriorityType priorityType = PriorityType.MUST_PRIORITY;
            UIEventListener.VoidDelegate leaveGame = (GameObject obj) =>
            {
                // 타이틀로 돌아간다
                GameManager.Instance.ReturnToTitle();
            };

            SystemDialogData data = new SystemDialogData(strInfo, buttonType, dialogType, priorityType, leaveGame, null);
            NotifyMgr.Instance.AddNotifyData(data);
        }
        else if (packet.ErrorCode == ContentsErrorCode.OTP_FAILED)
        {
            string strInfo = M2Util.OuputShareErrorString(packet.ErrorCode);
            DialogButtonType buttonType = DialogButtonType.OK;
            DialogType dialogType = DialogType.DIALOG_NOTICE;
            PriorityType priorityType = PriorityType.MUST_PRIORITY;
            UIEventListener.VoidDelegate leaveGame = (GameObject obj) =>
            {
                // 타이틀로 돌아간다
                GameManager.Instance.ReturnToTitle();
            };

            SystemDialogData data = new SystemDialogData(strInfo, buttonType, dialogType, priorityType, leaveGame, null);
            NotifyMgr.Instance.AddNotifyData(data);
        }
    }

    /// <summary>
    /// Builds the maintenance notice text; the fallback fixed notice is used both when no end time
    /// is given and when the end time fails to parse.
    /// </summary>
    public static string OutputMaintenanceMessage(string maintenanceEndTime, string maintenanceMessage)
    {
        string strInfo = string.Empty;

        // 점검시간 정보가 서버에서 없으면, 고정적인 문구만 스트링 테이블 id를 통해 tip으로 출력한다
        if (maintenanceEndTime.IsNullOrEmtpyOrZero())
        {
            strInfo = M2Util.OutputStringFormat(M2StrID.SERVICE_CHECK_NOTICE_IN_GAME);
        }
        else
        {
            // 점검시간 정보가 서버에서 존재하면
            DateTime maintenanceEndDateTime = DateTime.MinValue;
            if (DateTime.TryParse(maintenanceEndTime, out maintenanceEndDateTime))
            {
                // A string parsed without an offset has Kind Unspecified, which ToLocalTime treats
                // as UTC. For example, 03:30 becomes 12:30 on a UTC+9 device. Only Hour and Minute
                // reach the message.
                maintenanceEndDateTime = maintenanceEndDateTime.ToLocalTime();

                // A server-supplied message is placed in front of the hour and minute; without
                // one, only the time is formatted into the title string.
                if (maintenanceMessage.IsNullOrEmtpyOrZero())
                {
                    strInfo = M2Util.OutputStringFormat(M2StrID.SERVICE_CHECK_NOTICE_TITLE, maintenanceEndDateTime.Hour, maintenanceEndDateTime.Minute);
                }
                else
                {
                    strInfo = M2Util.OutputStringFormat(M2StrID.INFO_SERVER_MAINTENANCE_MESSAGE, maintenanceMessage, maintenanceEndDateTime.Hour, maintenanceEndDateTime.Minute);
                }
            }
            else
            {
                strInfo = M2Util.OutputStringFormat(M2StrID.SERVICE_CHECK_NOTICE_IN_GAME);
            }
        }

        return strInfo;
    }

    #endregion

    /// <summary>
    /// Only the request flag is set here; LateUpdate decides visibility per page and may clear the
    /// flag after MAX_CONNECTING_TIME.
    /// </summary>
    public static void ShowConnecting(bool show)
    {
        mShowConnecting = show;
    }

    /// <summary>
    /// The value can already be false again if LateUpdate's timeout cleared it.
    /// </summary>
    public static bool IsShowConnecting()
    {
        return mShowConnecting;
    }

    /// <summary>
    /// This waits only when run through StartCoroutine; WaitForSeconds uses scaled time, so a time
    /// scale of zero stalls it.
    /// </summary>
    public IEnumerator Delay(int sec) // 잠시 대기
    {
        yield return new WaitForSeconds(sec);
    }


    //어드민 커맨드 응답이 날라왔을 때
    public void AdminCommandAnsPacketHandler(PacketBase packet)
    {
        GCAdminCommandAnsPacket responsePacket = packet as GCAdminCommandAnsPacket;
        if (responsePacket.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            // The admin error dialog passes true as an extra argument, unlike the other handlers
            // here.
            NotifyMgr.Instance.AddSystemErrorDialog(responsePacket.ErrorCode, true);
        }
    }

    //어드민 커맨드 메세지가 날라왔다.
    public void PrintMessageNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCPrintMessageNotifyPacket packet = recvedPacket as GCPrintMessageNotifyPacket;
        // The message is logged with the local wall-clock time prefixed in 24-hour HH:mm:ss form.
        M2Console.Log(DateTime.Now.ToString("HH:mm:ss") + " " + packet.Message);
    }

    //ItemKey가 들어온다
    public void DungeonKeyNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCDungeonKeyNotifyPacket packet = recvedPacket as GCDungeonKeyNotifyPacket;

        Player.Instance.UpdateEventKeyInfo(packet.KeyItemId, packet.RechargeAsset);
    }

    public void SendPlayerAssetPacketHandler(PacketBase recvedPacket)
    {
        GCSendPlayerAssetPacket packet = recvedPacket as GCSendPlayerAssetPacket;

        // The recharge and key maps are set, and event key info is cleared, before the null check,
        // so these steps happen even when the packet has no asset map.
        Player.Instance.SetRechargeAssetMap(packet.RechargeAssetMap);
        Player.Instance.SetDungeonKeyMap(packet.DungeonKeyResetMap);
        Player.Instance.ClearEventKeyInfoExceptRefillTypeMin();

        if (packet.PlayerAssetMap == null)
        {
            return;
        }

        if (AutoTestSystem.UseAutoTestSystem)
        {
            AutoTestSystem.Instance.AddAcquiredAssetInfo(packet.PlayerAssetMap);
        }

        // Each (table id, amount) pair becomes a PlayerAssetInfo with reason SYSTEM_INITIAL. The
        // category lookup result is not checked, so an entry is applied even when the lookup
        // fails.
        foreach (KeyValuePair<int, int> pair in packet.PlayerAssetMap)
        {
            PlayerAssetInfo info = new PlayerAssetInfo();
            info.TableId = pair.Key;

            GItemHelper.TryGetItemCategoryById(pair.Key, out info.ItemCategory);

            info.Amount = pair.Value;
            info.ErrorCode = ContentsErrorCode.SUCCESS;
            info.Reason = AssetUpdateReason.SYSTEM_INITIAL;

            //로긴시는 타일밸런스가 필요한상황이 아니므로 알림을 표시하지 않는다
            UpdatePlayerAsset(info, true);
        }
    }

    public void PlayerAssetNotifyPacketHandler(PacketBase packet)
    {
        // When the auto-test system is on, the list is recorded before being applied.
        GCPlayerAssetNotifyPacket validPacket = packet as GCPlayerAssetNotifyPacket;

        if (AutoTestSystem.UseAutoTestSystem)
        {
            AutoTestSystem.Instance.AddAcquiredAssetInfo(validPacket.List);
        }

        UpdatePlayerAsset(validPacket.List);
    }

    /// <summary>
    /// A null list is ignored. Every entry is applied with false as the second argument, unlike the
    /// login path, which passes true.
    /// </summary>
    public void UpdatePlayerAsset(List<PlayerAssetInfo> list)
    {
        if (list == null)
            return;

        for (int i = 0; i < list.Count; ++i)
        {
            UpdatePlayerAsset(list[i], false);
        }
    }
}
