/*
 * Runs the town main page. The page data decides whether the user is visiting another player's
 * town and which player object supplies the faction and town name. SetPageData uses that data to
 * pick a player-side or host-side controller component and configure it. OnPostEnable then sends
 * the town sync, quest and event requests, decides whether to end the fade, shows the town or
 * outpost info panel, and runs the data's post-process action once. SetPageData must run before
 * OnPostEnable, because OnPostEnable reads both mCurrentController and mPageData. The page also
 * fades the hideable UI and shared panels, switches the screenshot maker and outpost login icon as
 * additive pages open and close, and registers packet handlers that refresh the VIP mark, event
 * icons, indicators and ranker alarm.
 */
using M2;
using SytaVia;
using M2Network;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using UnityEngine;
using System.Web;

public class PageTown : PageView
{
    #region Enums
    /// <summary>
    /// Indexes mPageTownControllers; Max is the array length, not a selectable controller.
    /// </summary>
    public enum PageTownControllerType
    {
        Player,
        Host,
        Max,
    }
    #endregion

    #region Fields
    /// <summary>
    /// Selects which slot of mPageTownControllers the mCurrentController property reads and writes;
    /// it is set from the page data in SetPageData.
    /// </summary>
    private PageTownControllerType mCurrentPageTownControllerType = default(PageTownControllerType);
    /// <summary>
    /// Tells whether the hideable UI is meant to be shown; CheckLobbyUIAlpha uses it to choose
    /// between restarting the lobby timer and showing the UI.
    /// </summary>
    private bool mIsShowUI = false;
    /// <summary>
    /// True when this entry counts as a first visit or a reserved town flight; OnPostEnable then
    /// leaves the fade and lobby alone if a start point action is pending.
    /// </summary>
    private bool mIsFly = false;
    #endregion

    #region Properties
    /// <summary>
    /// Reads and writes the slot for the current type; a slot stays null until SetPageData fills
    /// it, so reading it earlier yields null.
    /// </summary>
    private PageTownController mCurrentController
    {
        get { return mPageTownControllers[(int)mCurrentPageTownControllerType]; }
        set { mPageTownControllers[(int)mCurrentPageTownControllerType] = value; }
    }
    #endregion

    #region Inspector fields
    public UIWidget HideableObjectRoot;
    public UIOperationEventIconList OperationEventIconList;
    public UIMiniQuestInfo MiniQuestInfo;
    public UILobbyIconList LobbyIconList;
	public UITownSlideMenu SlideMenu;

	public UILabel CharacterLabel;
    public UIEventListener CharacterListener;
    public UIEventListener ExpendableListener;
    public UIEventListener GuildListener;
    public UIEventListener FriendListener;
    public UIEventListener TownMapListener;
    public UIEventListener MoveOutpostListener;
    public UIEventListener RankingListener;
    public UIEventListener CashShopListener;
    public GameObject CashShopIcon;
    public UIEventListener GachaShopListener;
    public UIEventListener ContentsMapListener;
    public UIEventListener DispatchListener;
    public UIGrid BottomRightGrid;
    public UIEventListener SpotRootListener;
    public GameObject SpotRootIcon;
    public UIEventListener WorldListener;
    public UIEventListener OutpostListener;
	public UIEventListener TownListener;
    public GameObject TownMainSprites;
    public GameObject OutpostMainSprites;
    public GameObject TownSelectSprites;
    public GameObject OutpostSelectSprites;
    public Transform CharacterIndicatorRoot;
    public Transform TownMapIndicatorRoot;
    public Transform GuildIndicatorRoot;
    public Transform FriendIndicatorRoot;
    public Transform ExpendableIndicatorRoot;
    public Transform CashShopIndicatorRoot;
    public Transform GachaShopIndicatorRoot;
    public Transform ContentsMapIndicatorRoot;
    public Transform DispatchIndicatorRoot;
    public Transform SpotIndicatorRoot;
    public Transform WorldMapIndicatorRoot;
    public Transform OutPostIndicatorRoot;
    public UIIndicator CharacterIndicator;
    public UIIndicator TownMapIndicator;
    public UIIndicator GuildIndicator;
    public UIIndicator FriendIndicator;
    public UIIndicator ExpendableIndicator;
    public UIIndicator CashShopIndicator;
    public UIIndicator GachaShopIndicator;
    public UIIndicator ContentsMapIndicator;
    public UIIndicator DispatchIndicator;
    public UIIndicator SpotIndicator;
    public UIIndicator WorldMapIndicator;
    public UIIndicator OutPostIndicator;
    public UIPanel TownInfoRoot;
    public GameObject TownRoot;
    public GameObject CelestialMark;
    public GameObject DemonicMark;
    public UILabel TownName;
    public UILabel TownLevel;
    /// <summary>
    /// Taken from TownInfoRoot in Awake; when its tween finishes, the info panel is deactivated.
    /// </summary>
    TweenAlpha mTownInfoAlphaTweener = null;
    public GameObject OutpostRoot;
    public UILabel OutpostName;
    public UIRankerAlarm RankerAlarm;
    public UIOutpostLoginIcon OutpostLoginIconRoot;
    #endregion

    #region Page data
    /// <summary>
    /// Base for town page data; its constructor sets the global visit flag and picks whose player
    /// data the page shows.
    /// </summary>
    public abstract class PageTownData : PageBaseData
    {
        public PageTownData(PageTownControllerType type, bool withFly = false)
             : base(UIPageKind.Page_Town_Main)
        {
            // Example: Host type with a host instance gives IsVisit true and host data; Host type
            // without one gives IsVisit false and local player data, yet Type stays Host.
            User.Instance.IsVisit = type == PageTownControllerType.Host && HostPlayer.HasIstance();

            if (User.Instance.IsVisit)
            {
                PlayerData = HostPlayer.Instance;
            }
            else
            {
                PlayerData = Player.Instance;
            }

            Type = type;
        }

        public PageTownControllerType Type { get; private set; }
        public BasePlayer PlayerData = null;

        // 서버에서 Info를 받은 후의 Post-Process.
        public virtual void PostProcess()
        {

        }

        /// <summary>
        /// The data is valid only when a player object was assigned, so a null Player or HostPlayer
        /// instance fails verification.
        /// </summary>
        protected override bool VerifyData()
        {
            return (PlayerData != null);
        }
    }

    /// <summary>
    /// Player data that also reserves a town flight on the local player at construction.
    /// </summary>
    public class PageTownPlayerWithTownFlyingData : PageTownData
    {
        public System.Action PostProcessAction = null;
        public PageTownPlayerWithTownFlyingData(System.Action postProcess = null)
             : base(PageTownControllerType.Player, true)
        {
            PostProcessAction = postProcess;
            Player mPlayer = Player.Instance;
            // Because of this reservation, the next SetPageData takes its else branch and treats
            // the entry as a fly-in, setting mIsFly.
            mPlayer.SetReservedTownFlying(true);
        }

        /// <summary>
        /// Called at the end of OnPostEnable; later shows with the same data run nothing.
        /// </summary>
        public override void PostProcess()
        {
            if (PostProcessAction != null)
            {
                // Once: the page shows again with this data when a page on it is popped.
                System.Action action = PostProcessAction;
                PostProcessAction = null;
                action();
            }
        }
    }

    /// <summary>
    /// Plain player data with the same one-shot post-process, but no flight reservation.
    /// </summary>
    public class PageTownPlayerData : PageTownData
    {
        public System.Action PostProcessAction = null;
        public PageTownPlayerData(System.Action postProcess = null)
            : base(PageTownControllerType.Player)
        {
            PostProcessAction = postProcess;
        }

        public override void PostProcess()
        {
            if (PostProcessAction != null)
            {
                // Once: the page shows again with this data when a page on it is popped.
                System.Action action = PostProcessAction;
                PostProcessAction = null;
                action();
            }
        }
    }

    /// <summary>
    /// Host data; the base constructor turns visit mode on only if a host player instance exists.
    /// </summary>
    public class PageTownHostData : PageTownData
    {
        public PageTownHostData()
            : base(PageTownControllerType.Host)
        {
        }
    }
    #endregion

    #region Controllers
    /// <summary>
    /// One slot per controller type, indexed by enum value, so it has two slots (Player 0, Host 1).
    /// </summary>
    private PageTownController[] mPageTownControllers = new PageTownController[(int)PageTownControllerType.Max];
    #endregion

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Town_Main;
    }

    private PageTownData mPageData = null;

    /// <summary>
    /// Computes the fly flag, disables every existing controller, then gets the controller
    /// component for the data's type and configures it, so only the selected controller stays
    /// enabled.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        this.mPageData = pageData as PageTownData;

        bool isFirstTownEnter = false;
        // 하우징에서는 예외
        if (User.Instance.IsVisit == false)
        {
            var player = Player.Instance;

            // With no flight reserved, the first visit to the current town type is recorded and a
            // flight is reserved; later entries then take the else branch and also count as flying
            // while the reservation holds.
            if (player.IsReservedTownFlying() == false)
            {
                // 읍에 진입한 첫 방문인지.
                if (player.IsFirstTownEnter(WorldMgr.Instance.CurrentTownType))
                {
                    isFirstTownEnter = true;
                    player.AddFirstTownEnter(WorldMgr.Instance.CurrentTownType);
                    player.SetReservedTownFlying(true);
                }
            }
            else
            {
                isFirstTownEnter = true;
            }
        }

        // Visitors never fly, because the block above is skipped when IsVisit is true.
        mIsFly = isFirstTownEnter;

        // Disable current controllers
        for (int i = 0; i < (int)PageTownControllerType.Max; ++i)
        {
            // Slots that were never filled are skipped.
            if (mPageTownControllers[i] == null)
                continue;

            mPageTownControllers[i].enabled = false;
        }


        this.mCurrentPageTownControllerType = (pageData as PageTownData).Type;


        // Start target controller
        switch (mCurrentPageTownControllerType)
        {
            case PageTownControllerType.Player:
                // The controller component is taken from this game object and stored in the
                // current slot; the world map show type follows the controller type.
                mCurrentController = gameObject.SafeGetComponent<PageTownPlayerController>();
                WorldMapController.Instance.ShowType = WorldMapController.WorldMapShowType.Player;
                break;
            case PageTownControllerType.Host:
                mCurrentController = gameObject.SafeGetComponent<PageTownHostController>();
                WorldMapController.Instance.ShowType = WorldMapController.WorldMapShowType.Host;
                break;

        }

        // The controller is enabled before it receives the data, then ResetUI and SetListener run
        // in that order.
        mCurrentController.enabled = true;
        mCurrentController.SetPageData(this, pageData);

        mCurrentController.ResetUI();
        mCurrentController.SetListener();
    }


    /// <summary>
    /// Runs each time the page is shown, after SetPageData has chosen the controller.
    /// </summary>
    public override void OnPostEnable()
    {
        CGSyncTownNotifyPacket req = new CGSyncTownNotifyPacket();
        req.LastUpdateSequence = Player.Instance.GetTownDataLastUpdateSequence();
        GGameServer.Instance.Send(req);

        mCurrentController.UpdateUI();

        // 02.09차 변경 - 시간 동기화

        if (Player.Instance.NeedDailyAndRandomResetByTime())
        {
            // Sent only when the player reports that a time-based daily and random reset is due.
            var reqQuestAll = new CGRequestDailyAndRandomQuestListReqPacket();
            GGameServer.Instance.Send(reqQuestAll);
        }

        // 02.24차 변경 - 연결 보상 업데이트 요청
        var packetReq = new CGUpdateQuestConnectRewardReqPacket();
        GGameServer.Instance.Send(packetReq);

        // The fade ends and the lobby starts unless this is a fly-in with a start point action
        // pending; in that case both steps are skipped here. The lobby never starts in an enemy
        // town.
        if (mIsFly == false || NotifyMgr.Instance.IsShowStartPointAction() == false)
        {
            PageSystem.Instance.StopFade();

            if (TownController.Instance.IsEnemyTown() == false)
            {
                TownController.Instance.StartTownLobby();
            }
        }

        ShowTownInfo();

        // Proud rank is broadcast only while the outpost login state is Online; the outpost login
        // answer handler repeats this check.
        if (OutpostController.Instance.CurrentLoginState == OutpostController.LoginState.Online)
        {
            ChattingHelper.SendBroadCastProudRank(Player.Instance.PcDbId, Player.Instance.HighestProudRank, Player.Instance.GuildName);
        }

        RankerAlarm.HideRankerAlarm();

        LobbyIconList.VipMark.SetLobbyIcon(Player.Instance.VipLevel);

        NotifyMgr.Instance.NotifyPatch();
        NotifyMgr.Instance.ShowStartPointAction();

        GameManager.Instance.TutorialSystem.CheckTutorial();

        mIsShowUI = true;

        // Push settings are copied from the SDK binder into the option data on every show.
        OptionData.Instance.NotiEvent = SDKBinderManager.Instance.CurrentBinder.GetPushStatus(PushType.DEFAULT_PUSH);
        OptionData.Instance.NotiNightEvent = SDKBinderManager.Instance.CurrentBinder.GetPushStatus(PushType.NIGHT_PUSH);


        // Check Faction Quest State
        if (User.Instance.IsVisit == false)
        {
            // The faction quest board is requested only in the player's own town, never while
            // visiting.
            var packet = new CGFactionQuestGetBoardReqPacket();
            GGameServer.Instance.Send(packet);
        }

        // send event data request
        var epicHeroRequest = new CGEpicHeroEventDataReqPacket();
        epicHeroRequest.EventId = Player.Instance.GetEpicHeroEventId();
        GGameServer.Instance.Send(epicHeroRequest);

        // Runs last, so the post-process action sees the page fully shown.
        mPageData.PostProcess();
    }

    /// <summary>
    /// Hides the screenshot maker whenever the page is disabled.
    /// </summary>
    public override void OnPostDisable()
    {
        PageSystem.Instance.SetScreenShotMakerVisible(false);
    }

    /// <summary>
    /// Receives the page kind being changed to. If an additive page is on top, the screenshot maker
    /// shows except for seven overlay kinds, and the login icon hides. If none is on top, the lobby
    /// state is restored only when town main is the current page.
    /// </summary>
    public override void OnChangePage(UIPageKind pageKind)
    {
        if (M2.UI.GetAdditivePageCount() > 0)
        {
            if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_TeamRadio &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Emoticon &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_BattleZone_Scenario_Result &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_BuildingInfo &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_BuildingDyeing &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_PackagePopup &&
                M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_NewChatting)
            {
                PageSystem.Instance.SetScreenShotMakerVisible(true);
            }
            else
            {
                PageSystem.Instance.SetScreenShotMakerVisible(false);
            }

            OutpostLoginIconRoot.SafeSetActive(false);

            var curPage = M2.UI.GetCurrentAdditivePage();
            // When the additive page defines top bar content visibility, any running fade is
            // stopped with the 3D panels hidden, and that page kind's 3D panel is set to ALPHA
            // visibility.
            if (M2UIDefine.GetTopBarContentVisible(curPage) != null)
            {
                StopHideUI(false);
                M2UIDefine.SetUI3dPanelVisible(curPage.GetPageKind(), M2UIDefine.UI3DPanelVisibleType.ALPHA);
            }
        }
        else
        {
            PageSystem.Instance.SetScreenShotMakerVisible(false);

            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
            {
                // The login icon shows only when the current town is an outpost.
                OutpostLoginIconRoot.SafeSetActive(WorldMgr.Instance.CurrentTownType == TownType.Outpost);

                mIsShowUI = true;
                
                // Coming back from the emoticon or team radio page passes false to UpdateLobby;
                // any other page passes true.
                bool isCutScene = (pageKind == UIPageKind.Page_Emoticon ||
                                   pageKind == UIPageKind.Page_TeamRadio);
                TownController.Instance.UpdateLobby(!isCutScene);

                GameManager.Instance.TutorialSystem.CheckTutorial();

                CGLoadLandEventShareReqPacket packet = new CGLoadLandEventShareReqPacket();
                TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_LAND_HELP_LIST, packet);
            }
            else
            {
                OutpostLoginIconRoot.SafeSetActive(false);
                TownInfoRoot.gameObject.SetActive(false);
            }
        }

        // The interaction UI closes for a change to any page other than town main.
        if (pageKind != UIPageKind.Page_Town_Main)
        {
            InteractionSystem.Instance.CloseInteractionUI();
        }
    }

    /// <summary>
    /// One-time wiring: focus info, indicator registration and placement inside their buttons, the
    /// ESC handler, packet handlers, button effects, auto test buttons and the info fade callback.
    /// All referenced inspector fields must be assigned.
    /// </summary>
    void Awake()
    {
        UIFocusInfo.SetFocusInfo(CharacterListener.gameObject, UIFocusKind.CHARACTER_BUTTON);
        UIFocusInfo.SetFocusInfo(RankingListener, UIFocusKind.RANKING_BUTTON);
        UIFocusInfo.SetFocusInfo(TownMapListener.gameObject, UIFocusKind.TOWN_MAP_BUTTON);
        UIFocusInfo.SetFocusInfo(GachaShopListener, UIFocusKind.GACHASHOP_BUTTON);
        UIFocusInfo.SetFocusInfo(CashShopListener, UIFocusKind.CASHSHOP_BUTTON);
        UIFocusInfo.SetFocusInfo(SpotRootListener, UIFocusKind.SHORTCUT_WORLDMAP_SPOTROOT);
        UIFocusInfo.SetFocusInfo(WorldListener, UIFocusKind.SHORTCUT_WORLDMAP);
        UIFocusInfo.SetFocusInfo(GuildListener, UIFocusKind.GUILD_BUTTON);
        UIFocusInfo.SetFocusInfo(FriendListener, UIFocusKind.COMMUNITY_BUTTON);



        // The character indicator is added to a collection, while the others below replace single
        // IndicatorMgr slots.
        IndicatorMgr.Instance.CharSelectIndicator.Add(CharacterIndicator);

        IndicatorMgr.Instance.TownMainSpotIndicator = this.SpotIndicator;
        IndicatorMgr.Instance.TownMainWorldMapIndicator = this.WorldMapIndicator;
        IndicatorMgr.Instance.TownMainOutPostIndicator = this.OutPostIndicator;

        this.CharacterIndicator.UpdateIndicatorPos(this.CharacterIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);

        this.SpotIndicator.UpdateIndicatorPos(this.SpotIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.WorldMapIndicator.UpdateIndicatorPos(this.WorldMapIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.OutPostIndicator.UpdateIndicatorPos(this.OutPostIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);


        IndicatorMgr.Instance.TownMainItemInventoryIndicator = this.ExpendableIndicator;
        IndicatorMgr.Instance.TownMainCoinShopIndicator = this.GachaShopIndicator;
        IndicatorMgr.Instance.TownMainCashShopIndicator = this.CashShopIndicator;
        IndicatorMgr.Instance.TownMainContentsGuideIndicator = this.ContentsMapIndicator;
        IndicatorMgr.Instance.TownMainGuildIndicator = this.GuildIndicator;
        IndicatorMgr.Instance.TownMainFriendIndicator = this.FriendIndicator;
        IndicatorMgr.Instance.TownMainTownMapIndicator = this.TownMapIndicator;
        IndicatorMgr.Instance.TownMainDispatchIndicator = this.DispatchIndicator;

        this.ExpendableIndicator.UpdateIndicatorPos(this.ExpendableIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.GachaShopIndicator.UpdateIndicatorPos(this.GachaShopIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.CashShopIndicator.UpdateIndicatorPos(this.CashShopIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.ContentsMapIndicator.UpdateIndicatorPos(this.ContentsMapIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.GuildIndicator.UpdateIndicatorPos(this.GuildIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.FriendIndicator.UpdateIndicatorPos(this.FriendIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.TownMapIndicator.UpdateIndicatorPos(this.TownMapIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.DispatchIndicator.UpdateIndicatorPos(this.DispatchIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);

        ESCHandler.SetESCHandler(gameObject, HandleESC);

        // This page is passed as the owner of each handler; the handlers are defined at the end of
        // the class.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_TownLevelInfoNotifyPacketId, TownLevelInfoNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_OutpostLoginAnsPacketId, OutpostLoginAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_SendMessageArrayNotifyPacketId, FC_SendMessageArrayNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EpicHeroEventDataAnsPacketId, EpicHeroEventDataAnsPacketHandler);

        UIButtonFx.SetButtonFx(this.CashShopIcon, "UI_EFFECT@BUTTON_CASH_front", "UI_EFFECT@BUTTON_CASH_back");

        UIButtonFx.SetButtonBackFx(this.SpotRootIcon, "UI_EFFECT@WORLD_RAID_ACTIVE");

        // The spot root back effect plays only while CheckWorldBossFx returns true.
        UIButtonFx.ConditionDelegate worldBossFx = new UIButtonFx.ConditionDelegate(CheckWorldBossFx);
        UIButtonFx.SetButtonFxCondition(this.SpotRootIcon, worldBossFx);

        UIAutoTestButton.SetAutoTestButton(SpotRootListener, AutoTestSystem.ButtonKind.TOWN_MAIN_SPOTROOT);
        UIAutoTestButton.SetAutoTestButton(WorldListener, AutoTestSystem.ButtonKind.TOWN_MAIN_WORLDMAP);
        UIAutoTestButton.SetAutoTestButton(TownListener, AutoTestSystem.ButtonKind.TOWN_MAIN_TOWN);
        UIAutoTestButton.SetAutoTestButton(OutpostListener, AutoTestSystem.ButtonKind.TOWN_MAIN_OUTPOST);
        UIAutoTestButton.SetAutoTestButton(MoveOutpostListener, AutoTestSystem.ButtonKind.TOWN_MOVE_OUTPOST);

        mTownInfoAlphaTweener = TownInfoRoot.GetComponent<TweenAlpha>();
        // After the fade finishes, the info panel is deactivated; ShowTownInfo reactivates it and
        // resets the tween.
        mTownInfoAlphaTweener.SetOnFinishedAction(() =>
        {
            TownInfoRoot.gameObject.SetActive(false);
        });

        UIAdjustHorizontalAnchor.SetAdjust(OperationEventIconList.gameObject, 20);
    }

    /// <summary>
    /// Returns true in both branches, so this page always handles ESC.
    /// </summary>
    public bool HandleESC()
    {
        if (this.mCurrentPageTownControllerType == PageTownControllerType.Player)
        {
            // 본인 마을인 경우 게임종료 체크
            ESCHandler.AskQuit();
        }
        else
        {
            // 타인 마을인 경우 고향마을로 귀환
            TownController.Instance.HomeReturn(Player.Instance.LastTownType);
        }
        return true;
    }

    /// <summary>
    /// Switches the world controller to OUTPOST or TOWN to match the current town type. ShowTown is
    /// called only when the controller type actually changes; the camera and mini chat are then
    /// updated.
    /// </summary>
    void OnEnable()
    {
        if(SoundMgr.Instance != null)
            SoundMgr.Instance.PlayBGM(GM2Enum.BGM_TOWN, false);

        if(WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            if(WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.OUTPOST)
            {
                WorldMgr.Instance.SetCurrentControllerType(WorldControllerType.OUTPOST);
                WorldMapController.Instance.ShowTown();
            }
        }
        else if(WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.TOWN)
        {
            WorldMgr.Instance.SetCurrentControllerType(WorldControllerType.TOWN);
            WorldMapController.Instance.ShowTown();
        }


        // This is null until SetPageData has filled the current slot.
        if (mCurrentController != null)
        {
            mCurrentController.UpdateCheck();
        }

        if(WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            WorldMapController.Instance.UpdateWorldMapCameraTransform(WorldMapTargetType.Outpost);
        }
        else
        {
            WorldMapController.Instance.UpdateWorldMapCameraTransform(WorldMapTargetType.Town);
        }

        // 대화창이 뜨는 타이밍이 맞게 수정됨.
        if(PageSystem.Instance != null)
        {
            PageSystem.Instance.MiniChat.SetDirty();
        }
    }

    /// <summary>
    /// Leaving the page stops any fade and restores full 2D alpha, with the 3D panels hidden.
    /// </summary>
    void OnDisable()
    {
        StopHideUI(false);
    }

    /// <summary>
    /// Cancels any running fade and sets the hideable root and the shared 2D panels to full alpha.
    /// show3dPanel is passed to ShowUI as showTownName and to SetPanelAlpha for the three 3D
    /// panels, so false also leaves the info panel as it is.
    /// </summary>
    public void StopHideUI(bool show3dPanel)
    {
        StopAllCoroutines();

        ShowUI(show3dPanel);

        PageSystem.Instance.TopBar.Panel.alpha = 1.0f;
        PageSystem.Instance.MiniChat.Panel.alpha = 1.0f;
        PageSystem.Instance.QuickPVP.Panel.alpha = 1.0f;
        PageSystem.Instance.Joystick.Widget.alpha = 1.0f;

        UIMgr.Instance.SetPanelAlpha(UI3DPanelType.Common, show3dPanel);
        UIMgr.Instance.SetPanelAlpha(UI3DPanelType.Town, show3dPanel);
        UIMgr.Instance.SetPanelAlpha(UI3DPanelType.Instant, show3dPanel);
    }

    /// <summary>
    /// Stopping every coroutine first keeps two fades from running at once; duration is in seconds,
    /// counted with Time.deltaTime.
    /// </summary>
    public void HideableObjectRootUI(bool show, float duration)
    {
        StopAllCoroutines();
        StartCoroutine(Co_HideableObjectRootUI(show, duration));
    }

    private IEnumerator Co_HideableObjectRootUI(bool show, float duration)
    {
        // Set at the start, so CheckLobbyUIAlpha sees the target state while the fade runs.
        mIsShowUI = show;

        float time = 0;
        // Example: a duration of 0.5 gives a multiplier of 2; after 0.25 s, time*multiplier is
        // 0.5, so a hide fade sits at alpha 0.5. Lerp clamps, so an overshooting frame still gives
        // the end value.
        float multiplier = 1 / duration;
        float alpha = 0;

        float startValue = !show ? 1.0f : 0;
        float endValue = !show ? 0 : 1.0f;

        UIPanel topbar = PageSystem.Instance.TopBar.Panel;
        UIPanel miniChat = PageSystem.Instance.MiniChat.Panel;
        UIPanel quickPVP = PageSystem.Instance.QuickPVP.Panel;
        UIWidget joystick = PageSystem.Instance.Joystick.Widget;

        UIPanel common = UIMgr.Instance.GetPanel(UI3DPanelType.Common).GetComponent<UIPanel>();
        UIPanel town = UIMgr.Instance.GetPanel(UI3DPanelType.Town).GetComponent<UIPanel>();
        UIPanel instance = UIMgr.Instance.GetPanel(UI3DPanelType.Instant).GetComponent<UIPanel>();

        // The loop ends on the first frame where the summed time reaches the duration.
        while (time < duration)
        {
            time += Time.deltaTime;
            alpha = Mathf.Lerp(startValue, endValue, time * multiplier);
            HideableObjectRoot.alpha = alpha;
            topbar.alpha = alpha;
            miniChat.alpha = alpha;
            quickPVP.alpha = alpha;
            joystick.alpha = alpha;

            common.alpha = alpha;
            town.alpha = alpha;
            instance.alpha = alpha;

            yield return null;
        }

        // End values are written outright, so the result does not depend on the last frame's
        // delta.
        HideableObjectRoot.alpha = endValue;
        topbar.alpha = endValue;
        miniChat.alpha = endValue;
        joystick.alpha = endValue;

        common.alpha = endValue;
        town.alpha = endValue;
        instance.alpha = endValue;

        // The tutorial check runs only after a fade-in completes, not after a fade-out or an
        // interrupted fade.
        if (show == true)
            GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    /// <summary>
    /// If the UI is shown, the lobby timer restarts; if it is hidden, TownController shows it.
    /// </summary>
    public void CheckLobbyUIAlpha()
    {
        if (mIsShowUI == true)
        {
            InitTime();
        }
        else
        {
            ShowUI();
        }
    }

    /// <summary>
    /// A call with no arguments inside this class binds to this parameterless overload, not to
    /// ShowUI(bool) with its default value.
    /// </summary>
    private void ShowUI()
    {
        mIsShowUI = true;
        TownController.Instance.ShowUI();
    }

    private void InitTime()
    {
        TownController.Instance.InitLobbyTime();
    }

    /// <summary>
    /// Sets the root alpha to zero at once and rebuilds its panel's draw calls when a panel exists.
    /// </summary>
    public void HideUI()
    {
        HideableObjectRoot.alpha = 0;
        if (HideableObjectRoot.panel != null)
        {
            HideableObjectRoot.panel.RebuildAllDrawCalls();
        }
    }

    /// <summary>
    /// Always restores the root alpha; only with showTownName true does it mark the UI shown and
    /// redisplay the info panel.
    /// </summary>
    public void ShowUI(bool showTownName = true)
    {
        HideableObjectRoot.alpha = 1.0f;

        if (showTownName == true)
        {
            mIsShowUI = true;
            ShowTownInfo();
        }
    }

    /// <summary>
    /// Reactivates and replays the info panel, sets the faction marks from the page data's player
    /// (the host when visiting), then fills either the town block or the outpost block. mPageData
    /// must already be set.
    /// </summary>
    public void ShowTownInfo()
    {
        TownInfoRoot.gameObject.SetActive(true);
        UITweenReset.Reset(TownInfoRoot.gameObject);
        OutpostLoginIconRoot.UpdateIcon();

        // Both marks are off if the faction is neither value.
        CelestialMark.SetActive(mPageData.PlayerData.Faction == Faction.CELESTIAL);
        DemonicMark.SetActive(mPageData.PlayerData.Faction == Faction.DEMONIC);

        if (WorldMgr.Instance.CurrentTownType == TownType.Town)
        {
            TownRoot.SetActive(true);
            OutpostRoot.SetActive(false);

            TownName.text = mPageData.PlayerData.TownName;
            TownLevel.text = M2Util.OutputStringFormat(M2StrID.PAGETOWN_TOWN_INFO_NAME, mPageData.PlayerData.TownLevel);
        }
        else if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            // An outpost that is not Online hides the whole panel but still switches the inner
            // roots and sets the name, so a later call while Online shows correct content.
            if (OutpostController.Instance.CurrentLoginState != OutpostController.LoginState.Online)
            {
                TownInfoRoot.SafeSetActive(false);
            }

            TownRoot.SetActive(false);
            OutpostRoot.SetActive(true);

            OutpostName.text = M2Util.OutputStringFormat(M2StrID.OUTPOST_NAME_FORMAT, OutpostController.Instance.OutpostChannel);
        }
        else
        {
            // Any other town type hides the panel.
            TownInfoRoot.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the VIP icon only on a level-up answer, reading the level from Player.Instance
    /// rather than from the packet.
    /// </summary>
    void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

        if (packet.IsLevelup == false)
        {
            return;
        }

        LobbyIconList.VipMark.SetLobbyIcon(Player.Instance.VipLevel);
    }

    /// <summary>
    /// Ignores the packet contents and only refreshes the operation event icons.
    /// </summary>
    void TownLevelInfoNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        OperationEventIconList.UpdateUI();
    }

    /// <summary>
    /// The effect is on only when the root's final alpha is above 0.9 and the world boss state is
    /// OPEN. Example: at alpha 0.5 during a fade it is off; at 1.0 with OPEN it is on.
    /// </summary>
    public bool CheckWorldBossFx()
    {
        bool isValidAlpha = (HideableObjectRoot.finalAlpha <= 0.9f);
        bool isOpenZone = (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN);

        bool result = false;
        result = (isValidAlpha == false) && (isOpenZone == true);

        return result;
    }

    /// <summary>
    /// In a town, the town side shows its select sprites and the outpost side its main sprites; for
    /// any other type, including an outpost, the reverse.
    /// </summary>
    public void SetSelecteSprite()
    {
        var isTownType = WorldMgr.Instance.CurrentTownType == TownType.Town;

        TownMainSprites.SetActive(!isTownType);
        TownSelectSprites.SetActive(isTownType);

        OutpostMainSprites.SetActive(isTownType);
        OutpostSelectSprites.SetActive(!isTownType);
    }

    /// <summary>
    /// Puts both sides back to their main sprites.
    /// </summary>
    public void ClearSelectSprite()
    {
        TownMainSprites.SetActive(true);
        TownSelectSprites.SetActive(false);

        OutpostMainSprites.SetActive(true);
        OutpostSelectSprites.SetActive(false);
    }

    /// <summary>
    /// AddUpdateIndicatorType is called once for each successful VIRTUAL_COIN entry; a null list
    /// ends the handler.
    /// </summary>
    void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCPlayerAssetNotifyPacket p = recvedPacket as GCPlayerAssetNotifyPacket;

        if (p.List == null)
            return;

        for(int i = 0; i < p.List.Count; i++)
        {
            if (p.List[i].ErrorCode == 0 && p.List[i].ItemCategory == ItemCategory.VIRTUAL_COIN)
            {
                // 결제 상품 (구슬)만 읽어드려 indicator갱신을 합니다.
                IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
            }
        }
    }

    /// <summary>
    /// Ignored outside outposts; otherwise redraws the info panel for the new login state and
    /// broadcasts proud rank again when Online.
    /// </summary>
    void OutpostLoginAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
        {
            return;
        }

        ShowTownInfo();

        if (OutpostController.Instance.CurrentLoginState == OutpostController.LoginState.Online)
        {
            ChattingHelper.SendBroadCastProudRank(Player.Instance.PcDbId, Player.Instance.HighestProudRank, Player.Instance.GuildName);
        }
    }

    /// <summary>
    /// Shows the ranker alarm only in OUTPOST controller mode and only for PROUD_RANK broadcast
    /// objects; null chat info or a null broadcast object ends the handler.
    /// </summary>
    void FC_SendMessageArrayNotifyPacketHandler(PacketBase recvedPacket)
    {
        if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.OUTPOST)
        {
            return;
        }

        var packet = recvedPacket as FCSendMessageArrayNotifyPacket;

        if (packet.ChatUserInfo == null)
        {
            return;
        }
        if (packet.ChatUserInfo.BroadCastObject == null)
        {
            return;
        }
        if (packet.ChatUserInfo.BroadCastObject.Type != BroadCastObjectType.PROUD_RANK)
        {
            return;
        }

        RankerAlarm.ShowRankerAlarm(packet.ChatUserInfo);
    }

    /// <summary>
    /// Does not read the packet; it refreshes the lobby icons and the epic hero event indicator
    /// state.
    /// </summary>
    void EpicHeroEventDataAnsPacketHandler(PacketBase recvedPacket)
    {
        LobbyIconList.UpdateIcons();

        IndicatorMgr.Instance.UpdateEpicHeroEventEnable();
    }
}
