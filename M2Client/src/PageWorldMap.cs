/*
 * Runs the world map's main page. A page-data object picks which controller drives the page (own
 * player or host), which target the map camera frames, and an optional callback that opens
 * follow-up pages. SetPageData disables every cached controller, enables the one for the data's
 * Type, hands it the data, binds the scroll area to the world-map camera and places the camera for
 * the target. OnPostEnable then selects the target, passes the callback to the controller and
 * refreshes the UI. ESC steps back one level in the map or leaves for the town or outpost. While
 * the page is enabled, option changes are redirected to a temporary quality override that
 * OnPostDisable undoes.
 */
using M2;
using M2Client;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;


public class PageWorldMap : PageView
{
    /// <summary>
    /// Picks the slot in mPageWorldMapControllers that drives the page; Max is the array length
    /// rather than a mode, so any new mode must be declared before it.
    /// </summary>
    public enum PageWorldMapControllerType
    {
        Player,
        Host,
        Max
    }

    /// <summary>
    /// Base page data; the setters are protected, so subclasses fill in Type, ShowType and SetPage,
    /// and a subclass that sets no Type keeps the default, Player.
    /// </summary>
    public class PageWorldMapData : PageBaseData
    {
        public BasePlayer PlayerData;

        public PageWorldMapControllerType Type { get; protected set; }
        public WorldMapController.WorldMapShowType ShowType { get; protected set; }
        public WorldMapTargetType TargetType { get; protected set; }
        public Action<PageWorldMap> SetPage { get; protected set; }

        public PageWorldMapData(BasePlayer player, WorldMapTargetType targetType) : base(UIPageKind.Page_WorldMap_Main)
        {
            // Side effect at construction: the shared User is flagged as visiting whenever the
            // given player is not the local one, even if the page is never shown.
            User.Instance.IsVisit = !player.IsMine();
            PlayerData = player;

            // Stays None unless a subclass overrides it; SetPageData copies it onto
            // WorldMapController.Instance.ShowType.
            ShowType = WorldMapController.WorldMapShowType.None;
            TargetType = targetType;
        }

        /// <summary>
        /// Data is accepted only when a player was supplied; PlayerData is a public field, so it
        /// can still be cleared after construction.
        /// </summary>
        protected override bool VerifyData()
        {
            if (PlayerData != null)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Binds the page to the local Player.Instance with the Player controller and Player show type.
    /// </summary>
    public class PageWorldMapPlayerData : PageWorldMapData
    {
        public PageWorldMapPlayerData(WorldMapTargetType targetType) : base(Player.Instance, targetType)
        {
            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;
        }
    }

    /// <summary>
    /// Binds the page to HostPlayer.Instance with the Host controller, so SetPageData fetches the
    /// host controller component.
    /// </summary>
    public class PageWorldMapHostData : PageWorldMapData
    {
        public PageWorldMapHostData(WorldMapTargetType targetType) : base(HostPlayer.Instance, targetType)
        {
            Type = PageWorldMapControllerType.Host;
            ShowType = WorldMapController.WorldMapShowType.Host;
        }
    }

    /// <summary>
    /// Opens the map on a single spot: SetPageData uses SpotIndex to place the camera, and the
    /// SetPage callback passes SpotId to the spot info page.
    /// </summary>
    public class OpenSpotData : PageWorldMapPlayerData
    {
        /// <summary>
        /// Index along the map's spot list used for camera placement, kept apart from SpotId, which
        /// is the value handed to the info page.
        /// </summary>
        public int SpotIndex;
        public int SpotId;

        public OpenSpotData(int spotIndex, int spotId) : base(WorldMapTargetType.Spot)
        {
            SpotIndex = spotIndex;
            SpotId = spotId;

            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;
            // Runs only after the page is enabled, through the controller's SetEndUIFunction; the
            // close action reads page.mCurrentController when the info page closes, so it reaches
            // whichever controller is current at that moment.
            SetPage = (page) =>
            {
                PageWorldMapNormalSpotInfo.PageData normalPageData = new PageWorldMapNormalSpotInfo.PageData(SpotId, () => { page.mCurrentController.OnClickStageClose(null); }, true);
                M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo, normalPageData);
            };
        }
    }

    /// <summary>
    /// Same spot target as OpenSpotData, but SetPage is replaced so that the party setting page is
    /// stacked over the spot info page.
    /// </summary>
    public class OpenSpotPartySettingData : OpenSpotData
    {
        public OpenSpotPartySettingData(int spotIndex, int spotId, int stageId) : base(spotIndex, spotId)
        {
            // Order matters: the spot info page is pushed first so the party setting page ends up
            // on top. The info page's last argument is false here, where the plain spot version
            // passes true.
            SetPage = (page) =>
            {
                PageWorldMapNormalSpotInfo.PageData normalPageData = new PageWorldMapNormalSpotInfo.PageData(SpotId, () => { page.mCurrentController.OnClickStageClose(null); }, false);
                M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo, normalPageData);

                var pPageData = new PagePartySetting.PageData(spotId, stageId);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pPageData);
            };
        }
    }

    /// <summary>
    /// Targets EventSpotRoot; SetPageData has no case for it, so its default branch frames the
    /// camera without an index, and the callback opens event spot info with a spot id of 0.
    /// </summary>
    public class OpenEventSpotData : PageWorldMapData
    {
        public OpenEventSpotData(int spotIndex, bool updateSpotScrollPosition = false) : base(Player.Instance, WorldMapTargetType.EventSpotRoot)
        {
            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;
            SetPage = (page) =>
            {
                // The updateSpotScrollPosition flag is captured by the lambda and passed through
                // to the event spot info page unchanged.
                PageWorldMapEventSpotInfo.EventSpotPageData eventPageData = new PageWorldMapEventSpotInfo.EventSpotPageData(spotIndex, 0, () => { page.mCurrentController.OnClickEventStageClose(null); }, updateSpotScrollPosition);
                M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo, eventPageData);
            };
        }
    }

    /// <summary>
    /// Event spot variant that passes a real spotId to the info page and then pushes the party
    /// setting page above it.
    /// </summary>
    public class OpenEventSpotPartySettingData : OpenEventSpotData
    {
        public OpenEventSpotPartySettingData(int spotIndex, int spotId, int stageId, bool updateSpotScrollPosition = false)
            : base(spotIndex, updateSpotScrollPosition)
        {
            SetPage = (page) =>
            {
                PageWorldMapEventSpotInfo.EventSpotPageData eventPageData = new PageWorldMapEventSpotInfo.EventSpotPageData(spotIndex, spotId, () => { page.mCurrentController.OnClickEventStageClose(null); }, updateSpotScrollPosition);
                M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo, eventPageData);

                var pPageData = new PagePartySetting.PageData(spotId, stageId);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pPageData);
            };
        }
    }

    /// <summary>
    /// Opens the map on the abyssal tower.
    /// </summary>
    public class OpenAbyssalTowerData : PageWorldMapData
    {
        public OpenAbyssalTowerData() : base(Player.Instance, WorldMapTargetType.AbyssalTower)
        {
            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;

            SetPage = (page) =>
            {
                // If the tower data reports a reset, fresh info is requested from the game server.
                // ShowAbyssalTowerInfo still runs at once, without waiting for the reply.
                if (Player.Instance.AbyssalTowerData.IsReset())
                {
                    CGAbyssalInfoReqPacket reqPacket = new CGAbyssalInfoReqPacket();
                    M2Network.GGameServer.Instance.Send(reqPacket);
                }

                page.mCurrentController.ShowAbyssalTowerInfo();
            };
        }
    }

    /// <summary>
    /// Frames the PvP root and opens the town battle page on its town-battle tab.
    /// </summary>
    public class OpenTownBattleData : PageWorldMapData
    {
        public OpenTownBattleData() : base(Player.Instance, WorldMapTargetType.PvpRoot)
        {
            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;
            SetPage = (page) =>
            {
                PageTownBattle.PageInfo pageData = new PageTownBattle.PageInfo(null, PageTownBattle.TabType.TOWNBATTLE_TAB);
                M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, pageData);
            };

        }
    }

    /// <summary>
    /// Frames the spot root and asks the current controller to show world boss info once the page
    /// is visible.
    /// </summary>
    public class OpenWorldBossData : PageWorldMapData
    {
        public OpenWorldBossData() :
            base(Player.Instance, WorldMapTargetType.SpotRoot)
        {
            Type = PageWorldMapControllerType.Player;
            ShowType = WorldMapController.WorldMapShowType.Player;
            SetPage = (page) =>
            {
                page.mCurrentController.SetWorldBossInfo();
            };
        }
    }

    /// <summary>
    /// Frames Main and opens the mail box.
    /// </summary>
    public class OpenMailBoxData : PageWorldMapPlayerData
    {
        public OpenMailBoxData() : base(WorldMapTargetType.Main)
        {
            SetPage = (page) =>
            {
                // Any additive pages already open are cleared first, so the mail box is the only
                // additive page over the map.
                M2.UI.ClearAdditivePage();
                M2.UI.PushAdditivePage(UIPageKind.Page_MailBox_Main, null);
            };
        }
    }

    /// <summary>
    /// Indexes mPageWorldMapControllers; it is set from the page data in SetPageData.
    /// </summary>
    PageWorldMapControllerType mCurrentPageWorldMapControllerType;

    /// <summary>
    /// One cached controller per mode. The slots start null and are filled by SetPageData, then
    /// kept across later calls.
    /// </summary>
    PageWorldMapController[] mPageWorldMapControllers = new PageWorldMapController[(int)PageWorldMapControllerType.Max];
    /// <summary>
    /// Reads or writes the slot of the current mode. Before SetPageData has filled that slot it
    /// returns null, which is why OnEnable checks it.
    /// </summary>
    PageWorldMapController mCurrentController
    {
        get { return mPageWorldMapControllers[(int)mCurrentPageWorldMapControllerType]; }
        set { mPageWorldMapControllers[(int)mCurrentPageWorldMapControllerType] = value; }
    }

    public UIWidget DefaultUI = null;
    public UIGrid BottomRightGrid = null;

    public UIEventListener WorldListener = null;
    public UIEventListener TownListener = null;
    public UIEventListener SpotRootListener = null;
    public GameObject SpotRootIcon = null;
    public UIEventListener OutpostListener = null;

    public GameObject WorldSpritesMain = null;
    public GameObject WorldSpritesSelect = null;
    public GameObject SpotSpritesMain = null;
    public GameObject SpotSpritesSelect = null;
    public UIIndicator TownShortcutIndicator = null;
    public UIIndicator SpotShortcutIndicator = null;
    public UIIndicator WorldMapShortcutIndicator = null;
    public UIIndicator OutPostShortcutIndicator = null;

    [SerializeField]
    public UIWidget DifficultyRoot = null;
    [SerializeField]
    public UIWidget ChapterInfoRoot = null;
    [SerializeField]
    public UISprite SpotDifficultyIcon = null;
    [SerializeField]
    public GameObject DifficultyView = null;

    public UIIndicator DifficultyIndicator = null;
    public UITab SpotDifficultyToggle = null;
    public UISprite SortBG = null;
    public GameObject SpotDifficultyPanel = null;
    public UIGrid DifficultyGrid = null;
    public UISprite[] SpotDifficulyIcons = null;
    public UISimpleTab[] SpotDifficultyTabs = null;

    public GameObject DifficultyIndicatorObj = null;
    public UIIndicator[] DifficultyIndicators = null;
    public UIEventListener DifficultyDisableAreaListener = null;

    public UILabel ChapterLabel = null;
    public Transform AdditiveLandPageRoot = null;

    public UIWorldMapScroll ScrollArea = null;

    public GameObject WorldBossInfoRoot = null;
    public UILabel WorldBossOpenLabel = null;
    public UILabel WorldBossOpenReadyLabel = null;
    public UIEventListener WorldBossListener = null;
    public UIIndicator WorldBossEnterIndicator = null;
    public UISlot WorldBossIcon = null;

    public GameObject TargetTypeInfoRoot = null;
    public UILabel TargetTypeInfo = null;

    /// <summary>
    /// Callback copied from the page data; OnPostEnable gives it to the controller only when it is
    /// not null.
    /// </summary>
    Action<PageWorldMap> mSetPage = null;

    /// <summary>
    /// Stays NONE until SetPageData copies the data's TargetType. OnPostEnable and camera placement
    /// both read it.
    /// </summary>
    WorldMapTargetType mWorldMapTargetType = WorldMapTargetType.NONE;


    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_Main;
    }

    /// <summary>
    /// The order of steps matters. Controllers are switched and given the page data first; then the
    /// camera and scroll are bound and placed for the target; SetListener comes last.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        WorldMgr.Instance.SetCurrentControllerType(WorldControllerType.WORLDMAP);
        // Disables every cached controller, so only the one chosen below stays enabled when
        // switching between Player and Host.
        for (int i = 0; i < (int)PageWorldMapControllerType.Max; ++i)
        {
            if (mPageWorldMapControllers[i] == null)
                continue;

            mPageWorldMapControllers[i].enabled = false;
        }

        // The mode, callback, show type and target all come from this cast, so pageData is
        // expected to be a PageWorldMapData.
        PageWorldMapData data = pageData as PageWorldMapData;
        mCurrentPageWorldMapControllerType = data.Type;
        mSetPage = data.SetPage;
        switch (mCurrentPageWorldMapControllerType)
        {
            case PageWorldMapControllerType.Player:
                // The component is fetched from this GameObject and cached in the slot for the
                // current mode.
                mCurrentController = gameObject.SafeGetComponent<PageWorldMapPlayerController>();
                break;
            case PageWorldMapControllerType.Host:
                mCurrentController = gameObject.SafeGetComponent<PageWorldMapHostController>();
                break;
        }
        mCurrentController.enabled = true;

        mCurrentController.SetPageData(this, pageData);

        // The scroll area is bound to the world-map camera before any SetCamDataWorldMapScroll
        // call below moves it.
        ScrollArea.CameraTrans = WorldMapController.Instance.WorldMapCamera.transform;
        WorldMapController.Instance.ShowType = data.ShowType;

        mWorldMapTargetType = data.TargetType;
        switch (mWorldMapTargetType)
        {
            // Land target: the land index comes from WorldMapController's current LandIndex, not
            // from the page data.
            case WorldMapTargetType.Land:
                {
                    var landIndex = WorldMapController.Instance.LandIndex;

                    WorldMapController.Instance.SetCamDataWorldMapScroll(mWorldMapTargetType, landIndex, ScrollArea);

                    // The land info popup reads the local player's land only for the Player show
                    // type. Any other show type, including None, reads the host's land.
                    if (data.ShowType == WorldMapController.WorldMapShowType.Player)
                    {
                        LandData landData = Player.Instance.GetLandData(landIndex);
                        PageLandInfo.PopupLandInfoPlayerData landInfoPageData = new PageLandInfo.PopupLandInfoPlayerData(AdditiveLandPageRoot, landData, mCurrentController.OnClickLandClose);

                        M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, landInfoPageData);
                    }
                    else
                    {
                        LandData landData = HostPlayer.Instance.GetLandData(landIndex);
                        PageLandInfo.PopupLandInfoHostData landInfoPageData = new PageLandInfo.PopupLandInfoHostData(AdditiveLandPageRoot, landData, mCurrentController.OnClickLandClose);

                        M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, landInfoPageData);
                    }
                }
                break;

            // Spot target: the camera is placed only when the data is an OpenSpotData. Other data
            // with a Spot target leaves the camera where it is.
            case WorldMapTargetType.Spot:
                {
                    OpenSpotData openSpotData = pageData as OpenSpotData;
                    if (openSpotData != null)
                    {
                        var spotIndex = openSpotData.SpotIndex;
                        WorldMapController.Instance.SpotIndex = spotIndex;
                        // The spot index and target are set on the controller before the camera is
                        // placed for that index.
                        WorldMapController.Instance.SetTargetType(WorldMapTargetType.Spot, true);
                        WorldMapController.Instance.SetCamDataWorldMapScroll(mWorldMapTargetType, spotIndex, ScrollArea);
                    }
                }
                break;

            // Every other target is framed as a whole, with no index.
            default:
                WorldMapController.Instance.SetCamDataWorldMapScroll(mWorldMapTargetType, ScrollArea);
                break;
        }

        // Listeners are attached only after the controller and camera are set up for the new data.
        mCurrentController.SetListener();
    }



    /// <summary>
    /// Runs after the page is enabled. It applies the stored target, restores full UI alpha,
    /// registers the end-of-setup callback and refreshes the controller's UI.
    /// </summary>
    public override void OnPostEnable()
    {
        WorldMapController.Instance.SetTargetType(mWorldMapTargetType, true);

        // Full alpha also lets CheckWorldBossFx pass its alpha test, which needs a final alpha
        // above 0.9.
        DefaultUI.alpha = 1f;

        if (mSetPage != null)
            mCurrentController.SetEndUIFunction(mWorldMapTargetType, mSetPage);

        mCurrentController.UpdateUI();

        NotifyMgr.Instance.NotifyPatch();

        // The handler runs once right away so the override takes effect now; it is then subscribed
        // so that later option changes reapply it.
        OnOptionChanged(OptionData.Instance);
        OptionData.OnOptionChanged += OnOptionChanged;
        // Turned off while the page is up. OnPostDisable turns it back on and calls Apply, so the
        // regular option values take effect again.
        OptionData.ApplyQualitySettingsOnApply = false;
    }

    /// <summary>
    /// Undoes OnPostEnable: input restriction is released, the option handler is unsubscribed and
    /// the normal quality settings are re-applied.
    /// </summary>
    public override void OnPostDisable()
    {
        M2.UI.OffRestrictInput();

        OptionData.OnOptionChanged -= OnOptionChanged;

        OptionData.ApplyQualitySettingsOnApply = true;
        OptionData.Instance.Apply();
    }

    /// <summary>
    /// On devices of Mid tier or higher, every option change applies the temporary very-high
    /// setting; on lower tiers the handler does nothing.
    /// </summary>
    private void OnOptionChanged(OptionData optionData)
    {
        if (M2SystemInfo.DeviceTier >= DeviceTier.Mid)
        {
            OptionData.Instance.ApplyTemporaryVeryHigh(true, 1000f);
        }
    }

    /// <summary>
    /// One-time wiring: shortcut focus targets, indicators shared through IndicatorMgr, the
    /// world-raid button effect, the ESC and packet handlers, and the difficulty tabs.
    /// </summary>
    void Awake()
    {
        UIFocusInfo.SetFocusInfo(TownListener, UIFocusKind.SHORTCUT_TOWN);
        UIFocusInfo.SetFocusInfo(WorldListener, UIFocusKind.SHORTCUT_WORLDMAP);
        UIFocusInfo.SetFocusInfo(SpotRootListener, UIFocusKind.SHORTCUT_WORLDMAP_SPOTROOT);
        UIFocusInfo.SetFocusInfo(WorldBossListener, UIFocusKind.WORLDMAP_WORLDBOSS_ENTER_BUTTON);

        // Indicators are registered with IndicatorMgr so code outside this page can update them.
        IndicatorMgr.Instance.WorldMainTownIndicator = TownShortcutIndicator;
        IndicatorMgr.Instance.WorldMainSpotIndicator = SpotShortcutIndicator;
        IndicatorMgr.Instance.WorldMainWolrdMapIndicator = WorldMapShortcutIndicator;
        IndicatorMgr.Instance.WorldMainOutPostIndicator = OutPostShortcutIndicator;

        TownShortcutIndicator.UpdateIndicatorPos(TownListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        SpotShortcutIndicator.UpdateIndicatorPos(SpotRootListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        WorldMapShortcutIndicator.UpdateIndicatorPos(WorldListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        OutPostShortcutIndicator.UpdateIndicatorPos(OutpostListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);

        UIButtonFx.SetButtonBackFx(SpotRootIcon, "UI_EFFECT@WORLD_RAID_ACTIVE");
        // The effect on SpotRootIcon is shown only while CheckWorldBossFx returns true.
        UIButtonFx.ConditionDelegate deleage = CheckWorldBossFx;
        UIButtonFx.SetButtonFxCondition(SpotRootIcon, deleage);

        WorldBossEnterIndicator.UpdateIndicatorPos(WorldBossListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);

        DifficultyIndicator.UpdateIndicatorPos(DifficultyView.transform, UIIndicator.INDICATOR_POS_TYPE.ETC_EDGE, false);

        ESCHandler.SetESCHandler(gameObject, HandleESC);
        // Asset notify packets are sent to PlayerAssetNotifyPacketHandler.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);

        // The number of visible difficulty tabs equals the row count of Stage_Difficulty. For
        // example, with 3 rows and 5 tabs, tabs 0 to 2 are shown with test ids
        // SPOTINFO_DIFFICULTY_01 to 03 (the {0:00} format pads to two digits), and tabs 3 and 4
        // are hidden.
        var difficultyList = M2TableDB.Stage_Difficulty.rowsByID;
        var DifcultyMax = difficultyList.Count;
        UIAutoTestButton.SetAutoTestButton(SpotDifficultyToggle.EventListener, AutoTestSystem.ButtonKind.SPOTINFO_DIFFICULTY_CHANGE);
        for (int tabIndex = 0; tabIndex < SpotDifficultyTabs.Length; ++tabIndex)
        {
            if (DifcultyMax > tabIndex)
            {
                SpotDifficultyTabs[tabIndex].gameObject.SetActive(true);
                UIAutoTestButton.SetAutoTestButton(SpotDifficultyTabs[tabIndex].EventListener, string.Format("SPOTINFO_DIFFICULTY_{0:00}", tabIndex + 1));
            }
            else
            {
                SpotDifficultyTabs[tabIndex].gameObject.SetActive(false);
            }
        }
        // The grid is repositioned after tabs are shown or hidden, so the visible tabs close up.
        DifficultyGrid.Reposition();

        // Row keys are treated as 1-based, so key 1 fills tab 0. The loop stops at the first key
        // whose index reaches the row count. For example, keys 1, 2, 5 with a count of 3 stop at
        // key 5 (index 4), and later rows are skipped.
        var iter = difficultyList.GetEnumerator();
        while (iter.MoveNext())
        {
            var iData = iter.Current;
            var index = iData.Key - 1;
            if (DifcultyMax <= index)
                break;

            SpotDifficulyIcons[index].color = StringExt.RgbToColor(iData.Value.DIFFICULTY_COLOR);
            SpotDifficultyTabs[index].Label.text = iData.Value.STRING.OutputString();
        }

        // The difficulty indicator group starts hidden. Each indicator is placed on the tab with
        // the same index.
        DifficultyIndicatorObj.SetActive(false);
        for (int i = 0; i < DifficultyIndicators.Length; i++)
        {
            DifficultyIndicators[i].UpdateIndicatorPos(SpotDifficultyTabs[i].transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        }
    }
    /// <summary>
    /// Steps the map back one level. It returns true only on the branches that leave through the
    /// town or outpost shortcut; each in-map step back, and any ESC while the camera is moving,
    /// returns false.
    /// </summary>
    bool HandleESC()
    {
        if (WorldMapController.Instance.IsCameraMoving)
        {
            return false;
        }

        // The previous target decides the Main and SpotRoot cases: these two switch to each other
        // when the previous target was the other one.
        WorldMapTargetType lastTargetType = WorldMapController.Instance.LastWorldMapTarget;
        switch (WorldMapController.Instance.TargetType)
        {
            case WorldMapTargetType.Main:
                {
                    if (WorldMapTargetType.SpotRoot == lastTargetType)
                    {
                        // Each in-map step clears additive pages first, then sets the target,
                        // moves the camera, refreshes the UI and records the target as the last
                        // one.
                        M2.UI.ClearAdditivePage();

                        WorldMapController.Instance.SetTargetType(lastTargetType, true);
                        WorldMapController.Instance.SetCamDataWorldMapScroll(lastTargetType, ScrollArea);
                        mCurrentController.UpdateUI();

                        WorldMapController.Instance.SetLastTarget(lastTargetType);
                    }
                    else
                    {
                        // Leaves the map through the last town type. If it is neither Town nor
                        // Outpost, nothing happens, but true is still returned.
                        if (Player.Instance.LastTownType == TownType.Town)
                        {
                            mCurrentController.OnClickTownShortcut(null);
                        }
                        else if (Player.Instance.LastTownType == TownType.Outpost)
                        {
                            mCurrentController.OnClickOutpostShortcut(null);
                        }
                        return true;
                    }
                }
                break;
            case WorldMapTargetType.SpotRoot:
                {
                    if (WorldMapTargetType.Main == lastTargetType)
                    {
                        M2.UI.ClearAdditivePage();

                        WorldMapController.Instance.SetTargetType(lastTargetType, true);
                        WorldMapController.Instance.SetCamDataWorldMapScroll(lastTargetType, ScrollArea);
                        mCurrentController.UpdateUI();

                        WorldMapController.Instance.SetLastTarget(lastTargetType);
                    }
                    else
                    {
                        if (Player.Instance.LastTownType == TownType.Town)
                        {
                            mCurrentController.OnClickTownShortcut(null);
                        }
                        else if (Player.Instance.LastTownType == TownType.Outpost)
                        {
                            mCurrentController.OnClickOutpostShortcut(null);
                        }
                        return true;
                    }
                }
                break;
            // The land root always leaves the map for the last town or outpost.
            case WorldMapTargetType.LandRoot:
                {
                    if (Player.Instance.LastTownType == TownType.Town)
                    {
                        mCurrentController.OnClickTownShortcut(null);
                    }
                    else if (Player.Instance.LastTownType == TownType.Outpost)
                    {
                        mCurrentController.OnClickOutpostShortcut(null);
                    }
                    return true;
                }
            // The abyssal tower, event spot, PvP, real-time PvP, raid and guild war roots all step
            // back to Main.
            case WorldMapTargetType.AbyssalTower:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.EventSpotRoot:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.PvpRoot:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.RealTimePvpRoot:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            // Dispatch and a single land both step back to the land root.
            case WorldMapTargetType.Dispatch:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.LandRoot, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.LandRoot, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.Land:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.LandRoot, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.LandRoot, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            // A single spot and a battle field both step back to the spot root; targets with no
            // case here do nothing.
            case WorldMapTargetType.Spot:
            case WorldMapTargetType.BattleField:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.SpotRoot, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.SpotRoot, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.RaidRoot:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            case WorldMapTargetType.GuildWarRoot:
                {
                    M2.UI.ClearAdditivePage();

                    WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
                    WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, ScrollArea);
                    mCurrentController.UpdateUI();
                }
                break;
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Unity calls this on each enable. The singletons and the controller may not exist yet, so
    /// each is checked for null before use.
    /// </summary>
    void OnEnable()
    {
        if (WorldMapController.Instance != null)
        {
            WorldMapController.Instance.ShowWorldMap();
            WorldMapController.Instance.PlayAllEffects();
        }

        if (SoundMgr.Instance != null)
        {
            SoundMgr.Instance.PlayBGM(GM2Enum.BGM_TITLE_01, true, false);
        }

        // Null until SetPageData has filled the slot for the current mode.
        if (mCurrentController != null)
        {
            mCurrentController.UpdateCheck();
        }

        if (PageSystem.Instance != null)
        {
            PageSystem.Instance.MiniChat.SetDirty();
        }
        
    }

    /// <summary>
    /// Forwards to the current controller, so it must not be called before SetPageData.
    /// </summary>
    public void UpdateUI()
    {
        mCurrentController.UpdateUI();
    }

    /// <summary>
    /// Condition for the spot-root button effect: true only when DefaultUI's final alpha is above
    /// 0.9 and the world boss state is OPEN. For example, an alpha of 0.9 gives false, and an alpha
    /// of 1 with the boss open gives true.
    /// </summary>
    public bool CheckWorldBossFx()
    {
        bool isActiveResult = false;

        bool checkResult = this.DefaultUI.finalAlpha <= 0.9f ? false : true;
        bool state = Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN;

        isActiveResult = checkResult && state;

        return isActiveResult;
    }

    /// <summary>
    /// A packet with no list is ignored. Each entry that succeeded and has the Point category adds
    /// a PAYMENT indicator update, so several such entries add it once per entry.
    /// </summary>
    private void PlayerAssetNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCPlayerAssetNotifyPacket packet = recvedPacket as GCPlayerAssetNotifyPacket;

        if (packet.List == null)
        {
            return;
        }

        for (int i = 0; i < packet.List.Count; ++i)
        {
            if (SytaVia.ContentsErrorCode.SUCCESS == packet.List[i].ErrorCode && packet.List[i].ItemCategory == SytaVia.ItemCategory.Point)
            {
                IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
            }
        }
    }
}
