/*
 * Hosts the equipment development screen, where seven tabs each drive their own widget for the
 * same target item. SetPageData chooses the starting tab and looks up the item by its database id.
 * OnPostEnable then runs Initialize, which hides tabs locked as HIDE and selects the starting tab
 * through the same handler a click would use. Every tab change flows through OnChangeTab into
 * InitDevelopItemInfo, which initializes the info panel and the active widget with mEquipItemDbId.
 * Type, mEquipItemDbId and mTargetEquipItemData are shared by all of these, and an equipment sync
 * packet re-runs InitDevelopItemInfo on most tabs.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using System;
using UnityEngine;
using M2;
using CGPacket = M2Share.Packet.CGPacket;

/// <summary>
///    Page : Item_Develop
/// </summary>
public class PageItemDevelop : PageView
{
    /// <summary>
    /// NONE selects no tab: MoveTab and InitDevelopItemInfo have no case for it, so no widget is
    /// initialized.
    /// </summary>
    public enum TabType
    {
        NONE,

        LEVELUP_TAB,
        GRADEUP_TAB,
        BREAKLIMIT_TAB,
        CHANGERARITY_TAB,
        POWERUP_TAB,
        CHANGESET_EFFECT_TAB,
        COMPOSE_TAB,
    }

    /// <summary>
    /// Tells the page which tab to open and, optionally, which equipment item to load into it.
    /// </summary>
    public class PageData : PageBaseData
    {
        public TabType PageType;
        public M2Int64 EquipItemDbId = 0;

        public PageData(TabType pageType, M2Int64 equipItemDbId = default(M2Int64)) : base(UIPageKind.Page_Item_Develop)
        {
            EquipItemDbId = equipItemDbId;
            PageType = pageType;
        }
    }

    //////////////////////////////////////////////
    public TabType Type;
    public UIGrid Tabs;
    public UITab LevelUp;
    public UITab GradeUp;
    public UITab BreakLimit;
    public UITab ChangeRarity;
    public UITab PowerUp;
    public UITab ChangeSetEffect;
    public UITab Compose;

    public UIIndicator ItemGradeUpIndicator;
    public UIIndicator ItemBreakLimitIndicator;
    public UIIndicator ItemComposeIndicator;

    public UIItemLevelUp ItemLevelUp;
    public UIItemGradeUp ItemGradeUp;
    public UIItemBreakLimit ItemBreakLimit;
    public UIItemChangeRarity ItemChangeRarity;
    public UIItemPowerUp ItemPowerUp;
    public UIItemChangeSetEffect ItemChangeSetEffect;
    public UIItemCompose ItemCompose;

    public UIDevelopInfo DevelopInfo;
    public UIItemDevelopInventory ItemDevelopInventoryScrollView;

    public UIEventListener WebHelpListener;

    /// <summary>
    /// Database id of the target item. A value of 0 together with a null mTargetEquipItemData is
    /// the only state in which SetEquipItem accepts a new item.
    /// </summary>
    M2Int64 mEquipItemDbId = 0;
    private M2Client.EquipItem mTargetEquipItemData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Develop;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // A null pageData keeps the previous tab and item. Any other value must be a PageData,
        // since _Data is read without a check.
        if (pageData != null)
        {
            PageData _Data = pageData as PageData;
            mEquipItemDbId = _Data.EquipItemDbId;
            Type = _Data.PageType;

            mTargetEquipItemData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemDbId);
        }
    }

    public override void OnPostEnable()
    {
        // Initialize selects and fills the tab before the class develop and class clear additive
        // pages are popped.
        Initialize();

        M2.UI.PopAdditivePage(UIPageKind.Page_Class_Develop);
        M2.UI.PopAdditivePage(UIPageKind.Page_Class_Clear);
    }

    /// <summary>
    /// Compares against the current Type, which changes on every tab click, not only the tab the
    /// page was opened with.
    /// </summary>
    public bool IsOepnTabType(TabType type)
    {
        return this.Type == type;
    }

    #region Unity / Start-Update & Awake-OnDestory
    void Awake()
    {
        // Registers this page as the handler owner, so equipment sync notifications received while
        // it is registered go to SyncEquipItemNotifyHandler.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_SyncEquipItemNotifyPacketId, new Action<PacketBase>(SyncEquipItemNotifyHandler));

        // Each tab's focus info carries its TabType cast to long. For example, LEVELUP_TAB is 1
        // and GRADEUP_TAB is 2, since NONE is 0.
        UIFocusInfo.SetFocusInfo(LevelUp.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.LEVELUP_TAB, false);
        UIFocusInfo.SetFocusInfo(GradeUp.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.GRADEUP_TAB, false);
        UIFocusInfo.SetFocusInfo(BreakLimit.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.BREAKLIMIT_TAB, false);
        UIFocusInfo.SetFocusInfo(ChangeRarity.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.CHANGERARITY_TAB, false);
        UIFocusInfo.SetFocusInfo(PowerUp.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.POWERUP_TAB, false);
        UIFocusInfo.SetFocusInfo(ChangeSetEffect.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.CHANGESET_EFFECT_TAB, false);
        UIFocusInfo.SetFocusInfo(Compose.EventListener, UIFocusKind.ITEM_DEVELOP_TAB, (long)PageItemDevelop.TabType.COMPOSE_TAB, false);
        UIFocusInfo.SetFocusInfo(WebHelpListener, UIFocusKind.GUIDE_ITEM_DEVELOP_BUTTON);

        LevelUp.EventListener.onClick = OnClickLevelUpTab;
        GradeUp.EventListener.onClick = OnClickGradeUpTab;
        BreakLimit.EventListener.onClick = OnClickBreakLimitTab;
        ChangeRarity.EventListener.onClick = OnClickChangeRarityTab;
        PowerUp.EventListener.onClick = OnClickPowerUpTab;
        ChangeSetEffect.EventListener.onClick = OnClickChangeSetEffectTab;
        Compose.EventListener.onClick = OnClickComposeTab;

        // The guide kinds are passed in the same order as the tabs, from level-up to compose.
        UIWebHelp.SetWebHelp(WebHelpListener
            , UIWebHelpKind.GUIDE_ITEM_LEVEL_UP_01
            , UIWebHelpKind.GUIDE_ITEM_GRADE_UP_01
            , UIWebHelpKind.GUIDE_ITEM_LIMIT_BRAKE_01
            , UIWebHelpKind.GUIDE_ITEM_RARITY_CHANGE_01
            , UIWebHelpKind.GUIDE_ITEM_POWER_UP_01
            , UIWebHelpKind.GUIDE_ITEM_SET_CHANGE_01
            , UIWebHelpKind.GUIDE_ITEM_COMPOSE_01
        );

        // Only grade-up, break-limit and compose have indicators. They are placed inside their tab
        // buttons here and shown or hidden later by UpdateIndicator.
        ItemGradeUpIndicator.UpdateIndicatorPos(GradeUp.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ItemBreakLimitIndicator.UpdateIndicatorPos(BreakLimit.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ItemComposeIndicator.UpdateIndicatorPos(Compose.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void Initialize()
    {
        // The expression parses as (state == HIDE) == false, so a tab is hidden only for HIDE and
        // stays active for every other lock state.
        GameObjectExt.SafeSetActive(LevelUp, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(GradeUp, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_GRADEUP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(BreakLimit, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_BREAK_LIMIT) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(ChangeRarity, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_CHANGE_RARITY) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(PowerUp, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_POWER_UP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(ChangeSetEffect, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_CHANGE_SET_EFFECT) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        GameObjectExt.SafeSetActive(Compose, GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_COMPOSE) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE == false);
        // Runs after all visibility changes so the grid lays the tabs out in their new active
        // state before a tab is selected.
        Tabs.RepositionImmediately();
        //기능 구분해서 초기화 시켜줌.
        MoveTab();
    }

    private void UpdateIndicator()
    {
        // Each indicator is evaluated for the current mEquipItemDbId, so after EquipItemClear they
        // are evaluated for id 0.
        UIIndicatorHelper.SafeSetVisible(ItemGradeUpIndicator, IndicatorMgr.Instance.IsItemDevelopGradeUpEnable((long)mEquipItemDbId));
        UIIndicatorHelper.SafeSetVisible(ItemBreakLimitIndicator, IndicatorMgr.Instance.IsItemDevelopLimitBreakEnable((long)mEquipItemDbId));
        UIIndicatorHelper.SafeSetVisible(ItemComposeIndicator, IndicatorMgr.Instance.IsItemDevelopComposeEnable((long)mEquipItemDbId));
    }
    #endregion
    // 창을 누르지 않았을때
    #region Set Info
    /// <summary>
    /// 선택한 아이템을 셋팅한다.
    /// </summary>
    /// <param name="itemDbId"></param>
    public void SetEquipItem(M2Int64 itemDbId)
    {
        // Only an empty page takes a new item. If either the data or the id is already set, the
        // call does nothing, so a caller must run EquipItemClear before switching items.
        if (mTargetEquipItemData == null && mEquipItemDbId == 0)
        {
            mEquipItemDbId = itemDbId;
            mTargetEquipItemData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemDbId);
            // Re-initializes the current tab's widget with the new id; with the default argument
            // this also resets the inventory scroll position.
            InitDevelopItemInfo();
        }
    }

    /// <summary>
    /// 셋팅한 아이템이 있는지 없는지 체크
    /// true 이면 아이템이 세팅 되어 잇지 않음.
    /// </summary>
    /// <returns></returns>
    public bool IsTargetEquipItemEmpty()
    {
        // Emptiness is judged by the looked-up data alone, not by mEquipItemDbId.
        if (mTargetEquipItemData == null)
            return true;
        return false;
    }

    /// <summary>
    /// 셋팅한 아이템이 있는지 없는지 체크
    /// true 이면 아이템이 세팅 되어 있음.
    /// </summary>
    /// <returns></returns>
    public bool IsTargetEquipItemFill()
    {
        // Always returns the opposite of IsTargetEquipItemEmpty.
        if (mTargetEquipItemData == null)
            return false;
        return true;
    }

    /// <summary>
    /// 셋팅한 아이템을 클리어
    /// </summary>
    public void EquipItemClear()
    {
        // Clears both fields so SetEquipItem accepts the next item. Only the indicators are
        // refreshed, so the active widget is not re-initialized here.
        mEquipItemDbId = 0;
        mTargetEquipItemData = null;
        UpdateIndicator();
    }
    #endregion
    #region Change Tab
    /// <summary>
    /// 바로 들어 왔을때 
    /// </summary>
    public void MoveTab()
    {
        // Routes through the click handlers with a null GameObject, which they ignore, so opening
        // on a tab behaves exactly like clicking it.
        switch (Type)
        {
            case TabType.LEVELUP_TAB:
                OnClickLevelUpTab(null);
                break;
            case TabType.GRADEUP_TAB:
                OnClickGradeUpTab(null);
                break;
            case TabType.BREAKLIMIT_TAB:
                OnClickBreakLimitTab(null);
                break;
            case TabType.CHANGERARITY_TAB:
                OnClickChangeRarityTab(null);
                break;
            case TabType.POWERUP_TAB:
                OnClickPowerUpTab(null);
                break;
            case TabType.CHANGESET_EFFECT_TAB:
                OnClickChangeSetEffectTab(null);
                break;
            case TabType.COMPOSE_TAB:
                OnClickComposeTab(null);
                break;
        }
    }



    /// <summary>
    /// 창을 눌렀을때
    /// </summary>
    public void OnChangeTab()
    {
        // At most one flag is true, so only the current tab is shown as selected; for NONE, every
        // tab is deselected.
        bool levelUp = (Type == TabType.LEVELUP_TAB) ? true : false;
        bool gradeUp = (Type == TabType.GRADEUP_TAB) ? true : false;
        bool breakLimit = (Type == TabType.BREAKLIMIT_TAB) ? true : false;
        bool changeRarity = (Type == TabType.CHANGERARITY_TAB) ? true : false;
        bool powerUp = (Type == TabType.POWERUP_TAB) ? true : false;
        bool changeSetEffect = (Type == TabType.CHANGESET_EFFECT_TAB) ? true : false;
        bool compose = (Type == TabType.COMPOSE_TAB) ? true : false;

        LevelUp.Value = levelUp;
        GradeUp.Value = gradeUp;
        BreakLimit.Value = breakLimit;
        ChangeRarity.Value = changeRarity;
        PowerUp.Value = powerUp;
        ChangeSetEffect.Value = changeSetEffect;
        Compose.Value = compose;

        // The level-up widget's cutscene is stopped on every tab change, whichever tab is being
        // left or entered.
        ItemLevelUp.StopDevelopCutScene();
        InitDevelopItemInfo();
        UIWebHelp.UpdateIcon(WebHelpListener);


        // Grade-up, break-limit and power-up each check their own shop accumulate condition. Every
        // other tab, including level-up, runs the tutorial check instead.
        if (gradeUp)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.ITEM_GRADEUP_USE_MAT_SCROLL);

        }
        else if (breakLimit)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.IREM_BREAK_LIMIT_COUNT);
        }
        else if (powerUp)
        {
            Player.Instance.CheckShopCondAccumulate(AccumulateType.ITEM_POWERUP_COUNT);
        }
        else
        {
            GameManager.Instance.TutorialSystem.CheckTutorial(false);
        }
    }



    /// <summary>
    /// resetPosition is handed to the inventory scroll view before the widget initializes. Every
    /// call in this class uses the default of true.
    /// </summary>
    public void InitDevelopItemInfo(bool resetPosition = true)
    {
        UpdateIndicator();
        ItemDevelopInventoryScrollView.ResetPosition = resetPosition;

        switch (Type)
        {
            case TabType.LEVELUP_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_LEVELUP_TAB);
                // Each widget receives this page and then the shared item id; the same two steps
                // repeat for every tab.
                ItemLevelUp.SetPageItemDevelop(this);
                ItemLevelUp.Initialize(mEquipItemDbId);
                break;
            case TabType.GRADEUP_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_GRADEUP_TAB);
                ItemGradeUp.SetPageItemDevelop(this);
                ItemGradeUp.Initialize(mEquipItemDbId);
                break;
            case TabType.BREAKLIMIT_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_BREAKLIMIT_TAB);
                ItemBreakLimit.SetPageItemDevelop(this);
                ItemBreakLimit.Initialize(mEquipItemDbId);
                break;
            case TabType.CHANGERARITY_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_CHANGERARITY_TAB);
                ItemChangeRarity.SetPageItemDevelop(this);
                ItemChangeRarity.Initialize(mEquipItemDbId);
                break;
            case TabType.POWERUP_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_POWERUP_TAB);
                ItemPowerUp.SetPageItemDevelop(this);
                ItemPowerUp.Initialize(mEquipItemDbId);
                break;
            case TabType.CHANGESET_EFFECT_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_CHANGESET_EFFECT_TAB);
                ItemChangeSetEffect.SetPageItemDevelop(this);
                ItemChangeSetEffect.Initialize(mEquipItemDbId);
                break;
            case TabType.COMPOSE_TAB:
                DevelopInfo.Initalize(UIDevelopInfo.TabType.ITEM_COMPOSE_TAB);
                ItemCompose.SetPageItemDevelop(this);
                ItemCompose.Initialize(mEquipItemDbId);
                break;

        }
    }
    #endregion

    #region Click Listener

    public void OnClickLevelUpTab(GameObject obj)
    {
        // Type is set before OnChangeTab because that method reads it for the selection, the
        // widget to initialize and the follow-up check.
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

    public void OnClickChangeRarityTab(GameObject obj)
    {
        Type = TabType.CHANGERARITY_TAB;
        OnChangeTab();
    }

    public void OnClickPowerUpTab(GameObject obj)
    {
        Type = TabType.POWERUP_TAB;
        OnChangeTab();
    }

    public void OnClickChangeSetEffectTab(GameObject obj)
    {
        Type = TabType.CHANGESET_EFFECT_TAB;
        OnChangeTab();
    }

    public void OnClickComposeTab(GameObject obj)
    {
        Type = TabType.COMPOSE_TAB;
        OnChangeTab();
    }
    #endregion
    #region Packet Handler

    private void SyncEquipItemNotifyHandler(PacketBase recvedPacket)
    {
        // Sync notifications are ignored while a compose is in progress on the compose tab, and
        // always on the set-effect and rarity tabs.
        if (ItemCompose.NowCompose && Type == TabType.COMPOSE_TAB)
            return;
        if (Type == TabType.CHANGESET_EFFECT_TAB)
            return;
        else if (Type == TabType.CHANGERARITY_TAB)
            return;

        // On the remaining tabs the active widget is re-initialized with the current id, which
        // also resets the inventory scroll position.
        InitDevelopItemInfo();
    }
    #endregion
}
