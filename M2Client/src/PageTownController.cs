/*
 * Base Unity component for the town page that ties server packets and button clicks to the page's
 * widgets. Awake registers packet handlers keyed by this component: most of them mark the mini
 * quest panel dirty, refresh the lobby icons or refresh the outpost login icon. SetPageData must
 * run before SetListener, ResetUI or UpdateUI, because those read mPageTown and mPlayerData.
 * UpdateUI refreshes the icons and top bar, then UpdateCheck queues indicator updates on
 * IndicatorMgr. Subclasses supply the click handlers and the reaction to an expired town set.
 */
using UnityEngine;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Share.Packet.CLPacket;
using M2Network;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;

public abstract class PageTownController : MonoBehaviour
{
    /// <summary>
    /// Page whose listeners and widgets this controller drives; null until SetPageData runs.
    /// </summary>
    protected PageTown mPageTown;
    /// <summary>
    /// Player whose town is shown; UpdateUI compares its faction with the local player's.
    /// </summary>
    protected BasePlayer mPlayerData;

    /// <summary>
    /// Handlers are registered here, before SetPageData. Any packet that arrives before then
    /// reaches handlers that dereference mPageTown while it is still null.
    /// </summary>
    void Awake()
    { 
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_ReceiveManyRewardAnsPacketId, new System.Action<PacketBase>(ReceiveManyRewardAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_NextStoryQeustAnsPacketId, new System.Action<PacketBase>(NextStoryQeustAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_RequestDailyAndRandomQuestListAnsPacketId, new System.Action<PacketBase>(RequestDailyAndRandomQuestListAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_RefreshRandomQuestAnsPacketId, new System.Action<PacketBase>(RefreshRandomQuestAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_UpdateRandomQuestInfoAnsPacketId, new System.Action<PacketBase>(UpdateRandomQuestInfoAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_UpdateQuestObjectiveCountAnsPacketId, new System.Action<PacketBase>(UpdateQuestObjectiveCountAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_UpdateQuestMissionPacketId, new System.Action<PacketBase>(UpdateQuestMissionPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_UpdateQuestConnectRewardAnsPacketId, new System.Action<PacketBase>(UpdateQuestConnectRewardAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_UpdateAchievementDataPacketId, new System.Action<PacketBase>(UpdateAchievementDataPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_FirstPaymentEventInfoAnsPacketId, new System.Action<PacketBase>(FirstPaymentEventInfoAnsPacketHandler));
        PacketHandler.SetPacketHandler(
           this, CGPacketId.GC_BillingPurchaseAnsPacketId, new System.Action<PacketBase>(BillingPurchaseAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_OutpostLoginAnsPacketId, new System.Action<PacketBase>(OutpostLoginAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CGPacketId.GC_ChangeOutpostChannelAnsPacketId, new System.Action<PacketBase>(ChangeOutpostChannelAnsPacketHandler));
        PacketHandler.SetPacketHandler(
            this, CFPacketId.FC_OutpostKickedNotifyPacketId, new System.Action<PacketBase>(FC_OutpostKickedNotifyPacketHandler));
    }

    /// <summary>
    /// Precondition: pageData must be a PageTown.PageTownData. With any other type the as-cast
    /// yields null and reading PlayerData throws NullReferenceException.
    /// </summary>
    public virtual void SetPageData(PageTown pageTown, PageBaseData pageData)
    {
        mPageTown = pageTown;
        mPlayerData = (pageData as PageTown.PageTownData).PlayerData;
    }

    /// <summary>
    /// Plain assignment replaces any earlier onClick delegate, so calling this twice does not
    /// double the handlers. Dispatch and friend are bound to private handlers; the rest go to
    /// virtual methods that do nothing here.
    /// </summary>
    public virtual void SetListener()
    {
        mPageTown.CharacterListener.onClick    = OnClickCharacter;
        mPageTown.TownMapListener.onClick      = OnClickTownMap;
        mPageTown.MoveOutpostListener.onClick  = OnClickMoveOutpost;

        mPageTown.FriendListener.onClick       = OnClickFriend;

        mPageTown.TownListener.onClick         = OnClickTownShortCut;
        mPageTown.OutpostListener.onClick      = OnClickOutpostShortCut;

        mPageTown.DispatchListener.onClick = OnClickDispatch;
    }

    public virtual void ResetUI()
    {
        // Shown in every lock state except HIDE, so a locked but visible shortcut stays on screen.
        mPageTown.TownListener.gameObject.SetActive(GContentLockHelper.GetContentsLockType(ContentsLock.TOWN_SHORTCUT) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
        mPageTown.OutpostListener.gameObject.SetActive(true);

        // The outpost login icon appears only while the current town is an outpost.
        mPageTown.OutpostLoginIconRoot.SafeSetActive(WorldMgr.Instance.CurrentTownType == TownType.Outpost);
    }

    public void UpdateUI() 
    {
        mPageTown.LobbyIconList.UpdateIcons();

        // Both conditions must hold; a lock state other than UNLOCK hides the button even when the
        // town level allows dispatch.
        bool isDispatchOpen = GDispatchHelper.IsDispatchOpen((short)Player.Instance.TownLevel) && (GContentLockHelper.GetContentsLockType(ContentsLock.DISPATCH) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);
        mPageTown.DispatchListener.SafeSetActive(isDispatchOpen);

        mPageTown.OutpostLoginIconRoot.UpdateIcon();
        // Runs after the dispatch button and outpost icon are toggled, so the grid lays out only
        // the visible children.
        mPageTown.BottomRightGrid.RepositionImmediately();

        M2.UI.UpdateTopBarUserInfo(mPlayerData);
        M2.UI.UpdateTopBarCostInfo(Player.Instance);

        UpdateCheck();

        // When the shown player's faction differs from the local player's, the town map page is
        // pushed straight away.
        if (mPlayerData.Faction != Player.Instance.Faction)
            M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapHostData());
    }

    /// <summary>
    /// Returns early if any of these singletons is missing. IndicatorMgr.Instance is not among
    /// them, yet the checks below use it.
    /// </summary>
    public virtual void UpdateCheck()
    {
        if (WorldMgr.Instance == null ||
            GGameServer.Instance == null ||
            NotifyMgr.Instance == null ||
            WorldMapController.Instance == null ||
            (Player.Instance == null))
            return;

        CheckMiniQuestInfo();
        CheckPaymentIndicator();
        CheckFriendIndicator();
        CheckCharacterIndicator();
        CheckTownMapIndicator();
    }

    void CheckPaymentIndicator()
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
    }

    void CheckCharacterIndicator()
    {
         if (NotifyMgr.Instance != null)
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
    }

    void CheckTownMapIndicator()
    {
         if (NotifyMgr.Instance != null)
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    /// <summary>
    /// Host pages override this to hide the panel instead, so every quest handler below behaves
    /// differently there.
    /// </summary>
    protected virtual void CheckMiniQuestInfo()
    {
        mPageTown.MiniQuestInfo.SetDirty();
    }

    protected void CheckFriendIndicator()
    {
        // A CGNewFriendMarkReqPacket is handed to TimeChecker with HandlePacket as the reply
        // callback. When SafeProcess returns false, the friend indicator is refreshed from local
        // state instead.
        bool isCheckTime = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_NEWMARK,
                                                    new CGNewFriendMarkReqPacket(),
                                                    HandlePacket,
                                                    30f);
        if (isCheckTime == false)
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
    }

    protected virtual void OnClickCharacter(GameObject obj) { }
    protected virtual void OnClickTownMap(GameObject obj) { }
    protected virtual void OnClickMoveOutpost(GameObject obj) { }
    protected virtual void OnClickTownShortCut(GameObject obj) { }
    protected virtual void OnClickOutpostShortCut(GameObject obj) { }


    private void OnClickDispatch(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Dispatch_Main, null);
    }

    private void OnClickFriend(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(SytaVia.ContentsLock.FRIEND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;
        M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, null);
    }

    /// <summary>
    /// The reply is one GCRequestAnsPacket that holds a list of results. Each result is routed by
    /// PacketId, and ids other than these two are skipped. The host's expired-town request also
    /// replies here.
    /// </summary>
    protected virtual void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < packet.ResultList.Count; i++)
        {
            PacketBase pb = packet.ResultList[i];
            switch (pb.PacketId)
            {
                case (ushort)CGPacketId.GC_NewFriendMarkAnsPacketId:
                    NewFriendMarkAnsPacketHandler(pb);
                    break;
                case (ushort)CGPacketId.GC_ExpiredTownSetNotiPacketId:
                    ExpiredTownSetNotiPacketHandler(pb);
                    break;
            }
        }
    }

    protected abstract void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket);

    /// <summary>
    /// NONE only refreshes the indicator. FRIENDLIST and ALL set the friend list flag and record
    /// the new friend ids. APPROVALWAIT and ALL set the approval flag. Any other value does
    /// nothing.
    /// </summary>
    void NewFriendMarkAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNewFriendMarkAnsPacket packet = recvedPacket as GCNewFriendMarkAnsPacket;
        switch (packet.NewFriendMark)
        {
            case NewFriendMark.NONE:
                IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
                break;
            case NewFriendMark.FRIENDLIST:
                IndicatorMgr.Instance.HasNotCheckedFriendList = true;
                mPlayerData.TryAddNewFriendIds(packet.NewFriendIdList);
                break;
            case NewFriendMark.APPROVALWAIT:
                IndicatorMgr.Instance.HasNotCheckedApprovalWait = true;
                break;
            case NewFriendMark.ALL:
                IndicatorMgr.Instance.HasNotCheckedFriendList = true;
                IndicatorMgr.Instance.HasNotCheckedApprovalWait = true;
                mPlayerData.TryAddNewFriendIds(packet.NewFriendIdList);
                break;
        }
    }

    void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveManyRewardAnsPacket packet = recvedPacket as GCReceiveManyRewardAnsPacket;
        // Refreshes only on success with at least one quest info; an empty list leaves the panel
        // as it is.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.QuestInfoList.Count > 0)
        {
            CheckMiniQuestInfo();
        }
    }

    void NextStoryQeustAnsPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    void RequestDailyAndRandomQuestListAnsPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    void RefreshRandomQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    void UpdateRandomQuestInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    void UpdateQuestObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    void UpdateQuestMissionPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();
    }

    private void UpdateAchievementDataPacketHandler(PacketBase recvedPacket)
    {
        CheckMiniQuestInfo();        
    }

    /// <summary>
    /// Marks only the quest indicator; the mini quest panel is not touched.
    /// </summary>
    void UpdateQuestConnectRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
    }

    /// <summary>
    /// Payment and billing answers refresh the lobby icons only on SUCCESS; on an error code the
    /// icons keep their state.
    /// </summary>
    public void FirstPaymentEventInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCFirstPaymentEventInfoAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mPageTown.LobbyIconList.UpdateIcons();
        }
    }

    public void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCBillingPurchaseAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mPageTown.LobbyIconList.UpdateIcons();
        }
    }

    /// <summary>
    /// Refreshes whatever the result; the channel change below refreshes only on success.
    /// </summary>
    public void OutpostLoginAnsPacketHandler(PacketBase recvedPacket)
    {
        mPageTown.OutpostLoginIconRoot.UpdateIcon();
    }

    public void ChangeOutpostChannelAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCChangeOutpostChannelAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mPageTown.OutpostLoginIconRoot.UpdateIcon();
        }
    }

    /// <summary>
    /// A kick notice refreshes the outpost login icon as well, with no condition.
    /// </summary>
    public void FC_OutpostKickedNotifyPacketHandler(PacketBase recvedPacket)
    {
        mPageTown.OutpostLoginIconRoot.UpdateIcon();
    }
}
