/*
 * Runs the friend page, with five tabs: friend list, approval wait, search, land event help and
 * practice. Clicking a tab calls OnChangeTab to switch the visible roots, clears that tab's id
 * list and sends a request through TimeChecker.SafeProcess; when SafeProcess reports no send, the
 * tab is redrawn at once from the data already cached in Player. Every server answer comes back
 * through HandlePacket, which hands each result to a handler that redraws the matching tab. The
 * friend list, approval wait and search tabs share FriendRecyclingContent and the public lists
 * below, so Type decides what that list shows. Search paging keeps its state in mLastSearchName
 * and mLastSearchIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using FriendData = M2Client.FriendData;
public class PageFriend : PageViewWithPageWindow {
    const float FRIEND_POINT_TIME_CHECK = 1.0f;
    /// <summary>
    /// Set by AllSendFriendPointCheck and read by OnClickAllGiveFriendPoint; true once at least one
    /// friend's next reset time after their last friendship point is already past.
    /// </summary>
    bool mAllSendCheck = false;
    public UITab FriendListTab;
    public UITab ApprovalWaitTab;
    public UITab SearchTab;
    public UITab HelpTab;
    public UITab PracticeTab;
    public UIIndicator FriendListIndicator;
    public UIIndicator ApprovalWaitIndicator;
    public UIIndicator HelpIndicator;
    public GameObject FriendRoot;
    public GameObject HelpRoot;
    public UIFriendPractice PracticeRoot;
    public GameObject TopContent;
    public GameObject SearchRoot;
    public UIInput NameInput;
    public UIEventListener SearchListener;
    public GameObject CountRoot;
    public UILabel CountLabel;
	public UIEventListener AllGiveFriendPointListener;
	public UIEventListener DeleteListener;
	public UIEventListener DeleteCancelListener;
	public UIEventListener ShopListener;
    public UIEventListener RefreshListener;
    public GameObject FriendContent; 
    public UIRecyclingContent FriendRecyclingContent;
    public UIRecyclingContent HelpContent;
    public UILabel NoFriend;
    public UILabel NoApprovalWait;
    public UILabel NoSearchResult;
	public GameObject NoLandEventHelp;
	public UILabel FriendRequestTopLabel;
    /// <summary>
    /// The current tab; SetPageData sets it before enable and ResetUI then opens whichever tab it
    /// names.
    /// </summary>
    [System.NonSerialized] public TabType Type = TabType.FRIENDLIST_TAB;
    [System.NonSerialized] public bool DeleteState = false;
    /// <summary>
    /// Set when a search page comes back with fewer than 10 users, or when the list holds
    /// recommendations rather than search results.
    /// </summary>
    [System.NonSerialized] public bool LastSearchEnd = false;
    /// <summary>
    /// Page number of the current search; 0 means a fresh search, so its answer clears SearchList
    /// and resets the scroll position.
    /// </summary>
    short mLastSearchIndex = 0;
    /// <summary>
    /// Filled only by search and recommendation answers, and skips anyone who is already a friend.
    /// </summary>
    [System.NonSerialized] public List<FriendData> SearchList = new List<FriendData>();
    [System.NonSerialized] public List<long> FriendList = new List<long>();
    [System.NonSerialized] public List<long> ApprovalFriendList = new List<long>();   
    /// <summary>
    /// The name sent with the first page of a search, reused for later pages so that typing in the
    /// input does not change a search already being paged.
    /// </summary>
    string mLastSearchName= string.Empty;
    [System.NonSerialized] public bool IsRecommend = false;
    /// <summary>
    /// Rebuilt by UpdateLandEventDiplayList each time the help tab is drawn.
    /// </summary>
    [System.NonSerialized] public List<LandEventData> LandEventDisplayList = new List<LandEventData>();
    [System.NonSerialized] public bool IsMyLandEvent = false;
    /// <summary>
    /// Result of the last input check in OnChangeSearch; it drives whether the search button is
    /// enabled.
    /// </summary>
    bool mUsableName = false;

    /// <summary>
    /// Opening arguments for this page: the tab to show first, and whether every other tab is
    /// disabled.
    /// </summary>
    public class PageData : PageBaseData {
        public PageData(TabType type, bool onlyUseSelectedTab = false) : base(UIPageKind.Page_Friend_Main) { 
            Type = type; 
            OnlyUseSelectedTab = onlyUseSelectedTab;
        }
        public TabType Type { get; private set; }
        public bool OnlyUseSelectedTab { get; private set; }
    }

    public enum TabType {
        FRIENDLIST_TAB = 0,
        APPROVALWAIT_TAB = 1,
        SEARCH_TAB = 2,
        HELP_TAB = 3,
        PRACTICE_TAB = 4,
    }

    #region 기본 인터페이스 구현
    public override UIPageKind GetPageKind() { return UIPageKind.Page_Friend_Main; }

    public override UIWebHelpKind[] WebHelpKind { get { return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_COMM_01, UIWebHelpKind.PRATICE_BATTLE_01 }; } }

    /// <summary>
    /// Re-enables all tabs and the shop button before reading the data, so a restricted earlier
    /// opening does not carry over. A null pageData, or one of another type, leaves the friend list
    /// tab selected. With OnlyUseSelectedTab only the chosen tab stays enabled, and the help tab
    /// also disables the shop button.
    /// </summary>
    public override void SetPageData(PageBaseData pageData) {
        Type = TabType.FRIENDLIST_TAB;
        FriendListTab.Enable = true;
        ApprovalWaitTab.Enable = true;
        SearchTab.Enable = true;
        HelpTab.Enable = true;
        PracticeTab.Enable = true;
        GUIHelper.UpdateButtonEnable(ShopListener, true);

        if (pageData == null) return;
        PageData data = pageData as PageData;
        if (data == null) return;

        Type = data.Type;
        if (data.OnlyUseSelectedTab) {
            bool friendListTab = (Type == TabType.FRIENDLIST_TAB);
            bool apprivalWaitTab = (Type == TabType.APPROVALWAIT_TAB);
            bool searchTab = (Type == TabType.SEARCH_TAB);
            bool helpTab = (Type == TabType.HELP_TAB);
            bool practiceTab = (Type == TabType.PRACTICE_TAB);
            FriendListTab.Enable = friendListTab;
            ApprovalWaitTab.Enable = apprivalWaitTab;
            SearchTab.Enable = searchTab;
            HelpTab.Enable = helpTab;
            PracticeTab.Enable = practiceTab;
            if (helpTab) {
                GUIHelper.UpdateButtonEnable(ShopListener, false);
            }
        }
    }

    /// <summary>
    /// ResetUI opens the tab named by Type first; the land event share list is then requested with
    /// LandEventHelpListImmUpdate already set, and its answer redraws the help tab only if that tab
    /// is showing.
    /// </summary>
    public override void OnPostEnable() {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
        ResetUI();
        Player.Instance.LandEventHelpListImmUpdate = true;
        CGLoadLandEventShareReqPacket packet = new CGLoadLandEventShareReqPacket();
        TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_LAND_HELP_LIST, packet, HandlePacket);
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// On close, new friend ids and both unchecked flags are cleared, so the friend indicators no
    /// longer count what was on screen.
    /// </summary>
    public override void OnPostDisable() {
        Player.Instance.GetPcData().NewFriendPcIds.Clear();
        IndicatorMgr.Instance.HasNotCheckedFriendList = false;   
        IndicatorMgr.Instance.HasNotCheckedApprovalWait = false;   
    }

    public override UIEventListener.VoidDelegate CloseCallback { get { return OnClickClose; } }
    #endregion

    #region Unity Object 이벤트 연결
    /// <summary>
    /// Hands the three tab indicators to IndicatorMgr and pins each one to the top right of its
    /// tab. Focus info is given the delete button as index 0 and the five tabs as indices 1 to 5 in
    /// tab order. All button handlers are wired here, and the name input is hooked so the search
    /// button follows each edit.
    /// </summary>
    void Awake() {
        IndicatorMgr.Instance.FriendListIndicator = FriendListIndicator;
        IndicatorMgr.Instance.FriendApprovalWaitIndicator = ApprovalWaitIndicator;
        IndicatorMgr.Instance.FriendLandEventHelpTabIndicator = HelpIndicator;
        FriendListIndicator.UpdateIndicatorPos(FriendListTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        ApprovalWaitIndicator.UpdateIndicatorPos(ApprovalWaitTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        HelpIndicator.UpdateIndicatorPos(HelpTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);

        UIFocusInfo.SetFocusInfo(DeleteListener, UIFocusKind.FRIEND_DELETE_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(FriendListTab.EventListener, UIFocusKind.COMMUNITY_TAB, 1);
        UIFocusInfo.SetFocusInfo(ApprovalWaitTab.EventListener, UIFocusKind.COMMUNITY_TAB, 2);
        UIFocusInfo.SetFocusInfo(SearchTab.EventListener, UIFocusKind.COMMUNITY_TAB, 3);
        UIFocusInfo.SetFocusInfo(HelpTab.EventListener, UIFocusKind.COMMUNITY_TAB, 4);
        UIFocusInfo.SetFocusInfo(PracticeTab.EventListener, UIFocusKind.COMMUNITY_TAB, 5);

        FriendListTab.EventListener.onClick = OnClickFriendListTab;
        ApprovalWaitTab.EventListener.onClick = OnClickApprovalWaitTab;
        SearchTab.EventListener.onClick = OnClickSearchTab;
        HelpTab.EventListener.onClick = OnClickHelp;
        PracticeTab.EventListener.onClick = OnClickPractice;
		AllGiveFriendPointListener.onClick = OnClickAllGiveFriendPoint;
        DeleteListener.onClick = OnClickDeleteState;
        DeleteCancelListener.onClick = OnClickDeleteStateCancel;
        SearchListener.onClick = OnClickSearch;
        ShopListener.onClick = OnClickShop;
        RefreshListener.onClick = OnClickRefresh;

        M2Util.SetInput(NameInput, InputType.SEARCH_PC);
        NameInput.AddOnChangeAction(OnChangeSearch);
    }
    #endregion
    
    /// <summary>
    /// Drops every search and list state, then reopens the tab in Type, which falls back to the
    /// friend list. The shop button is hidden only when the COINSHOP lock state is HIDE.
    /// </summary>
    void ResetUI() {
        LastSearchEnd = false;
        mLastSearchIndex = 0;
        mLastSearchName = string.Empty;
        NameInput.value = string.Empty;
        IsRecommend = false;
        SearchList.Clear();
        FriendList.Clear();
        ApprovalFriendList.Clear();

        switch (Type) {
        case TabType.FRIENDLIST_TAB: OnClickFriendListTab(null); break;
        case TabType.APPROVALWAIT_TAB: OnClickApprovalWaitTab(null); break;
        case TabType.SEARCH_TAB: OnClickSearchTab(null); break;
        case TabType.HELP_TAB: OnClickHelp(null); break;
        case TabType.PRACTICE_TAB: OnClickPractice(null); break;
        default: OnClickFriendListTab(null); break;
        }

        bool contentLock = GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.COINSHOP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        ShopListener.SafeSetActive(!contentLock);
    }

    /// <summary>
    /// Disables the refresh button for about three seconds of frame time. nowTime starts at one
    /// frame's deltaTime and grows by deltaTime each frame, so at 60 frames per second the loop
    /// runs about 180 frames before the button is enabled again.
    /// </summary>
    IEnumerator RefreshTimeCheck() {
        GUIHelper.UpdateButtonEnable(RefreshListener, false);
        float nowTime = Time.deltaTime;
        while (nowTime < 3f) {
            nowTime += Time.deltaTime;
            yield return null;
        }
        GUIHelper.UpdateButtonEnable(RefreshListener, true);
        yield return null;
    }

    void UpdateCountUI() { 
        // Shows the count as current over maximum, for example "12/50" for 12 friends against a
        // limit of 50.
        CountLabel.text = string.Format("{0}/{1}", Player.Instance.GetFriendCount(), M2SharedConfig.Instance.MAX_FRIEND_COUNT); 
    }

    /// <summary>
    /// Replaces FriendList with Player's friend ids. With no friends it disables give-all and
    /// delete and leaves delete mode; otherwise it recomputes mAllSendCheck. A resetPosition of
    /// true re-sorts and resets the list, while false keeps the scroll and fits it to the new
    /// count, so deleting or giving points does not make the list jump.
    /// </summary>
    void UpdateFriendListUI(bool resetPosition=true) {
        UpdateCountUI();
        FriendList = Player.Instance.GetFriendPcDbIdList();
        if (Player.Instance.GetFriendCount() == 0) {
			GUIHelper.UpdateButtonEnable(AllGiveFriendPointListener, false);
            NoFriend.gameObject.SetActive(true);
            DeleteState = false;
            DeleteListener.gameObject.SetActive(true);
            DeleteCancelListener.gameObject.SetActive(false);
			GUIHelper.UpdateButtonEnable(DeleteListener, false);
		} else {
			GUIHelper.UpdateButtonEnable(AllGiveFriendPointListener, true);
            NoFriend.gameObject.SetActive(false);
			GUIHelper.UpdateButtonEnable(DeleteListener, true);
            AllSendFriendPointCheck();
        }
        // Either way, new friend ids and the unchecked flag are cleared below, because the list
        // has now been seen.
        if (resetPosition) FriendRecyclingContent.SortAlphabetically();
        else GUIHelper.AdjustScrollView(FriendRecyclingContent, Player.Instance.GetFriendCount());

        Player.Instance.GetPcData().NewFriendPcIds.Clear();
        IndicatorMgr.Instance.HasNotCheckedFriendList = false;   
    }

    /// <summary>
    /// Same pattern as UpdateFriendListUI, but for pending approvals; false is used after approving
    /// or refusing so the scroll stays where the user was.
    /// </summary>
    void UpdateApprovalWaitUI(bool resetPosition) {
        UpdateCountUI();
        ApprovalFriendList = Player.Instance.GetApprovalFriendPcDbIdList();
        if (Player.Instance.GetApprovalFriendCount() == 0) {
            NoApprovalWait.gameObject.SetActive(true);
        } else {
            NoApprovalWait.gameObject.SetActive(false);
        }
        if (resetPosition) FriendRecyclingContent.SortAlphabetically();
        else GUIHelper.AdjustScrollView(FriendRecyclingContent, Player.Instance.GetApprovalFriendCount());
        IndicatorMgr.Instance.HasNotCheckedApprovalWait = false;
    }

    /// <summary>
    /// Redraws rows from SearchList without changing it. OnChangeSearch then re-checks the typed
    /// name, so the search button state stays correct after a redraw.
    /// </summary>
    void UpdateSearchUI(bool resetPosition) {
        UpdateCountUI();
        if (resetPosition) FriendRecyclingContent.SortAlphabetically();
        else FriendRecyclingContent.ResetChild();
        OnChangeSearch();
    }

	/// <summary>
	/// Rebuilds the display list before drawing, so the empty notice reflects the current help and
	/// own events.
	/// </summary>
	void UpdateHelpUI(bool resetPosition) {
		UpdateLandEventDiplayList();

		if (resetPosition) HelpContent.SortAlphabetically();
		else HelpContent.ResetChild();

		if (LandEventDisplayList.Count <= 0) {
       		NoLandEventHelp.SetActive(true);
		}
		else {
			NoLandEventHelp.SetActive(false);
		}
	}

	/// <summary>
	/// Copies Player's help list and adds the player's own event, if any. That event gets
	/// SimplePcData built from Player so its row can show owner data like the others. The sort
	/// compares IsMine first and ExpiredTime second.
	/// </summary>
	void UpdateLandEventDiplayList() {
		LandEventDisplayList.Clear();
		IsMyLandEvent = false;

		var helpEventList = Player.Instance.LandEventHelpList;		
		for (int i = 0; i < helpEventList.Count; i++) {
			LandEventDisplayList.Add(helpEventList[i]);
		}
		//MY EVENT WILL BE SHOWED IN FIRST TIME
		var myEvent = Player.Instance.GetLandEventData();
		if (myEvent != null) {
			myEvent.SimplePcData = new M2Client.SimplePcData(Player.Instance);
			IsMyLandEvent = true;
			LandEventDisplayList.Add(myEvent);
		}

		if (LandEventDisplayList.Count > 0) {
            LandEventDisplayList.Sort(Player.Instance.GetLandEventDataComparisonByExpiredTime(new LandEventSortType[] { LandEventSortType.IsMine, LandEventSortType.ExpiredTime }));
        }
    }

    /// <summary>
    /// Enters delete mode by swapping the delete button for the cancel button; ResetChild redraws
    /// the rows with DeleteState now set.
    /// </summary>
    void OnClickDeleteState(GameObject obj) { 
        DeleteState = true; 
        DeleteListener.gameObject.SetActive(false);
        DeleteCancelListener.gameObject.SetActive(true);
        FriendRecyclingContent.ResetChild();// 중앙 정렬을 위한 업데이트
    }

	void OnClickDeleteStateCancel(GameObject obj) {
		DeleteState = false;
		DeleteListener.gameObject.SetActive(true);
		DeleteCancelListener.gameObject.SetActive(false);
		FriendRecyclingContent.ResetChild(); // 중앙 정렬을 위한 업데이트
	}

    /// <summary>
    /// FriendList is cleared before the sort, so the list redraws empty until the answer arrives. A
    /// sent request is answered through HandlePacket into UpdateFriendListUI; otherwise the cached
    /// friends are drawn at once.
    /// </summary>
    void OnClickFriendListTab(GameObject obj) {
        Type = TabType.FRIENDLIST_TAB;
		OnChangeTab();
		FriendList.Clear();
		FriendRecyclingContent.SortAlphabetically();

        //쿨타임에 걸린시간에 대한 검사
        CGSendFriendListReqPacket packet = new CGSendFriendListReqPacket();
        bool isSend = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_LIST, packet, HandlePacket);
        if (!isSend) UpdateFriendListUI();
    }

    /// <summary>
    /// Same flow as the friend list tab, with the pending-approval request and its own time check
    /// type.
    /// </summary>
    void OnClickApprovalWaitTab(GameObject obj) {
        Type = TabType.APPROVALWAIT_TAB;
        OnChangeTab();
        ApprovalFriendList.Clear();
        FriendRecyclingContent.SortAlphabetically();
        CGSendApprovalFriendListReqPacket packet = new CGSendApprovalFriendListReqPacket();
        bool isSend = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_APPROVAL_WAIT_LIST, packet, HandlePacket);
        if (!isSend) UpdateApprovalWaitUI(true);
    }

    /// <summary>
    /// Clears search state the same way ResetUI does and enables refresh. It asks for
    /// recommendations with an extra 300f argument to SafeProcess; when nothing is sent, the cached
    /// Player.FriendRecommendList is shown instead.
    /// </summary>
    void OnClickSearchTab(GameObject obj) {
        Type = TabType.SEARCH_TAB;
		OnChangeTab();
		LastSearchEnd = false;
		mLastSearchIndex = 0;
		mLastSearchName = string.Empty;
		NameInput.value = string.Empty;
        IsRecommend = false;
		SearchList.Clear();
		FriendRecyclingContent.SortAlphabetically();

        GUIHelper.UpdateButtonEnable(RefreshListener, true);
        CGFriendRecommendListReqPacket packet = new CGFriendRecommendListReqPacket();
        bool isSend = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_RECOMMEND_LIST, packet, HandlePacket, 300f);
        if (isSend == false) {
            SetSearchListByFriendRecommendList();
            UpdateSearchUI(true);
        }
    }

	/// <summary>
	/// The help tab sends no request here; it draws from Player's land event lists, which
	/// OnPostEnable and the share answers keep current.
	/// </summary>
	void OnClickHelp(GameObject obj) {
		Type = TabType.HELP_TAB;
		OnChangeTab();
       
        UpdateHelpUI(true);
	}

    /// <summary>
    /// The practice tab hands all of its content to PracticeRoot.Initialize.
    /// </summary>
    void OnClickPractice(GameObject obj) {
        Type = TabType.PRACTICE_TAB;
		OnChangeTab();

		PracticeRoot.Initialize();
	}

    /// <summary>
    /// Builds SearchList from Player's recommendations, skipping anyone already a friend. It marks
    /// the list as recommendations and as complete, since there are no further pages.
    /// </summary>
    void SetSearchListByFriendRecommendList() {
        SearchList.Clear();
        List<FriendData> friendRecommendList = Player.Instance.FriendRecommendList;
        for (int i = 0; i < friendRecommendList.Count; i++) {
            if (Player.Instance.IsFriend(friendRecommendList[i].Id)) continue;
            SearchList.Add(friendRecommendList[i]);
        }
        IsRecommend = true;
        LastSearchEnd = true;
    }

    /// <summary>
    /// Leaves delete mode and shows FriendRoot for the three tabs that share
    /// FriendRecyclingContent. It hides every empty-state notice; each tab's update method turns on
    /// its own notice again.
    /// </summary>
    void OnChangeTab() {
        DeleteState = false;
        bool isFriendListTab = (Type == TabType.FRIENDLIST_TAB);
        bool isApprovalWaitTab = (Type == TabType.APPROVALWAIT_TAB);
        bool isSearchTab = (Type == TabType.SEARCH_TAB);
        bool isHelpTab = (Type == TabType.HELP_TAB);
        bool isPractice = (Type == TabType.PRACTICE_TAB);

		FriendRoot.SetActive(isSearchTab || isApprovalWaitTab || isFriendListTab);
		HelpRoot.SetActive(isHelpTab);
        SearchRoot.SetActive(isSearchTab);
        CountRoot.SetActive(true);
        AllGiveFriendPointListener.gameObject.SetActive(isFriendListTab);   
        DeleteListener.gameObject.SetActive(isFriendListTab);
        DeleteCancelListener.gameObject.SetActive(false);
		FriendRequestTopLabel.gameObject.SetActive(isApprovalWaitTab);
        PracticeRoot.SafeSetActive(isPractice);
        RefreshListener.SafeSetActive(isSearchTab);
        FriendListTab.Value = isFriendListTab;
        ApprovalWaitTab.Value = isApprovalWaitTab;
        SearchTab.Value = isSearchTab;
        HelpTab.Value = isHelpTab;
        PracticeTab.Value = isPractice;
        NoFriend.gameObject.SetActive(false);
        NoApprovalWait.gameObject.SetActive(false);
        NoSearchResult.gameObject.SetActive(false);
		NoLandEventHelp.gameObject.SetActive(false);
	}

    /// <summary>
    /// Stops at the first friend whose next reset time, derived by TimeUtil from
    /// LastUpdateFriendShipPointTime, is earlier than now; if no friend qualifies, the flag stays
    /// false.
    /// </summary>
    void AllSendFriendPointCheck() {
        mAllSendCheck = false;
        for (int i = 0; i < Player.Instance.GetFriendCount(); i++) {
            FriendData friendData = Player.Instance.GetFriendDataByIndex(i);
            DateTime nextResetTime = TimeUtil.GetNextResetTime03HourUtc(friendData.LastUpdateFriendShipPointTime);
            if (nextResetTime < TimeUtil.GetCurrentDateTime()) {
                mAllSendCheck = true;
                break;
            }
        }
    }

    void OnClickClose(GameObject obj) { M2.UI.PopAdditivePage(UIPageKind.Page_Friend_Main); }

    /// <summary>
    /// The friend's id is read from the row when the dialog is opened, so the confirmation deletes
    /// that friend even if the row is redrawn or the page closed under the dialog.
    /// </summary>
    public void OnClickDelete(GameObject obj) {
        long targetPcId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
        SystemDialogData data = new SystemDialogData(
                    M2Util.OutputString(M2StrID.MESSAGE_ASK_DELETE_FRIEND, StringType.UI), DialogButtonType.TWO_BUTTON,
                    DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                    delegate(GameObject dialogType) {
                        CGDeleteFriendReqPacket packet = new CGDeleteFriendReqPacket();
                        packet.TargetPcId = targetPcId; 
                        // The answer goes through HandlePacket to DeleteFriendAnsPacketHandler,
                        // which redraws the friend list and keeps its scroll.
                        GGameServer.Instance.Send(packet, HandlePacket);
                        return;
                    });
        NotifyMgr.Instance.AddNotifyData(data);
    }

    /// <summary>
    /// Sent without an answer handler, so this page does not redraw after a visit.
    /// </summary>
    public void OnClickVisit(GameObject obj) {
        long targetPcId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
        CGVisitReqPacket packet = new CGVisitReqPacket();
        packet.TargetPcId = targetPcId;
        GGameServer.Instance.Send(packet);
    }

	/// <summary>
	/// A successful answer redraws the approval list without resetting the scroll.
	/// </summary>
	public void OnClickApproval(GameObject obj) {
        long targetPcId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
		CGApprovalFriendReqPacket packet = new CGApprovalFriendReqPacket();
        packet.TargetPcId = targetPcId;
		GGameServer.Instance.Send(packet, HandlePacket);
	}

	/// <summary>
	/// Handled like approval: only a successful answer redraws the list, and the scroll is kept.
	/// </summary>
	public void OnClickRefuse(GameObject obj) {
        long targetPcId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
		CGRefuseFriendReqPacket packet = new CGRefuseFriendReqPacket();
        packet.TargetPcId = targetPcId;
        GGameServer.Instance.Send(packet, HandlePacket);
	}

    /// <summary>
    /// Blocks the request with an error dialog when the input check fails, or with a restriction
    /// dialog when the name contains a restricted word. Otherwise it starts a new search from page
    /// 0.
    /// </summary>
    void OnClickSearch(GameObject obj) {
        string name = NameInput.value;
        ContentsErrorCode errorCode = M2Util.CheckInputString(name, InputType.PC);
        if (errorCode != ContentsErrorCode.SUCCESS) {
            NotifyMgr.Instance.AddSystemErrorDialog(errorCode);
            return;
        }

        if (M2Util.HasInputRestriction(InputRestrictionType.NAME, ref name)) {
            SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.MENUBG_CLASSNAMELABEL, StringType.UI)), DialogButtonType.ONE_BUTTON, DialogType.NORMAL);
            NotifyMgr.Instance.AddNotifyData(data);
            return;
        }
        SendSearch(false);
    }

    /// <summary>
    /// Opens the coin shop on its friend category only when the lock state is UNLOCK; any other
    /// state returns without opening it.
    /// </summary>
    void OnClickShop(GameObject obj) {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.COINSHOP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) 
        { 
            return; 
        }
        M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, new PageCoinShop.PageData(ShopCategoryType.FRIEND, 0, null));
    }

    /// <summary>
    /// Unlike the tab click, this sends without a time check; after a successful answer
    /// RefreshTimeCheck disables the button for about three seconds.
    /// </summary>
    void OnClickRefresh(GameObject obj) {
        CGFriendRecommendListReqPacket packet = new CGFriendRecommendListReqPacket();
        GGameServer.Instance.Send(packet, HandlePacket);
    }

	/// <summary>
	/// Does nothing if the clicked row has no UILandEventHelpBundleData. The answer opens party
	/// setting or shows an error.
	/// </summary>
	public void OnClickLandEventHelpBattle(GameObject obj) {
		UILandEventHelpBundleData data = obj.GetComponentInParent<UILandEventHelpBundleData>();
		if (data != null) {
            CGLoadLandEventShareOneReqPacket packet = new CGLoadLandEventShareOneReqPacket();
			packet.OwnerId = data.LandOwnerId;
			packet.LandEventSequence = data.LandEventSequence;
			GGameServer.Instance.Send(packet, HandlePacket);
		}
	}

    /// <summary>
    /// Recomputes mUsableName from the same input check that OnClickSearch uses, so the button is
    /// enabled only for names that would pass.
    /// </summary>
    void OnChangeSearch() {
        string name = NameInput.value;
        ContentsErrorCode errorCode = M2Util.CheckInputString(name, InputType.PC);
        if (errorCode == ContentsErrorCode.SUCCESS) mUsableName = true;
        else mUsableName = false;
        UpdateSearchButton();
    }

    void UpdateSearchButton() { 
        GUIHelper.UpdateButtonEnable(SearchListener, mUsableName); 
    }

    /// <summary>
    /// Requests the next page of the last search, using the stored name.
    /// </summary>
    public void OnEndSearchList() {
        SendSearch(true);
    }

    /// <summary>
    /// A new search stores the typed name, resets the index to 0 and clears the list; a next-page
    /// call only increments the index. For example, searching "abc" sends index 0, and two later
    /// next-page calls send indices 1 and 2, still with "abc".
    /// </summary>
    void SendSearch(bool nextSearch) {
        IsRecommend = false;
        if (nextSearch) {
            mLastSearchIndex++;
        } else {
            LastSearchEnd = false;
            mLastSearchName = NameInput.value;
            mLastSearchIndex = 0;
            SearchList.Clear();
        }
        CGSearchFriendReqPacket packet = new CGSearchFriendReqPacket();
        packet.Name = mLastSearchName;
        packet.Index = mLastSearchIndex;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// The answer redraws search rows in place for success, and also for the already-waiting and
    /// other-side-full errors.
    /// </summary>
    public void OnClickRequest(GameObject obj) {
        long targetPcId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
        CGRequestFriendReqPacket packet = new CGRequestFriendReqPacket();
        packet.TargetPcId = targetPcId;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

	/// <summary>
	/// With nobody eligible it shows a notice and sends nothing. Otherwise the answer redraws the
	/// friend list, which recomputes mAllSendCheck.
	/// </summary>
	void OnClickAllGiveFriendPoint(GameObject obj) {
        if (mAllSendCheck == true) {
            CGGiveAllFriendShipPointReqPacket packet = new CGGiveAllFriendShipPointReqPacket();
            GGameServer.Instance.Send(packet, HandlePacket);
        } else {
            //모든 친구에게 준 상태 입니다.
            string sendMessage = M2Util.OutputStringFormat(M2StrID.FRIEND_NOT_GIVE_POINT_MESSAGE);
            SystemMessageData systemMessageData = new SystemMessageData(sendMessage, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(systemMessageData);
        }
	}

	/// <summary>
	/// The answer shows a sent message when the friend is found in Player data, and always redraws
	/// the list.
	/// </summary>
	public void OnClickGiveFriendPoint(GameObject obj) {
        long friendDbId = obj.GetComponentInParent<UIFriendBundleData>().PcDbId;
		CGGiveFriendShipPointReqPacket packet = new CGGiveFriendShipPointReqPacket();
        packet.FriendId = friendDbId;
        GGameServer.Instance.Send(packet, HandlePacket);
	}
    
    /// <summary>
    /// One answer can carry several results; each is handed out in order by its packet id, and ids
    /// not listed here are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket) {
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < packet.ResultList.Count; i++) {
            PacketBase result = packet.ResultList[i]; 
            switch ((CGPacketId)result.PacketId) {
            case CGPacketId.GC_SendFriendListDataAnsPacketId: SendFrienListDataAnsPacketHandler(result); break;
            case CGPacketId.GC_SendApprovalFriendListDataAnsPacketId: SendApprovalFrienListDataAnsPacketHandler(result); break;
            case CGPacketId.GC_DeleteFriendAnsPacketId: DeleteFriendAnsPacketHandler(result); break;
            case CGPacketId.GC_ApprovalFriendAnsPacketId: ApprovalFriendAnsPacketHandler(result); break;
            case CGPacketId.GC_RefuseFriendAnsPacketId: RefuseFriendAnsPacketHandler(result); break;
            case CGPacketId.GC_SearchFriendDataAnsPacketId: SearchFriendDataAnsPacketHandler(result); break;
            case CGPacketId.GC_SearchFriendAnsPacketId: SearchFriendAnsPacketHandler(result); break;
            case CGPacketId.GC_RequestFriendAnsPacketId: RequestFriendAnsPacketHandler(result); break;
            case CGPacketId.GC_FriendRecommendListAnsPacketId: FriendRecommendListAnsPacketHandler(result); break;
            case CGPacketId.GC_GiveFriendShipPointAnsPacketId: GiveFriendShipPointAnsPacketHandler(result); break;
            case CGPacketId.GC_GiveAllFriendShipPointAnsPacketId: GiveAllFriendShipPointAnsPacketHandler(result); break;
			case CGPacketId.GC_LoadLandEventShareAnsPacketId: LoadLandEventShareAnsPacketHandler(result); break;
			case CGPacketId.GC_LoadLandEventShareOneAnsPacketId: LoadLandEventShareOneAnsPacketHandler(result); break;
			}
        }
    }

    void SendFrienListDataAnsPacketHandler(PacketBase recvedPacket) { UpdateFriendListUI(); }

    void SendApprovalFrienListDataAnsPacketHandler(PacketBase recvedPacket) { UpdateApprovalWaitUI(true); }

    /// <summary>
    /// A target that is no longer found also redraws the list, since that friend is gone either
    /// way.
    /// </summary>
    void DeleteFriendAnsPacketHandler(PacketBase recvedPacket) {
        GCDeleteFriendAnsPacket packet = (recvedPacket as GCDeleteFriendAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS || packet.ErrorCode == ContentsErrorCode.FRIEND_TARGET_NOT_FOUND) {
            UpdateFriendListUI(false);
        }
    }

    void ApprovalFriendAnsPacketHandler(PacketBase recvedPacket) {
        GCApprovalFriendAnsPacket packet = (recvedPacket as GCApprovalFriendAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            UpdateApprovalWaitUI(false);
        }
    }

    void RefuseFriendAnsPacketHandler(PacketBase recvedPacket) {
        GCRefuseFriendAnsPacket packet = (recvedPacket as GCRefuseFriendAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            UpdateApprovalWaitUI(false);
        }
    }

    /// <summary>
    /// A page-0 answer replaces the list; later pages append to it. A page of fewer than 10 users
    /// ends paging: 10 users leave more pages possible, 7 do not. Users already in the list or
    /// already friends are skipped. The sort uses a one-element array holding the default
    /// FriendSortType value, and the scroll resets only on page 0.
    /// </summary>
    void SearchFriendDataAnsPacketHandler(PacketBase recvedPacket) {
        GCSearchFriendDataAnsPacket packet = (recvedPacket as GCSearchFriendDataAnsPacket);
        if (mLastSearchIndex == 0) SearchList.Clear();
        if (packet.SearchUserList != null) {
            if (packet.SearchUserList.Count < 10) LastSearchEnd = true;
            for (int i = 0; i < packet.SearchUserList.Count; ++i) {
                if (SearchList.Exists(delegate(FriendData x) { return x.Id == packet.SearchUserList[i].Id; })) continue;
                if (Player.Instance.IsFriend(packet.SearchUserList[i].Id)) continue;
                SearchList.Add(new FriendData(packet.SearchUserList[i]));
            }
        }
        SearchList.Sort(Player.Instance.GetFriendComparison(new FriendSortType[1]));
        if (SearchList.Count == 0) NoSearchResult.gameObject.SetActive(true);
        else NoSearchResult.gameObject.SetActive(false);
        UpdateSearchUI(mLastSearchIndex == 0);
    }

    void SearchFriendAnsPacketHandler(PacketBase recvedPacket) {
        GCSearchFriendAnsPacket packet = (recvedPacket as GCSearchFriendAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {}
    }

    /// <summary>
    /// These three results change how the requested user's row is shown, so the rows are redrawn
    /// without moving the scroll.
    /// </summary>
    void RequestFriendAnsPacketHandler(PacketBase recvedPacket) {
        GCRequestFriendAnsPacket packet = (recvedPacket as GCRequestFriendAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS || packet.ErrorCode == ContentsErrorCode.FRIEND_APPROVALWAIT || packet.ErrorCode == ContentsErrorCode.FRIEND_ANOTHERSIDE_FULL) {
            UpdateSearchUI(false);
        }
    }

    /// <summary>
    /// Only a successful answer replaces the list; it then shows the empty notice if no
    /// recommendation remains and starts the refresh cooldown.
    /// </summary>
    void FriendRecommendListAnsPacketHandler(PacketBase recvedPacket) {
        GCFriendRecommendListAnsPacket packet = (recvedPacket as GCFriendRecommendListAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            SetSearchListByFriendRecommendList();
            UpdateSearchUI(true);
            if (SearchList.Count == 0) NoSearchResult.gameObject.SetActive(true);
            else NoSearchResult.gameObject.SetActive(false);
            
            StartCoroutine(RefreshTimeCheck());
        }
    }

    /// <summary>
    /// The lookup is done before the error check, so a message needs both success and a friend
    /// still present in Player data.
    /// </summary>
    void GiveFriendShipPointAnsPacketHandler(PacketBase recvedPacket) {
        GCGiveFriendShipPointAnsPacket packet = (recvedPacket as GCGiveFriendShipPointAnsPacket);
        FriendData data = Player.Instance.GetFriendDataByDbId(packet.FriendId);

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && data != null) {
            //[0]에게 우정포인트를 보냈습니다.
            string sendMessage = M2Util.OutputStringFormat(M2StrID.FRIEND_GIVE_POINT_MESSAGE, data.Name);
            SystemMessageData systemMessageData = new SystemMessageData(sendMessage, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(systemMessageData);
        }
        UpdateFriendListUI(false);
    }

    void GiveAllFriendShipPointAnsPacketHandler(PacketBase recvedPacket) { 
        UpdateFriendListUI(false); 
    }

	/// <summary>
	/// The list is only redrawn while the help tab is showing; on other tabs the data is picked up
	/// when OnClickHelp runs.
	/// </summary>
	void LoadLandEventShareAnsPacketHandler(PacketBase recvPacket) {
		GCLoadLandEventShareAnsPacket packet = (recvPacket as GCLoadLandEventShareAnsPacket);
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            if (Type == TabType.HELP_TAB) {
                HelpContent.SortAlphabetically();
                UpdateHelpUI(true);
            } 
        }
    }

	/// <summary>
	/// On success, an event that is no longer available shows an ended dialog; otherwise party
	/// setting opens with the event's owner id and data. A failed answer shows the error dialog. In
	/// every case the help list is redrawn and keeps its scroll.
	/// </summary>
	void LoadLandEventShareOneAnsPacketHandler(PacketBase recvPacket) {
		GCLoadLandEventShareOneAnsPacket packet = (recvPacket as GCLoadLandEventShareOneAnsPacket);
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            if (GLandHelper.IsAvailableLandEvent(packet.LandEventStage)== false) {
                NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ENTER_LANDEVENT_END, StringType.UI), DialogButtonType.ONE_BUTTON, DialogType.NORMAL));
            } else {
                var landEventData = new LandEventData(packet.LandEventStage);
                PagePartySetting.LandEventPageData pageData = new PagePartySetting.LandEventPageData(landEventData.SimplePcData.Id, landEventData);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
            }
		} else {
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}

		UpdateHelpUI(false);
	}
}
