/*
 * Drives a quest window with five tabs: daily PC, daily town, random, achievement and boss
 * achievement. The tab chosen in the page data is opened on enable through the same click handler
 * a player would use. Each click handler sets Type and CurrentQuestType, and OnChangeTab then
 * switches the tab states and content panels to match. The daily and random tabs either build from
 * cached player data or ask the server for the quest list, whose answer arrives through a
 * registered handler and rebuilds the panel. Claiming a reward sends one request, and HandlePacket
 * routes the answer to refresh the panel and queue a reward notification.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;


public class PageQuestMain : PageViewWithPageWindow
{
    public UITab DailyPcTab;
    
    public UITab DailyTownTab;

    public UITab RandomTab;

    // 업적 버튼 Tab
    public UITab AchievementTab;


    // 보스업적 버튼 Tab
    public UITab BossAchievementTab;

    public GameObject QuestContent;
    public UIQuestRandom RandomContent;
    public UIQuestDaily DailyContent;
    public UIIndicator DailyPcIndicator;
    public UIIndicator DailyTownIndicator;
    public UIIndicator RandomIndicator;
    public UIIndicator AchievementIndicator;
	public UIIndicator BossAchievementIndicator;

    /// <summary>
    /// Not serialized by Unity, so it only holds what the tab click handlers set at runtime; the
    /// daily panel reads it to choose between the PC and town lists.
    /// </summary>
    [NonSerialized]
    public QuestType CurrentQuestType;

	/// <summary>
	/// Set by SetPageData before enable and by every tab click; OnChangeTab and the packet handlers
	/// read it to decide which panel is shown or refreshed.
	/// </summary>
	public QuestPageType Type;
	/// <summary>
	/// Index handed to the achievement content on the first achievement or boss achievement tab
	/// open, then reset to 1 so later switches start at 1.
	/// </summary>
	private int mIndex;
	public UIAchievementContent AchievementContent;
	private int mQuestStageId;
	/// <summary>
	/// Captured in OnClickReceive before the request is sent, because ShowCompleteQuestRewardList
	/// needs the random quest's level and rank when the answer comes back.
	/// </summary>
	private int mRandomQuestLevel;
	private RandomQuestRankType mRankType;

	/// <summary>
	/// Carries the tab to open and the achievement index into SetPageData; defaults open the daily
	/// PC tab with index 1.
	/// </summary>
	public class PageData : PageBaseData
	{
		public PageData(QuestPageType type = QuestPageType.DAILYPC_TAB, int index = 1) : base(UIPageKind.Page_Quest_Main)
		{
			PageType = type;
			Index = index;
		}

		public QuestPageType PageType { get; private set; }
		public int Index { get; private set; }
	}

	public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Quest_Main;
    }

	public override void SetPageData(PageBaseData pageData)
	{
		// The caller must pass this class's PageData; the as cast gives null for any other
		// PageBaseData type.
		var data = pageData as PageData;
		Type = data.PageType;
		mIndex = data.Index;
	}

	public override void OnPostEnable()
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);

		// The boss achievement tab is shown only when its content lock reports UNLOCK, and Enable
		// mirrors that active state so a hidden tab is also disabled.
		BossAchievementTab.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_LOCK_TYPE_BOSS_ACHIEVEMENT) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);
	    BossAchievementTab.Enable = BossAchievementTab.gameObject.activeSelf;

		// Opens the tab requested by SetPageData; a Type outside these five cases opens no tab.
		switch (Type)
		{
			case QuestPageType.DAILYPC_TAB:
				OnClickDailyPcTab();
				break;
			case QuestPageType.DAILYTOWN_TAB:
				OnClickDailyTownTab();
				break;
			case QuestPageType.RANDOM_TAB:
				OnClickRandomTab();
				break;
			case QuestPageType.ACHIEVEMENT_TAB:
				OnClickAchievementTab();
				break;
			case QuestPageType.BOSS_ACHIEVEMENT_TAB:
				OnClickBossAchievementTab();
				break;
		}

		// 튜토리얼 체크.
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

	public override void OnPostDisable()
	{
		// 튜토리얼 체크.
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

    //====================================================================
    // PageWindow 세팅
    //====================================================================

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            // Closing removes this page from the additive page stack rather than navigating
            // elsewhere.
            return delegate(GameObject go) { M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Main); };
        }
    }

    public override UIFocusKind CloseFocusKind
    {
        get { return UIFocusKind.QUEST_CLOSE_BUTTON; }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_QUEST_01 }; }
    }

    //====================================================================
    // Unity Message Handlers
    //====================================================================

    // Use this for initialization
    void Awake()
    {
        // Hands the indicator widgets to the IndicatorMgr singleton so it can update the tab
        // badges while this page exists.
        IndicatorMgr.Instance.QuestDailyPCIndicator = DailyPcIndicator;
        IndicatorMgr.Instance.QuestDailyTownIndicator = DailyTownIndicator;
        IndicatorMgr.Instance.QuestRandomIndicator = RandomIndicator;
        IndicatorMgr.Instance.QuestAchievementIndicator = AchievementIndicator;
		IndicatorMgr.Instance.QuestBossAchievementIndicator = BossAchievementIndicator;

        DailyPcIndicator.UpdateIndicatorPos(DailyPcTab.transform,
            UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        DailyTownIndicator.UpdateIndicatorPos(DailyTownTab.transform,
            UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        RandomIndicator.UpdateIndicatorPos(RandomTab.transform,
            UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        AchievementIndicator.UpdateIndicatorPos(AchievementTab.transform,
            UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);

        // These answers arrive without a per-request callback, so the page registers for them once
        // here with itself as owner.
        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_UpdateRandomQuestInfoAnsPacketId,
            UpdateRandomQuestInfoAnsPacketHandler);
        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_RefreshRandomQuestAnsPacketId,
            RefreshRandomQuestAnsPacketHandler);
        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_UpdateQuestObjectiveCountAnsPacketId,
			UpdateQuestObjectiveCountAnsPacketHandler);
		PacketHandler.SetPacketHandler(this,
			CGPacket.CGPacketId.GC_RequestDailyAndRandomQuestListAnsPacketId,
			RequestDailyAndRandomQuestListAnsPacketHandler);

		// Focus order values 1 to 4 for the four basic tabs; the boss achievement tab gets no
		// focus entry.
		UIFocusInfo.SetFocusInfo(DailyPcTab.EventListener, UIFocusKind.QUEST_TAB, 1);
		UIFocusInfo.SetFocusInfo(DailyTownTab.EventListener, UIFocusKind.QUEST_TAB, 2);
		UIFocusInfo.SetFocusInfo(RandomTab.EventListener, UIFocusKind.QUEST_TAB, 3);
		UIFocusInfo.SetFocusInfo(AchievementTab.EventListener, UIFocusKind.QUEST_TAB, 4);

		// The click handlers take an optional GameObject so the same methods serve both button
		// clicks and the parameterless calls from OnPostEnable.
		DailyPcTab.EventListener.onClick = OnClickDailyPcTab;
		DailyTownTab.EventListener.onClick = OnClickDailyTownTab;
		RandomTab.EventListener.onClick = OnClickRandomTab;
		AchievementTab.EventListener.onClick = OnClickAchievementTab;
		BossAchievementTab.EventListener.onClick = OnClickBossAchievementTab;
    }

    public void OnClickRandomTab(GameObject obj = null)
    {
        Type = QuestPageType.RANDOM_TAB;
        CurrentQuestType = QuestType.RANDOM;
        OnChangeTab();

        UpdateDailyAndRandomQuestTime();
    }

    public void OnClickDailyPcTab(GameObject obj = null)
    {
        Type = QuestPageType.DAILYPC_TAB;
        CurrentQuestType = QuestType.DAILY_PC;
        OnChangeTab();

        UpdateDailyAndRandomQuestTime();
    }

    public void OnClickDailyTownTab(GameObject obj = null)
    {
        Type = QuestPageType.DAILYTOWN_TAB;
        CurrentQuestType = QuestType.DAILY_TOWN;
        OnChangeTab();

        UpdateDailyAndRandomQuestTime();
    }

    /// <summary>
    /// mIndex is used once and then reset; for example, opening with index 3 shows entry 3 first,
    /// and the next achievement click shows index 1.
    /// </summary>
    public void OnClickAchievementTab(GameObject obj = null)
    {
        Type = QuestPageType.ACHIEVEMENT_TAB;
        CurrentQuestType = QuestType.ACHIEVEMENT;
        OnChangeTab();
        AchievementContent.InitAchievementUI(mIndex, QuestType.ACHIEVEMENT);
		mIndex = 1;

		// 튜토리얼 체크.
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

	public void OnClickBossAchievementTab(GameObject obj = null)
	{
		Type = QuestPageType.BOSS_ACHIEVEMENT_TAB;
		CurrentQuestType = QuestType.BOSS_ACHIEVEMENT;
		OnChangeTab();
		AchievementContent.InitAchievementUI(mIndex, QuestType.BOSS_ACHIEVEMENT);
		mIndex = 1;

		// 튜토리얼 체크.
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

	public void OnChangeTab()
	{
		// Stops every coroutine running on this component before the panels are swapped.
		StopAllCoroutines();

		bool isDailyPcTab = Type == QuestPageType.DAILYPC_TAB;
        bool isDailyTownTab = Type == QuestPageType.DAILYTOWN_TAB;
        bool isRandomTab = Type == QuestPageType.RANDOM_TAB;
        bool isAchievementTab = Type == QuestPageType.ACHIEVEMENT_TAB;
        bool isBossAchievementTab = Type == QuestPageType.BOSS_ACHIEVEMENT_TAB;

        DailyPcTab.Value = isDailyPcTab;
        DailyTownTab.Value = isDailyTownTab;
        RandomTab.Value = isRandomTab;
        AchievementTab.Value = isAchievementTab;
		BossAchievementTab.Value = isBossAchievementTab;

		// QuestContent is hidden on both achievement tabs.
		QuestContent.SetActive(!isAchievementTab && !isBossAchievementTab);
        DailyContent.gameObject.SetActive(isDailyPcTab || isDailyTownTab);
        RandomContent.gameObject.SetActive(isRandomTab);
        AchievementContent.gameObject.SetActive(isAchievementTab || isBossAchievementTab);
	}

    //====================================================================
    // Quest Button callbacks
    //====================================================================

    public void OnClickConfirm(GameObject obj)
    {
    }

    public void OnClickProgress(GameObject obj)
    {
        // The clicked button sits inside a quest bundle; its table ID is looked up by searching up
        // the hierarchy.
        UIQuestBundleData questBundle = obj.GetComponentInParent<UIQuestBundleData>();
        GQuestHelper.QuestShortcut((int)questBundle.TableId);
    }


    public void OnClickReceive(GameObject obj)
    {
        UIQuestBundleData questBundle = obj.GetComponentInParent<UIQuestBundleData>();
        // If the table has no row for this ID, nothing is sent.
        var questData = M2TableDB.Quest.GetDataByID((int)questBundle.TableId);
        if (questData != null)
        {
			// Reset on every claim so a non-random claim never carries a level from an earlier
			// random claim.
			mRandomQuestLevel = 0;
			var questType = GQuestHelper.GetQuestType(questData.TYPE);
			if (questType == QuestType.RANDOM)
			{
				// Rank and level are read from the player now, while the quest is still held, for
				// use when the reward answer arrives.
				mQuestStageId = Player.Instance.GetRandomQuestStageTableId((int)questData.ID);
				mRandomQuestLevel = Player.Instance.GetRandomQuestLevel((int)questData.ID);
				mRankType = Player.Instance.GetRandomQuestRankType((int)questData.ID);
			}

			// The request lists one quest pair and carries the player's current quest sequence ID.
			CGPacket.CGReceiveManyRewardReqPacket sendPacket = new CGPacket.CGReceiveManyRewardReqPacket
			{
                QuestInfoList = new List<KeyValuePair<QuestType,int>>
                {
                    new KeyValuePair<QuestType,int>(questBundle.QuestType,(int)questBundle.TableId)
                },
                SequenceId = (int)Player.Instance.QuestSequenceId
            };
            
            // The answer is routed through HandlePacket, which dispatches each bundled result by
            // packet ID.
            GGameServer.Instance.Send(sendPacket, HandlePacket, null, null);
        }
    }
	private void UpdateDailyAndRandomQuestTime()
	{
		// Only called from the daily and random tab clicks, so the else branch resets the random
		// panel.
		if (Type == QuestPageType.DAILYPC_TAB || Type == QuestPageType.DAILYTOWN_TAB)
		{
			DailyContent.ResetUI();
		}
		else
		{
			RandomContent.ResetUI();
		}

		UpdateDailyAndRandomContent();
	}

	private void UpdateDailyAndRandomContent()
	{
		// Player가 시간으로 리셋된 정보를 가지고 있는지에 대한 내용
		if (Player.Instance.NeedDailyAndRandomResetByTime() == false)
		{
			if (Type == QuestPageType.DAILYPC_TAB || Type == QuestPageType.DAILYTOWN_TAB)
			{
				DailyContent.InitDailyContentUI(CurrentQuestType);
			}
			else
			{
				RandomContent.InitRandomContentUI();
			}
		}
		else
		{
			var sendPacket = new CGPacket.CGRequestDailyAndRandomQuestListReqPacket();
			GGameServer.Instance.Send(sendPacket, null, null, null);
		}
	}

    private void UpdateQuestObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
    {
		// Refreshes only the scroll of the visible tab; on the achievement tabs an objective count
		// update changes nothing here.
		if (Type == QuestPageType.DAILYPC_TAB || Type == QuestPageType.DAILYTOWN_TAB)
        {
            DailyContent.UpdateDailyScroll();
        }
        else if(Type == QuestPageType.RANDOM_TAB)
        {
			RandomContent.UpdateRandomScroll();
        }
    }

    /// <summary>
    /// Only the random panel's refresh count is updated, whichever tab is visible.
    /// </summary>
    private void UpdateRandomQuestInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        RandomContent.UpdateRefreshCount();
    }

    private void RefreshRandomQuestAnsPacketHandler(PacketBase recvedPacket)
    {
		RandomContent.InitRandomContentUI();
    }

    private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCReceiveManyRewardAnsPacket test = recvedPacket as CGPacket.GCReceiveManyRewardAnsPacket;

		// Any error code skips the sound, the panel refresh and the reward popup.
		if (test.ErrorCode == ContentsErrorCode.NONE)
		{

			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);

			QuestType questType;
			// Only the first entry of QuestInfoList chooses the panel to refresh and the quest
			// shown in the popup.
			KeyValuePair<QuestType, int> pair = test.QuestInfoList[0];
			questType = pair.Key;
			int id = test.QuestInfoList[0].Value;

			//PageChange
			switch (questType)
			{
				case QuestType.RANDOM:
					RandomContent.InitRandomContentUI();
					break;
				case QuestType.DAILY_PC:
				case QuestType.DAILY_TOWN:
					// Rebuilds using CurrentQuestType, the visible daily tab, not the type of the
					// claimed quest.
					DailyContent.InitDailyContentUI(CurrentQuestType, false);
					break;
				case QuestType.ACHIEVEMENT:
					// Achievement claims refresh no panel but still reach the reward popup below.
					break;
			}
			//UI 출력
			ShowCompleteQuestRewardList(questType, id, test.MailIdSet);
		}

	}

    private void RefreshRandomQuestAnsPackeHandler(PacketBase recvedPacket)
    {
        CGPacket.GCRefreshRandomQuestAnsPacket test = recvedPacket as CGPacket.GCRefreshRandomQuestAnsPacket;

		if (test.ErrorCode == ContentsErrorCode.NONE)
		{
			RandomContent.InitRandomContentUI();
		}
	}

    private void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
    {
        // Builds the popup from the ribbon text for the quest type and the quest's name looked up
        // by ID.
        var description = GQuestHelper.GetRewardListRibbonInfo(type);
        //데이터 추출
        var questName = GQuestHelper.GetQuestName(id);
        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI , GM2Enum.SE_UI_17_GIFTBOX);

        List<IRewardData> rewardList;

        // Random만 순서가 다르다.
        if (type == QuestType.RANDOM)
        {
			// Random rewards come from the level and rank saved in OnClickReceive, with 0 passed
			// where other quests pass their ID; other quests use their ID and the class ID of the
			// main deck character.
			VipSystem.Instance.ShowTownExpSystemMessageByQuest(0 , mRandomQuestLevel, mRankType);

			rewardList = GQuestHelper.GetQuestCompleteRewardList(mRandomQuestLevel, mRankType);
        }
        else
        {
			VipSystem.Instance.ShowTownExpSystemMessageByQuest(id);

			rewardList = GQuestHelper.GetQuestCompleteRewardList(id, Player.Instance.GetDeckMainPcClassData().ClassId);
        }

		PageRewardList.QuestCompleteRewardCutSceneData data = new PageRewardList.QuestCompleteRewardCutSceneData(rewardList, description, questName, mailIdSet);
        // Queued through NotifyMgr instead of being shown at once.
        NotifyMgr.Instance.AddNotifyData(data);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // One answer can bundle several results; each is dispatched by packet ID and unknown IDs
        // are ignored.
        CGPacket.GCRequestAnsPacket res = recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < res.ResultList.Count; i++)
        {
            var test = res.ResultList[i];
            switch ((CGPacket.CGPacketId)test.PacketId)
            {
                case CGPacket.CGPacketId.GC_ReceiveManyRewardAnsPacketId:
                    ReceiveManyRewardAnsPacketHandler(test);
                    break;
                case CGPacket.CGPacketId.GC_AdminCommandAnsPacketId :
					AdminCommandAnsPacketHandler(test);
                    break;
            }
        }
	}

	/// <summary>
	/// Answer to the list request sent from UpdateDailyAndRandomContent; it runs that method again
	/// against the updated player data.
	/// </summary>
	private void RequestDailyAndRandomQuestListAnsPacketHandler(PacketBase recvedPacket)
	{
		UpdateDailyAndRandomContent();
	}

	private void AdminCommandAnsPacketHandler(PacketBase recvedPacket)
	{
		CGPacket.GCAdminCommandAnsPacket test = recvedPacket as CGPacket.GCAdminCommandAnsPacket;

		// On success, the scroll of the visible daily or random tab is refreshed; achievement tabs
		// are left as they are.
		if (test.ErrorCode == ContentsErrorCode.NONE)
		{
			if (Type == QuestPageType.DAILYPC_TAB || Type == QuestPageType.DAILYTOWN_TAB)
			{
				DailyContent.UpdateDailyScroll();
			}
			else if (Type == QuestPageType.RANDOM_TAB)
			{
				RandomContent.UpdateRandomScroll();
			}
		}
	}
}
