/*
 * Runs a tabbed page for developing one NPC class item, with six panels: level up, grade up, break
 * limit, compose, undo break limit and exchange. Page data supplies the starting tab and class id.
 * On enable, Initialize shows or hides the tab buttons by content lock state, corrects the
 * selected tab, and routes through MoveTab to the same handlers a click uses. Every tab change
 * goes through OnChangeTab into InitDevelopClassInfo, which refreshes the indicators and the
 * active panel with mClassDbId; the two server answers registered in Awake rebuild the panel the
 * same way.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Network;
using M2;
using CGPacket = M2Share.Packet.CGPacket;

public class PageClassDevelop : PageView
{
    #region Definitions
    /// <summary>
    /// Carries the tab to open and the class item id into SetPageData; when the id is omitted it
    /// takes M2Int64's default value.
    /// </summary>
    public class PageData : PageBaseData
    {
        public TabType PageType;
        public M2Int64 ClassItemDbId = 0;

        public PageData(TabType pageType, M2Int64 classItemDbId = default(M2Int64))
            : base(UIPageKind.Page_Class_Develop)
        {
            ClassItemDbId = classItemDbId;
            PageType = pageType;
        }
    }

    /// <summary>
    /// NONE has no case in MoveTab or InitDevelopClassInfo, so with it no toggle or panel is
    /// changed.
    /// </summary>
    public enum TabType
    {
        NONE,
        LEVELUP_TAB,
        GRADEUP_TAB,
        BREAKLIMIT_TAB,
        COMPOSE_TAB,
        UNDO_BREAKLIMIT_TAB,
        EXCHANGE_TAB,
    };
    #endregion Definitions

    #region Element

    /// <summary>
    /// Selected tab. SetPageData, Initialize's fallback and each click handler write it; MoveTab,
    /// OnChangeTab and InitDevelopClassInfo read it.
    /// </summary>
    public TabType Type;
    public UIGrid Tabs;
    public UITab LevelUp;
    public UITab GradeUp;
    public UITab BreakLimit;
    public UITab Compose;
    public UITab UndoBreakLimit;
    public UITab Exchange;
    public UIClassLevelUp ClassLevelUp;
    public UIClassGradeUp ClassGradeUp;
    public UIClassBreakLimit ClassBreakLimit;
    public UIClassCompose ClassCompose;
    public UIClassUndoBreakLimit ClassUndoBreakLimit;
    public UIClassExchange ClassExchange;
    public UIDevelopInfo DevelopInfo;
    public UIClassDevelopPageInventory ClassDevelopInventoryScrollView;
    public UIIndicator GradeUpIndecator;
    public UIIndicator BreakLimitIndecator;
    public UIIndicator ComposeIndecator;

    public UIEventListener WebHelpListener;

    /// <summary>
    /// Looked up from the player by mClassDbId; null means no class is targeted, which
    /// IsTargetEquipItemEmpty and IsTargetEquipItemFill report.
    /// </summary>
    private M2Client.NpcClassData mTargetClassData;
    /// <summary>
    /// 0 means no class is chosen; SetTargetClassDbID and SetTargetClass write it only while it is
    /// 0, and NpcClassClear puts it back to 0.
    /// </summary>
    private M2Int64 mClassDbId = 0;
    #endregion Element

    #region BaseMethod
    public PageClassDevelop()
    {
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Class_Develop;
    }

    /// <summary>
    /// A null pageData leaves the tab, id and target data as they were from the page's previous
    /// use.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        if (null != pageData)
        {
            PageData newPageData = pageData as PageData;
            mClassDbId = newPageData.ClassItemDbId;
            Type = newPageData.PageType;
            // Target data is resolved here once from the new id, so it matches mClassDbId at this
            // point.
            mTargetClassData = Player.Instance.GetNpcClassData(mClassDbId);
        }
    }

    /// <summary>
    /// Initialize runs first, then the item develop and class clear additive pages are popped.
    /// </summary>
    public override void OnPostEnable()
    {
        this.Initialize();

        M2.UI.PopAdditivePage(UIPageKind.Page_Item_Develop);
        M2.UI.PopAdditivePage(UIPageKind.Page_Class_Clear);
    }
    #endregion BaseMethod

    /// <summary>
    /// True only when the given tab is the selected one.
    /// </summary>
    public bool IsOepnTabType(TabType type)
    {
        return this.Type == type;
    }

    #region MonoBehaviour
    /// <summary>
    /// Registers the two packet handlers, tags each tab listener with focus info whose value is
    /// that tab's enum integer, wires the clicks, and anchors indicators on only three tabs: grade
    /// up, break limit and compose.
    /// </summary>
    void Awake()
    {
        // Both answers ignore their packet and rebuild the current panel with resetPosition left
        // true.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_InsertNpcStorageAnsPacketId, InsertNpcStorageAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UpdateNpcAnsPacketId, UpdateNpcAnsPacketHandler);

        UIFocusInfo.SetFocusInfo(LevelUp.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.LEVELUP_TAB);
        UIFocusInfo.SetFocusInfo(GradeUp.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.GRADEUP_TAB);
        UIFocusInfo.SetFocusInfo(BreakLimit.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.BREAKLIMIT_TAB);
        UIFocusInfo.SetFocusInfo(Compose.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.COMPOSE_TAB);
        UIFocusInfo.SetFocusInfo(UndoBreakLimit.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.UNDO_BREAKLIMIT_TAB);
        UIFocusInfo.SetFocusInfo(Exchange.EventListener, UIFocusKind.CLASS_DEVELOP_TAB, (int)TabType.EXCHANGE_TAB);

        UIFocusInfo.SetFocusInfo(WebHelpListener, UIFocusKind.GUIDE_NPC_DEVELOP_BUTTON, 0);

        LevelUp.EventListener.onClick = OnClickLevelUpTab;
        GradeUp.EventListener.onClick = OnClickGradeUpTab;
        BreakLimit.EventListener.onClick = OnClickBreakLimitTab;
        Compose.EventListener.onClick = OnClickComposeTab;
        UndoBreakLimit.EventListener.onClick = OnClickUndoBreakLimitTab;
        Exchange.EventListener.onClick = OnClickExchangeTab;

        UIWebHelp.SetWebHelp(WebHelpListener, new UIWebHelpKind[] { 
            UIWebHelpKind.GUIDE_PC_LEVEL_UP_01,
            UIWebHelpKind.GUIDE_PC_GRADE_UP_01,
            UIWebHelpKind.GUIDE_NPC_LIMIT_BRAKE_01,
            UIWebHelpKind.GUIDE_NPC_COMPOSE_01,
            UIWebHelpKind.GUIDE_NPC_UNDO_BREAK_LIMIT_01,
            UIWebHelpKind.GUIDE_NPC_EXCHANGE_01
        });

        GradeUpIndecator.UpdateIndicatorPos(GradeUp.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        BreakLimitIndecator.UpdateIndicatorPos(BreakLimit.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ComposeIndecator.UpdateIndicatorPos(Compose.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    /// <summary>
    /// Level up, grade up, break limit and compose buttons are hidden only when their lock state is
    /// HIDE, while exchange and undo break limit are hidden only when it is LOCK.
    /// </summary>
    public void Initialize()
    {
        GameObjectExt.SafeSetActive(LevelUp, (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_CLASS_LEVEL_UP) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE ? true : false));
        GameObjectExt.SafeSetActive(GradeUp, (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_ITEM_GRADE_UP) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE ? true : false));
        GameObjectExt.SafeSetActive(BreakLimit, (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_LIMITBRAKE) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE ? true : false));
        GameObjectExt.SafeSetActive(Compose, (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_CLASS_COMPOSE) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE ? true : false));
        bool isExchangeActive = (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_EXCHANGE) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK ? true : false);
        GameObjectExt.SafeSetActive(Exchange, isExchangeActive);

        bool isActive = (GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTS_CONDITION_WEAPON_REMAKE) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK ? true : false);
        GameObjectExt.SafeSetActive(UndoBreakLimit, isActive);

        // Falls back to level up so MoveTab does not select an undo break limit tab whose button
        // was just hidden.
        if (isActive == false && Type == TabType.UNDO_BREAKLIMIT_TAB)
        {
            Type = TabType.LEVELUP_TAB;
        }

        // The exchange tab may also have just been hidden, and falls back the same way.
        if (isExchangeActive == false && Type == TabType.EXCHANGE_TAB)
        {
            Type = TabType.LEVELUP_TAB;
        }

        // Re-lays out the grid at once, since buttons may have just been shown or hidden.
        Tabs.RepositionImmediately();

        // Selecting through MoveTab takes the same path as a user click, so toggles, panel and
        // checks all update.
        MoveTab();

        // A compose info request is sent each time the page initializes; no handler for its answer
        // is registered in this class.
        CGNpcComposeInfoReqPacket req = new CGNpcComposeInfoReqPacket();
        GGameServer.Instance.Send(req);
    }

    /// <summary>
    /// Each indicator's visibility comes from IndicatorMgr for the current id; after NpcClassClear
    /// that id is 0.
    /// </summary>
    public void UpdateIndicator()
    {
        UIIndicatorHelper.SafeSetVisible(GradeUpIndecator, IndicatorMgr.Instance.IsNpcClassGradeDevelop((long)this.mClassDbId));
        UIIndicatorHelper.SafeSetVisible(BreakLimitIndecator, IndicatorMgr.Instance.IsNpcClassBreakLimitDevelop((long)this.mClassDbId));
        UIIndicatorHelper.SafeSetVisible(ComposeIndecator, IndicatorMgr.Instance.IsNpcComposeEnable((long)this.mClassDbId));
    }

    /// <summary>
    /// Sets the id only when none is set and rebuilds the panel, but unlike SetTargetClass it does
    /// not look up mTargetClassData.
    /// </summary>
    public void SetTargetClassDbID(M2Int64 classDbId)
    {
        if (0 == mClassDbId)
        {
            mClassDbId = classDbId;
            InitDevelopClassInfo();
        }
    }

    /// <summary>
    /// Acts only when both the target data is null and the id is 0, for example right after
    /// NpcClassClear; a second call with another id is then ignored until the next clear.
    /// </summary>
    public void SetTargetClass(M2Int64 classDbId)
    {
        if (null == mTargetClassData && 0 == mClassDbId)
        {
            mClassDbId = classDbId;
            mTargetClassData = Player.Instance.GetNpcClassData(mClassDbId);
            InitDevelopClassInfo();
        }
    }

    /// <summary>
    /// Reports true when no target data is held; IsTargetEquipItemFill returns the opposite.
    /// </summary>
    public bool IsTargetEquipItemEmpty()
    {
        if (null == mTargetClassData)
        {
            return true;
        }
        return false;
    }

    public bool IsTargetEquipItemFill()
    {
        if (null == mTargetClassData)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clears the id and target and refreshes the indicators only; the active panel is not rebuilt
    /// here.
    /// </summary>
    public void NpcClassClear()
    {
        mClassDbId = 0;
        mTargetClassData = null;
        UpdateIndicator();
    }

    /// <summary>
    /// Passes null as the sender, since the click handlers do not use their argument.
    /// </summary>
    public void MoveTab()
    {
        switch (Type)
        {
            case TabType.LEVELUP_TAB:
                {
                    OnClickLevelUpTab(null);
                }
                break;
            case TabType.GRADEUP_TAB:
                {
                    OnClickGradeUpTab(null);
                }
                break;
            case TabType.BREAKLIMIT_TAB:
                {
                    OnClickBreakLimitTab(null);
                }
                break;
            case TabType.COMPOSE_TAB:
                {
                    OnClickComposeTab(null);
                }
                break;
            case TabType.UNDO_BREAKLIMIT_TAB:
                {
                    OnClickUndoBreakLimitTab(null);
                }
                break;
            case TabType.EXCHANGE_TAB:
                {
                    OnClickExchangeTab(null);
                }
                break;
        }
    }

    /// <summary>
    /// Sets exactly one tab toggle on when Type is one of the six tabs and all others off.
    /// </summary>
    public void OnChangeTab()
    {
        bool isLevelUpTab = (Type == TabType.LEVELUP_TAB);
        bool isGradeUpTab = (Type == TabType.GRADEUP_TAB);
        bool isBreakLimitTab = (Type == TabType.BREAKLIMIT_TAB);
        bool isComposeTab = (Type == TabType.COMPOSE_TAB);
        bool isUndoBreakLimitTab = (Type == TabType.UNDO_BREAKLIMIT_TAB);
        bool isExchangeTab = (Type == TabType.EXCHANGE_TAB);

        LevelUp.Value = isLevelUpTab;
        GradeUp.Value = isGradeUpTab;
        BreakLimit.Value = isBreakLimitTab;
        Compose.Value = isComposeTab;
        UndoBreakLimit.Value = isUndoBreakLimitTab;
        Exchange.Value = isExchangeTab;

        // Cutscenes on the level up and break limit panels are stopped before the panel for the
        // new tab is set up.
        ClassLevelUp.StopDevelopCutScene();
        ClassBreakLimit.StopDevelopCutScene();

        // Rebuilds indicators and the active panel for the new Type.
        InitDevelopClassInfo();

        UIWebHelp.UpdateIcon(WebHelpListener);

        // Level up, grade up and break limit check their shop accumulate condition; compose, undo
        // break limit and exchange run the tutorial check instead.
        if (isLevelUpTab == true)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.CLASS_LEVEL);
        }
        else if (isGradeUpTab == true)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.CLASS_GRADE);
        }
        else if (isBreakLimitTab == true)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.CLASS_LIMIT_BREAK);
        }
        else
        {
            GameManager.Instance.TutorialSystem.CheckTutorial();
        }
    }

    /// <summary>
    /// resetPosition is handed to the inventory scroll view before the panel is built; every caller
    /// in this class leaves it true.
    /// </summary>
    public void InitDevelopClassInfo(bool resetPosition = true)
    {
        UpdateIndicator();

        // Must be set before the panel's Initialize call below so the scroll view gets the flag
        // for this rebuild.
        ClassDevelopInventoryScrollView.ResetPosition = resetPosition;

        switch (Type)
        {
            case TabType.LEVELUP_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_LEVELUP_TAB);

                    // Each panel first gets this page, then is initialized with the current id,
                    // which may be 0 when no class is targeted.
                    ClassLevelUp.SetPageClassDevelop(this);
                    ClassLevelUp.Initialize(mClassDbId);
                }
                break;
            case TabType.GRADEUP_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_GRADEUP_TAB);

                    ClassGradeUp.SetPageClassDevelop(this);
                    ClassGradeUp.Initialize(mClassDbId);
                }
                break;
            case TabType.BREAKLIMIT_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_BREAKLIMIT_TAB);

                    ClassBreakLimit.SetPageClassDevelop(this);
                    ClassBreakLimit.Initialize(mClassDbId);
                }
                break;
            case TabType.COMPOSE_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_COMPOSE_TAB);

                    ClassCompose.SetPageClassDevelop(this);
                    ClassCompose.Initialize(mClassDbId);
                }
                break;
            case TabType.UNDO_BREAKLIMIT_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_UNDO_BREAKLIMIT_TAB);

                    ClassUndoBreakLimit.SetPageClassDevelop(this);
                    ClassUndoBreakLimit.Initialize(mClassDbId);
                }
                break;
            case TabType.EXCHANGE_TAB:
                {
                    DevelopInfo.Initalize(UIDevelopInfo.TabType.CLASS_EXCHANGE_TAB);

                    ClassExchange.SetPageClassDevelop(this);
                    ClassExchange.Initialize(mClassDbId);
                }
                break;
        }
    }

    /// <summary>
    /// Each tab handler only sets Type and calls OnChangeTab, so MoveTab can reuse them with a null
    /// sender.
    /// </summary>
    public void OnClickLevelUpTab(GameObject obj)
    {
        Type = TabType.LEVELUP_TAB;
        OnChangeTab();
    }

    public void OnClickGradeUpTab(GameObject obj)
    {
        Type = TabType.GRADEUP_TAB;
        OnChangeTab();
    }

    public void OnClickBreakLimitTab(GameObject obj)
    {
        Type = TabType.BREAKLIMIT_TAB;
        OnChangeTab();
    }

    public void OnClickComposeTab(GameObject obj)
    {
        Type = TabType.COMPOSE_TAB;
        OnChangeTab();
    }

    public void OnClickUndoBreakLimitTab(GameObject obj)
    {
        Type = TabType.UNDO_BREAKLIMIT_TAB;
        OnChangeTab();
    }

    public void OnClickExchangeTab(GameObject obj)
    {
        Type = TabType.EXCHANGE_TAB;
        OnChangeTab();
    }

    /// <summary>
    /// Runs on the storage insert answer and rebuilds the active panel without reading the packet.
    /// </summary>
    private void InsertNpcStorageAnsPacketHandler(PacketBase recvedPacket)
    {
        InitDevelopClassInfo();
    }

    private void UpdateNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        InitDevelopClassInfo();
    }

    #endregion MonoBehaviour
}
