/*
 * Runs the world-map page UI. It binds the island and shortcut click handlers, shows the
 * navigation buttons that suit the current map target, and hides the overlay panels while the
 * world-map camera moves. Each camera transition is queued as a cut-scene notification; its end
 * callback restores panel alpha and runs a one-shot action stored for the target type. A land
 * click opens event party setup, sends a harvest request or shows a land-info popup, and the
 * harvest and disassemble replies come back through the shared HandlePacket dispatcher.
 * SetPageData must run before SetListener or UpdateUI, because both use the page it stores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2Network;
using SytaVia;
using M2Client;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using LandData = M2Client.LandData;


public abstract class PageWorldMapController : MonoBehaviour
{
    /// <summary>
    /// The page whose widgets this controller toggles. SetPageData assigns it, and it is null until
    /// then.
    /// </summary>
    protected PageWorldMap mPageWorldMap;
    /// <summary>
    /// The player data taken from the page data, used for land lookups, abyssal tower data and new
    /// friend ids.
    /// </summary>
    protected BasePlayer mPlayerData;

    /// <summary>
    /// Created on the first UpdateCurrentAbyssalTowerInfo call and only moved after that, so each
    /// controller holds at most one ring effect.
    /// </summary>
    protected Fx mAbyssalTowerFx;
    protected List<int> mDispatchNpcList = new List<int>();

    /// <summary>
    /// One-shot actions keyed by target type. UIAlphaProcessEnd runs and removes the entry for the
    /// current target when a transition finishes.
    /// </summary>
    protected Dictionary<WorldMapTargetType, System.Action<PageWorldMap>> mEndUIFuncDic = new Dictionary<WorldMapTargetType, System.Action<PageWorldMap>>(new WorldMapTargetTypeComparer());

    private void Awake()
    {
        // Registered once in Awake, so every land event notification from the server re-runs
        // UpdateUI on this controller.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LandEventNotifyPacketId, LandEventNotifyPacketHandler);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void Update()
    {
    }

    public virtual void SetPageData(PageWorldMap pageWorldMap, PageBaseData pageData)
    {
        mPageWorldMap = pageWorldMap;
        // The cast expects PageWorldMapData; any other page data type makes the `as` yield null,
        // and reading PlayerData then throws.
        mPlayerData = (pageData as PageWorldMap.PageWorldMapData).PlayerData;
    }

    public virtual void SetListener()
    {
        // Land sky isles route to OnClickLand. The shortcut buttons get their onClick replaced, so
        // any earlier delegate is dropped.
        WorldMapController.Instance.SetListener(M2ObjectType.LandSkyIsle, OnClickLand);
        mPageWorldMap.TownListener.onClick = OnClickTownShortcut;
        mPageWorldMap.OutpostListener.onClick = OnClickOutpostShortcut;
    }

    public void SetEndUIFunction(WorldMapTargetType type, System.Action<PageWorldMap> action)
    {
        // Assigning through the indexer overwrites any action already stored for this type, so
        // only the latest registration runs.
        mEndUIFuncDic[type] = action;
    }

    public virtual void UpdateUI()
    {
        // The info panels start hidden on every refresh, and CheckButtons then picks which
        // navigation buttons show for the current target.
        mPageWorldMap.DifficultyRoot.SafeSetActive(false);
        mPageWorldMap.ChapterInfoRoot.SafeSetActive(false);
        mPageWorldMap.WorldBossInfoRoot.SafeSetActive(false);
        mPageWorldMap.TargetTypeInfoRoot.SetActive(false);
        mPageWorldMap.WorldBossEnterIndicator.SetVisible(false);
        CheckButtons();
        
        // Repositioned after CheckButtons, so the grid lays out only the buttons that are still
        // active.
        mPageWorldMap.BottomRightGrid.RepositionImmediately();
        M2.UI.UpdateTopBarVisible();
        M2.UI.UpdateTopBarCostInfo(Player.Instance);
        UpdateCheck();

        //UI 연출 부분 추가
        if (gameObject.activeInHierarchy == true)
        {
            // Co_StartUIAlphaProcess hides the panels until the camera stops. UIAlphaProcessEnd
            // then restores them and runs the end action stored for the target.
            CutSceneEndFuncData cutSceneEndFuncData = new CutSceneEndFuncData(Co_StartUIAlphaProcess(), UIAlphaProcessEnd, PriorityType.CUTSCENE_FIRST_PRIORITY);
            //튜토리얼 완전 끝에서 다시 한번 처리 해줌.
            cutSceneEndFuncData.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA, CutSceneBitFlag.CHECK_TUTORIAL);
            NotifyMgr.Instance.AddNotifyData(cutSceneEndFuncData);
            // The notification is queued and processed at once, instead of waiting for the
            // manager's next update.
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    public virtual void UpdateCheck()
    {
        // Skips every indicator refresh while any of these singletons is missing.
        if (WorldMgr.Instance == null || GGameServer.Instance == null || NotifyMgr.Instance == null || WorldMapController.Instance == null || Player.Instance == null)
        {
            return;
        }

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        CheckPaymentIndicator();
        CheckFriendIndicator();
        CheckCharecterIndicator();
    }
    

    protected void CheckFriendIndicator()
    {
        // If SafeProcess returns false, a local friend indicator refresh is queued instead. The
        // NewFriendMark answer itself is handled in HandlePacket.
        bool ret = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_NEWMARK,
            new CGNewFriendMarkReqPacket(), HandlePacket, 30f);
        if (!ret)
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
        }
    }

    protected void CheckButtons()
    {
        // result shows the navigation buttons, result1 marks the world button as selected, result2
        // marks the spot button, and result3 (LandRoot) hides every button. With Main, all four
        // show (the town button only if LIFT is not HIDE) and the world sprite is selected. With
        // LandRoot, all four are hidden and both sprites stay in their main state. Dispatch,
        // AbyssalTower, Land and any other target hide all four.
        bool result = true;
        bool result1 = false;
        bool result2 = false;
		bool result3 = false;

        switch(WorldMapController.Instance.TargetType )
        {
            case WorldMapTargetType.Main:
               result1 = true;
               break;

            case WorldMapTargetType.SpotRoot:
               result2 = true;
               break;
			case WorldMapTargetType.LandRoot:
				result3 = true;
				break;
            case WorldMapTargetType.Dispatch:
            case WorldMapTargetType.AbyssalTower:
            case WorldMapTargetType.Land:
               result = false;
               break;
            default:
               result = false;
               break;
        }

		// The town button also needs the LIFT content lock state to be anything other than HIDE.
		mPageWorldMap.TownListener.gameObject.SetActive(result && GContentLockHelper.GetContentsLockType(ContentsLock.LIFT) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE && !result3);
		mPageWorldMap.OutpostListener.gameObject.SetActive(result && !result3);

        mPageWorldMap.WorldListener.gameObject.SetActive(result && !result3);
        // The sprite states swap even when the buttons are hidden.
        mPageWorldMap.WorldSpritesMain.SetActive(!result1);
        mPageWorldMap.WorldSpritesSelect.SetActive(result1);

        mPageWorldMap.SpotRootListener.gameObject.SetActive(result && !result3);
        mPageWorldMap.SpotSpritesMain.SetActive(!result2);
        mPageWorldMap.SpotSpritesSelect.SetActive(result2);
    }

    private void CheckPaymentIndicator()
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
    }

    public void CheckCharecterIndicator()
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
    }

    public void SetWorldBossInfo()
    {
        var packet = new CGWorldBossInfoReqPacket();
        // Only sends the request; the answer is routed through HandlePacket.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    // 스테이지선택화면(3D)에서 2D에 창으로 돌아가는 메소드.
    public void OnClickEventStageClose(GameObject obj)
    {
        // The target type is set before the camera data and UpdateUI, so CheckButtons sees the new
        // target.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, mPageWorldMap.ScrollArea);
        UpdateUI();
    }
    public void OnClickStageClose(GameObject obj)
    {
        // Closing a stage returns to SpotRoot, not Main.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.SpotRoot);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.SpotRoot, mPageWorldMap.ScrollArea);
        UpdateUI();
    }
    public void OnClickAbyssalClose(GameObject obj)
    {
        // Closing the abyssal tower info returns to Main.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, mPageWorldMap.ScrollArea);
        UpdateUI();
    }

    public void OnClickBattleFieldClose()
    {
        // Closing the battle field info returns to SpotRoot.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.SpotRoot);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.SpotRoot, mPageWorldMap.ScrollArea);
        UpdateUI();
    }

    public void OnClickRaidSelectClose()
    {
        // Closing raid selection returns to Main.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, mPageWorldMap.ScrollArea);
        UpdateUI();
    }


    public void ShowAbyssalTowerInfo()
    {
        // UpdateCurrentAbyssalTowerInfo is passed as a callback so the info page can move the ring
        // effect to the tower level it reports.
        PageWorldMapAbyssalSpotInfo.PageData pageData = new PageWorldMapAbyssalSpotInfo.PageData(OnClickAbyssalClose, mPlayerData.AbyssalTowerData, UpdateCurrentAbyssalTowerInfo);

        M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_AbyssalSpotInfo, pageData);
    }

    public void ShowBattleFieldInfo()
    {
        // The battle field page opens at the spot index the player currently has selected.
        int curBattleFieldLevel = Player.Instance.GetBattleFieldSelectSpotIndex();
        PageBattleFieldSpotInfo.PageData pageData = new PageBattleFieldSpotInfo.PageData(curBattleFieldLevel, OnClickBattleFieldClose);
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleFieldSpotInfo, pageData);
    }
  
    public void ShowRaidInfo()
    {
        PageRaidSelect.PageData pageData =
            new PageRaidSelect.PageData(OnClickRaidSelectClose);
        M2.UI.PushAdditivePage(UIPageKind.Page_RaidSelect, pageData);
    }

    protected void UpdateCurrentAbyssalTowerInfo(int level)
    {
        // Without abyssal tower data, no effect is created or moved.
        if (mPlayerData.AbyssalTowerData != null)
        {
            Vector3 pos = WorldMapController.Instance.GetAbyssalTowerDocoPosition(level);

            if (mAbyssalTowerFx == null)
            {
                mAbyssalTowerFx = Fx.CreateAndPlay("OBJ_EFFECT@DUNGEON_RING", pos, FxUsage.CutScene);
            }
            else
            {
                mAbyssalTowerFx.transform.position = pos;
            }
        }
    }
    public IEnumerator Co_OnClickTown()
    {
        // The camera data is set first, and the panels are forced to alpha 0 after UpdateUI. The
        // shortcut's end callback brings them back to 1.
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Town, mPageWorldMap.ScrollArea);
        UpdateUI();
        mPageWorldMap.DefaultUI.alpha = 0;
        PageSystem.Instance.TopBar.Panel.alpha = 0;
		PageSystem.Instance.MiniChat.Panel.alpha = 0;
		PageSystem.Instance.QuickPVP.Panel.alpha = 0;

        yield return WorldMapController.Instance.SetTargetType(WorldMapTargetType.Town);
    }

    public IEnumerator Co_OnClickOutpost()
    {
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Outpost, mPageWorldMap.ScrollArea);
        UpdateUI();
        mPageWorldMap.DefaultUI.alpha = 0;
        PageSystem.Instance.TopBar.Panel.alpha = 0;
        PageSystem.Instance.MiniChat.Panel.alpha = 0;
        PageSystem.Instance.QuickPVP.Panel.alpha = 0;

        yield return WorldMapController.Instance.SetTargetType(WorldMapTargetType.Outpost);
    }

    public void OnClickTownMapEnd(bool enable)
    {
        // 페이지 초기화 하기.
        mPageWorldMap.DefaultUI.alpha = 1f;
		PageSystem.Instance.TopBar.Panel.alpha = 1;
		PageSystem.Instance.MiniChat.Panel.alpha = 1;
		PageSystem.Instance.QuickPVP.Panel.alpha = 1;
        // When the shortcut was pressed from LandRoot on the world map, the town page is pushed
        // and then the town map page goes on top of it with SkipMoveCamera set.
        TownController.Instance.ForcePreTownCameraLobbyType();

        System.Action pageData = null;
        // The town page is given a null callback.
        M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(pageData));

        PageTownMap.PageTownMapPlayerData townMapPlayerData = new PageTownMap.PageTownMapPlayerData();
        townMapPlayerData.SkipMoveCamera = true;

        M2.UI.PushPage(UIPageKind.Page_TownMap_Main, townMapPlayerData);

        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    public void OnClickTownEnd(bool enable)
    {
        // Same restore as OnClickTownMapEnd, but it stops at the town page without pushing the
        // town map.
        mPageWorldMap.DefaultUI.alpha = 1f;
        PageSystem.Instance.TopBar.Panel.alpha = 1;
        PageSystem.Instance.MiniChat.Panel.alpha = 1;
        PageSystem.Instance.QuickPVP.Panel.alpha = 1;
        System.Action pageData = null;
        M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(pageData));

        GameManager.Instance.TutorialSystem.CheckTutorial();
    }
    public void OnClickTownShortcut(GameObject obj)
    {
        // If the player is already in the town, a cut-scene transition is queued; otherwise
        // WorldMgr loads the town.
        if (WorldMgr.Instance.CurrentTownType == TownType.Town)
        {
            System.Action<bool> endEvent = null;
            // From LandRoot on the world map the end callback also opens the town map. From
            // anywhere else only the town page opens.
            if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP && WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot)
            {
                endEvent = OnClickTownMapEnd;
            }
            else
            {
                endEvent = OnClickTownEnd;
            }
            CutSceneEndFuncData cutSceneEndFuncData = new CutSceneEndFuncData(Co_OnClickTown(), endEvent, PriorityType.CUTSCENE_FIRST_PRIORITY);
            // The tutorial check is left out of these flags because both end callbacks call
            // CheckTutorial themselves.
            cutSceneEndFuncData.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA);
            NotifyMgr.Instance.AddNotifyData(cutSceneEndFuncData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
        else
        {
            WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(null));
        }
    }

    public void OnClickOutpostShortcut(GameObject obj)
    {
        // Same flow as the town shortcut. The outpost transition reuses the town end callbacks, so
        // it also clears to Page_Town_Main.
        if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            System.Action<bool> endEvent = null;
            if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP && WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot)
            {
                endEvent = OnClickTownMapEnd;
            }
            else
            {
                endEvent = OnClickTownEnd;
            }
            CutSceneEndFuncData cutSceneEndFuncData = new CutSceneEndFuncData(Co_OnClickOutpost(), endEvent, PriorityType.CUTSCENE_FIRST_PRIORITY);
            cutSceneEndFuncData.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA);
            NotifyMgr.Instance.AddNotifyData(cutSceneEndFuncData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
        else
        {
			// When the player is not at the outpost, loading goes through TryLoginAndLoadOutpost
			// instead of a camera transition.
			WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData(null));
        }
    }

    public IEnumerator Co_StartUIAlphaProcess()
    {
        PageSystem.Instance.TopBar.Panel.alpha = 0f;
		PageSystem.Instance.MiniChat.Panel.alpha = 0f;
		PageSystem.Instance.QuickPVP.Panel.alpha = 0f;
        mPageWorldMap.DefaultUI.alpha = 0f;

        // Polls once per frame. The coroutine never finishes while IsCameraMoving stays true, so
        // the panels stay at alpha 0 until then.
        while (WorldMapController.Instance.IsCameraMoving == true)
        {
            yield return null;
        }
    }

    private void UIAlphaProcessEnd(bool enable)
    {
        PageSystem.Instance.TopBar.Panel.alpha = 1f;
        PageSystem.Instance.MiniChat.Panel.alpha = 1f;
        PageSystem.Instance.QuickPVP.Panel.alpha = 1f;
        mPageWorldMap.DefaultUI.alpha = 1f;

        // Example: ShowLandInfoWithAction stores an action for Land and sets the target to Land.
        // When this runs with TargetType Land, ShowLandInfo opens and the entry is removed. A
        // later transition to Land with no new registration runs nothing.
        WorldMapTargetType targetType = WorldMapController.Instance.TargetType;
        System.Action<PageWorldMap> action = null;

        if (mEndUIFuncDic.TryGetValue(targetType, out action))
        {
            if (action != null)
            {
                action(mPageWorldMap);
            }

            // Removed even when the stored value is null, which keeps each registration one-shot.
            mEndUIFuncDic.Remove(targetType);
        }
    }

    public void OnClickLandClose(GameObject obj)
    {
        // Closing the land info returns the map to LandRoot.
        WorldMapController.Instance.SetTargetType(WorldMapTargetType.LandRoot);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.LandRoot, mPageWorldMap.ScrollArea);
        UpdateUI();
    }

    protected void OnClickLand(GameObject obj)
    {
        // Expects a UISkyIsleInfo among the clicked object's parents whose SkyIsle is an
        // M2LandSkyIsle; otherwise the following dereference throws.
        UISkyIsleInfo isleInfo = obj.GetComponentInParent<UISkyIsleInfo>();
        M2LandSkyIsle m2LandSkyIsle = isleInfo.SkyIsle as M2LandSkyIsle;

        int landIndex = m2LandSkyIsle.LandIndex;

        // A negative land index, or a land the player data lacks, makes the click do nothing.
        if (landIndex > -1)
        {
            LandData landData = mPlayerData.GetLandData(landIndex);

            if (landData == null)
            {
                return;
            }

            // A pending land event takes priority over harvesting.
            if (landData.HasLandEvent() == true)
            {
                ActionEvent(landData);
            }
            else
            {
                ActionHarvest(landData);
            }
        }
    }

    /// <summary>
    /// Builds the party setting page for the land's event, using the player's PcDbId.
    /// </summary>
    protected void OpenLandEventStagePartyData(LandData landData)
    {
        LandEventData landEventData = landData.GetLandEventData();

        PagePartySetting.LandEventPageData pageData = new PagePartySetting.LandEventPageData(mPlayerData.PcDbId, landEventData);

        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    protected virtual void ActionHarvest(LandData landData)
    {
        // A land that is not producing zooms the camera to it and opens its info popup instead.
        if (landData.IsProduce() == true)
        {
            // At the harvest limit a two-button dialog is shown; its positive button opens the
            // land info instead of harvesting.
            if (landData.CheckMaxHarvest() == true)
            {
                SystemDialogData.Create(M2StrID.LAND_HARVEST_LIMIT_FAILED, DialogButtonType.TWO_BUTTON).SetPositiveData(M2StrID.POPUP_POPUP_TITLE,
                                                                       (x) => { ShowLandInfoWithAction(landData); }).Show();
                return;
            }
            // A positive count means part of the harvest would go over the limit, so a confirm
            // dialog names the first produce item and that count. IsProduce is checked again on
            // confirm, so no request is sent if the land stopped producing while the dialog was
            // open.
            int count = landData.CheckOverHarvest();
            if (count > 0)
            {
                // The table row for this land; the item named in the dialog is looked up from its
                // PRODUCE_ITEM1.
                Land_Data LandData = M2TableDB.Land.GetDataByID((int)landData.TableId);

                Item_Data itemData = M2TableDB.Item.GetDataByNAME(LandData.PRODUCE_ITEM1);
                ItemCategory category = M2EnumHelper.ToEnumFast(itemData.CATEGORY, ItemCategory.NONE);

                SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.LAND_HARVEST_LIMIT_OVER_FAILED, GItemHelper.GetName(itemData), count),
                                        DialogButtonType.TWO_BUTTON).SetPositiveListener(
                                        (x) =>
                                        {
                                            if (landData.IsProduce() == true)
                                            {
                                                CGTakeLandProductReqPacket packet = new CGTakeLandProductReqPacket();
                                                packet.Index = (int)landData.Index;
                                                // Instant is false, so this is a normal harvest
                                                // request, not an instant one.
                                                packet.Instant = false;
                                                GGameServer.Instance.Send(packet, HandlePacket);
                                            }
                                        }).Show();
            }
            else
            {
                // Nothing would exceed the limit, so the harvest request is sent without asking.
                CGTakeLandProductReqPacket packet = new CGTakeLandProductReqPacket();
                packet.Index = (int)landData.Index;
                packet.Instant = false;
                GGameServer.Instance.Send(packet, HandlePacket);
            }
        }
        else
        {
            ShowLandInfoWithAction(landData);
        }
    }

    private void ShowLandInfo(LandData landData)
    {
        PageLandInfo.PopupLandInfoPlayerData pageLandInfoPopup = new PageLandInfo.PopupLandInfoPlayerData(mPageWorldMap.AdditiveLandPageRoot, landData, OnClickLandClose);
        M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, pageLandInfoPopup);
    }
    
    private void ShowLandInfoWithAction(LandData landData)
    {
        System.Action<PageWorldMap> action = (mPageWorldMap) =>
                                        {
                                            ShowLandInfo(landData);
                                        };

        // The land index, target type and camera are set, and the Land end action is stored, all
        // before UpdateUI queues the transition that runs that action.
        WorldMapController.Instance.LandIndex = (int)landData.Index;

        WorldMapController.Instance.SetTargetType(WorldMapTargetType.Land);
        WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Land, (int)landData.Index, mPageWorldMap.ScrollArea);
        SetEndUIFunction(WorldMapTargetType.Land, action);
        this.UpdateUI();
    }

    protected void ActionEvent(LandData landData)
    {
        // Any open land info popup is popped before the party setting page is pushed.
        M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);
        OpenLandEventStagePartyData(landData);
    }

    protected virtual void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Expects a GCRequestAnsPacket and handles its results in order. Packet ids without a case
        // are skipped.
        GCRequestAnsPacket resPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < resPacket.ResultList.Count; i++)
        {
            PacketBase packet = resPacket.ResultList[i];

            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_NewFriendMarkAnsPacketId:
                    NewFriendMarkAnsPacketHandler(packet);
                    break;
                case (int)CGPacketId.GC_TakeLandProductAnsPacketId:
                    TakeLandProductAnsPacketHandler(packet);
                    break;
                case (int)CGPacketId.GC_DisassmbleLandAnsPacketId:
                    LandDisassembleAnsPacektHandler(packet);
                    break;
            }
        }
    }

    private void NewFriendMarkAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNewFriendMarkAnsPacket ansPacket = recvedPacket as GCNewFriendMarkAnsPacket;
        // NONE only queues a friend indicator refresh. FRIEND_ONLY and ALL add the new friend ids,
        // and APPROVAL_ONLY and ALL raise the approval-wait flag.
        switch (ansPacket.NewFriendMark)
        {
            case NewFriendMark.NONE:
                IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
                break;
            case NewFriendMark.FRIEND_ONLY:
                IndicatorMgr.Instance.HasNotCheckedFriendList = true;
                mPlayerData.TryAddNewFriendIds(ansPacket.NewFriendIdList);
                break;
            case NewFriendMark.APPROVAL_ONLY:
                IndicatorMgr.Instance.HasNotCheckedApprovalWait = true;
                break;
            case NewFriendMark.ALL:
                IndicatorMgr.Instance.HasNotCheckedFriendList = true;
                IndicatorMgr.Instance.HasNotCheckedApprovalWait = true;
                mPlayerData.TryAddNewFriendIds(ansPacket.NewFriendIdList);
                break;
        }
    }
    
    private void TakeLandProductAnsPacketHandler(PacketBase recvedPacket)
    {
        GCTakeLandProductAnsPacket packet = recvedPacket as GCTakeLandProductAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            ContentsErrorCode errorCode = packet.ErrorCode;

            // Only these error codes show a system error dialog; any other failure is dropped
            // silently.
            if (errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_NO_PRODUCE
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_INVALID_TIME
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_MAX_HARVEST
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_OVER_HARVEST_CUR_TIME
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_OVER_HARVEST
                || errorCode == ContentsErrorCode.FAIL_INSTANT_TAKE_LAND_PRODUCT_BY_DIAMOND_REMOVE
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_COST_REMOVE
                || errorCode == ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_OVER_HARVEST_INVENTORY_CAPACITY)
            {
                NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
            }
        }
        else
        {
            // Example: a successful take that leaves CurrProduce at 0 offers to disassemble the
            // now empty land. A value of 3 leaves the land as it is.
            if (packet.CurrProduce <= 0)
            { 
                TakeLandDisassemble(packet.Index);
            }
        }
    }

    private void TakeLandDisassemble(int index)
    {
        // A two-button dialog whose positive listener sends the disassemble request; the answer is
        // routed through HandlePacket.
        SystemDialogData.Create(M2Util.OutputString(M2StrID.POPUP_LAND_EMPTY_HARVEST_DISASSEMBLE_INFO, StringType.UI),
                                DialogButtonType.TWO_BUTTON).SetPositiveListener(
                                                                (x) => 
                                                                {
                                                                    CGDisassmbleLandReqPacket packet = new CGDisassmbleLandReqPacket();
                                                                    packet.LandIndex = index;
                                                                    GGameServer.Instance.Send(packet, HandlePacket);
                                                                }).Show(true);
    }
    private void LandDisassembleAnsPacektHandler(PacketBase recvedPacket)
    {
        GCDisassmbleLandAnsPacket packet = recvedPacket as GCDisassmbleLandAnsPacket;

        // On failure the land info popup is closed and no reward page is shown.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);
            return;
        }

        // The reward type picks the page to show: equipment goes to a reward page, an NPC to the
        // class info page and items to a reward page with the amount. Unhandled types are only
        // logged.
        switch (packet.SimpleRewardItem.RewardType)
        {
            case RewardType.EQUIPMENT: //보관함으로
            case RewardType.FREEJOB_EQUIPMENT: //보관함으로
                PageReward.LandDisassembleEquipPageData rewardInfoLandPageData = new PageReward.LandDisassembleEquipPageData(packet.SimpleRewardItem.RewardId);
                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, rewardInfoLandPageData);
                break;
            case RewardType.NPC:
                // The NPC reward is looked up in the player's NPC storage by its reward id.
                M2Client.NpcStorageData npcData = Player.Instance.GetNpcStorageData(packet.SimpleRewardItem.RewardId);

                PageClassInfo.NpcStoragePageData pageData = new PageClassInfo.NpcStoragePageData(npcData, null);
                M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, pageData);
                break;
            case RewardType.ITEM:
                PageReward.LandDisassembleItemPageData rewarditemData = new PageReward.LandDisassembleItemPageData((int)packet.SimpleRewardItem.RewardId, packet.SimpleRewardItem.RewardAmount);
                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, rewarditemData);
                break;
            default:
                Debug.LogErrorFormat("준비 되지 않은 RewardType{0} 입니다.", packet.SimpleRewardItem.RewardType);
                break;
        }
    }

    protected void LandEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Any land event notification triggers a full UI refresh.
        UpdateUI();
    }
}
