/*
 * Drives the town map page through a small state machine. The constructor creates one state object
 * per StateType, indexed by the enum value, and the current state handles site clicks, Esc, map
 * taps and the final step of each UI refresh. SetPageData must run before any other call, because
 * it stores the page and player data that every method reads and hands them to all states through
 * InitSetting. Page site slots are matched to the player's SiteDic by slot Index, and the loops
 * over the slot list skip null entries. Awake binds server answer handlers, whose success paths
 * mostly refresh the sites, while button handlers read the selected SiteIndex and push additive
 * pages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Client;
using SiteData = M2Client.SiteData;

/// <summary>
/// Abstract, so a subclass supplies the listener wiring, shortcut buttons and town name UI through
/// the virtual methods below.
/// </summary>
public abstract class PageTownMapController : MonoBehaviour
{
    /// <summary>
    /// The values double as indexes into mStateList, so their order must match the Add order in the
    /// constructor; MAX is the count used by the InitSetting loop, not a real state.
    /// </summary>
    public enum StateType
    {
        BUILDING_SELECT,
        BUILDING_DYEING,
        BUILDING_MOVE,

        MAX,
    }

    protected PageTownMap mPageTownMap;
    protected BasePlayer mPlayerData;

    bool mIsFoodTrade = false;

    /// <summary>
    /// Filled once in the constructor, one entry per StateType in enum order: index 0 select, 1
    /// dyeing, 2 move.
    /// </summary>
    protected List<TownMapStateBase> mStateList = new List<TownMapStateBase>();
    /// <summary>
    /// Stays null until SetPageData or SetState runs; every method that calls into it assumes one
    /// of those has run.
    /// </summary>
    TownMapStateBase mCurrentState;

    /// <summary>
    /// NonSerialized keeps Unity from saving the value, so it starts at -1. SetPageData also resets
    /// it to -1. The button handlers index SiteDic with it, so they assume a slot click has set it
    /// first.
    /// </summary>
    [NonSerialized]
    public int SiteIndex = -1;                  // 사이트 인덱스

    public PageTownMapController()
    {
        mStateList.Add(new TownMapBuildingSelectState());
        mStateList.Add(new TownMapBuildingDyeingState());
        mStateList.Add(new TownMapBuildingMoveState());
    }

    /// <summary>
    /// The page and player fields are assigned before the InitSetting loop so that each state
    /// receives the new references. The cast assumes pageData is a PageTownMapData; with any other
    /// type, `as` yields null and reading PlayerData throws.
    /// </summary>
    public virtual void SetPageData(PageTownMap townMapPage, PageBaseData pageData, StateType showType)
    {
        mPageTownMap = townMapPage;

        SiteIndex = -1;

        mPlayerData = (pageData as PageTownMap.PageTownMapData).PlayerData;

        // The showType value picks the starting state by index; for example, BUILDING_DYEING (1)
        // selects the dyeing state object.
        mCurrentState = mStateList[(int)showType];

        for (int i = 0; i < (int)StateType.MAX; ++i)
        {
            mStateList[i].InitSetting(this, mPageTownMap, mPlayerData);
        }
    }

    /// <summary>
    /// Only checks pageKind: the two known page kinds do nothing, and any other kind logs an error.
    /// </summary>
    public void ShowPagePageData(UIPageKind pageKind)
    {
        switch (pageKind)
        {
            case UIPageKind.Page_TownMap_Main:
                break;
            case UIPageKind.Page_Decoratoin:
                break;
            default:
                Debug.LogErrorFormat("not setting page - {0}", pageKind);
                break;
        }        
    }

    public virtual void SetListener()
    {

    }

    public virtual void ResetTownNameUI()
    {

    }

    public virtual void HideTownNameUI()
    {
        mPageTownMap.TownName.gameObject.SetActive(false);
        mPageTownMap.MyTownRoot.SetActive(false);
        mPageTownMap.VisitTownRoot.SetActive(false);
    }

    /// <summary>
    /// Binds each server answer packet id to its handler method in the HANDLER region below.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndRestoreBuildingAnsPacketId, EndRestoreBuildingAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_StartSearchAnsPacketId, StartSearchAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndSearchAnsPacketId, EndSearchAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NotifyTownBattleAnsPacketId, NotifyTownBattleAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_HarvestMineAnsPacketId, HarvestMineAnsPacketHandler);
    }

    public bool IsBuildingSelectMode()
    {
        return mCurrentState.GetState() == StateType.BUILDING_SELECT;
    }

    public bool IsBuildingDyeingMode()
    {
        return mCurrentState.GetState() == StateType.BUILDING_DYEING;
    }

    // 모든 정보 업데이트
    public virtual void UpdateUI()
    {
        DeselectAllSites();
        HideAllMovement();
        HideAllButtons();
        UpdateShortcut();
        UpdateCharacterButton();

        mCurrentState.UpdateStateUI();
    }

    /// <summary>
    /// Only swaps the current state object; it does not refresh the UI, so a caller that wants the
    /// new state shown must call UpdateUI afterwards.
    /// </summary>
    public void SetState(StateType changeState)
    {
        mCurrentState = mStateList[(int)changeState];        
    }

    /// <summary>
    /// The base version always hides the character button; the host override shows it when the
    /// viewed player belongs to another faction.
    /// </summary>
    protected virtual void UpdateCharacterButton()
    {
        mPageTownMap.CharacterListrener.gameObject.SetActive(false);
    }
    
    // ESC키 액션
    public bool HandleEsc()
    {
        // While a build effect is playing, Esc is reported as handled without reaching the state,
        // so the effect is not interrupted.
        if (IsShowAnyProgress()==true)
        {
            return true;
        }

        return mCurrentState.HandleEsc();     
    }

    //=================================================
    // 터치 입력시 상황별 처리 함수
    //=================================================
    // UIPage_Town의 Update에서 호출됨
    // 사이트 업데이트
    public void UpdateSite()
    {
        // For every non-null slot that has site data for its Index, the slot receives the latest
        // data. Its visibility is then decided by the site type.
        List<UISiteSlot> existingSiteList = mPageTownMap.SiteDic.List;

        for (int i = 0; i < existingSiteList.Count; ++i)
        {
            UISiteSlot site = existingSiteList[i];

            if (site == null)
            {
                continue;
            }

            SiteData dicSite = mPlayerData.SiteDic[site.Index];
            if (dicSite == null)
            {
                continue;
            }

            site.SetData(dicSite);

            // Guard tower sites depend on the player's tower limit: a limit of 0 hides the slot,
            // while 1 or more shows it. Every other site type is shown unconditionally.
            if (dicSite.Type == BuildSpotType.BuildTower)
            {
                if (mPlayerData.GetMaxBuildableGuardTowerCount == 0)
                {
                    GameObjectExt.SafeSetActive(site, false);
                }
                else
                {
                    GameObjectExt.SafeSetActive(site, true);
                }
            }
            else
            {
                GameObjectExt.SafeSetActive(site, true);
            }
        }
    }

    // 사이트 슬롯 정보 보기
    public void OpenBuildingInfo(int siteIndex)
    {
        BuildingData buildingData = mPlayerData.SiteDic[siteIndex].Building;
 
        PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INFO, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);

        //만랩 보상 보여주기
        bool Liquidated = Player.Instance.IsBuildingLevelUpReward((int)buildingData.BuildingTableId, (short)buildingData.Level);
        if (Liquidated == true)
        {
            Building_Data nData = M2TableDB.Building.GetDataByID((int)buildingData.BuildingTableId);
            Building_Level_Data nLevelData = GBuildingHelper.GetBuildingLevelTableData(nData.NAME, (int)buildingData.Level);
            // The reward page is built only when StringExt.IsNullOrEmtpyOrZero returns false for
            // the reward name.
            if (!StringExt.IsNullOrEmtpyOrZero(nLevelData.LEVELUP_REWARD))
            {
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(nLevelData.LEVELUP_REWARD);

                List<IRewardData> nRewardList = new List<IRewardData>();
                nRewardList.Add(new RewardItemData((int)itemData.ID, (int)nLevelData.LEVELUP_REWARD_VALUE));

                PageRewardList.PageData pageDataItem = new PageRewardList.PageData(nRewardList, M2Util.OutputString(M2StrID.BUILDING_REWARD_INFO, StringType.UI, true), M2Util.OutputString(M2StrID.BUILDING_REWARD_TITLE, StringType.UI, true),
                    string.Empty, true, null, -1, -1, true, false);
                
                M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageDataItem);
            }
        }

        // Runs whether or not a reward page was shown, recording this level for the building's
        // table id.
        Player.Instance.SetMaxBuildingLevelMap((int)buildingData.BuildingTableId, (short)buildingData.Level, true);        
    }

    // 이동 가능 표시 숨김
    public void HideAllMovement()
    {
        // Keeps icons visible (visible true) while every movement marker is hidden (showMovement
        // false).
        ShowSiteIcon(true, false);
    }

    // 사이트 아이콘 보임/숨김(멤버인 경우만)
    public void ShowSiteIcon(bool visible, bool showMovement)
    {
        List<UISiteSlot> existingSiteList = mPageTownMap.SiteDic.List;

        for (int i = 0; i < existingSiteList.Count; ++i)
        {
            UISiteSlot site = existingSiteList[i];
            if (site == null)
            {
                continue;
            }

            SiteData dicSite = mPlayerData.SiteDic[site.Index];
            if (dicSite == null)
            {
                continue;
            }

            BuildingData buildingData = dicSite.Building;

            // 염색 모드
            bool dyeState = true;
            // Example: in dyeing mode, a building in CREATE state gets no marker even when
            // showMovement is true.
            if (mCurrentState.GetState() == StateType.BUILDING_DYEING)
            {
                // 건설 중, 공사 중, 수리 중이 아닌 경우만 이동 가능
                dyeState = (buildingData.State == BuildingState.NORMAL || buildingData.State == BuildingState.ADD_STORAGE || buildingData.State == BuildingState.REPAIR);
            }

            // 건물, 멤버 상태에 따라 이동 가능 상태 보여줌
            if (showMovement == true && buildingData.BuildingTableId != 0 && dyeState == true)
            {
                site.ShowMovement();
            }
            else
            {
                site.HideMovement();
            }

            site.ShowIconAndDesc(visible);
        }

        // The player object follows the same visibility as the site icons.
        mPageTownMap.ShowPlayer(visible);
    }

    // 사이트 선택 해제
    public void DeselectAllSites()
    {
        List<UISiteSlot> existingSiteList = mPageTownMap.SiteDic.List;

        for (int i = 0; i < existingSiteList.Count; ++i)
        {
            if (existingSiteList[i] == null)
            {
                continue;
            }
            existingSiteList[i].Deselect();
        }
        
    }

    // 진행 연출 시작 상태 여부(업데이트중 터치 해제 처리 방지)
    public bool IsShowAnyProgress()
    {
        // Only the page's build effect flag counts as progress here.
        if (mPageTownMap.IsBuildEffectStart == true)
        {
            return true;
        }

        return false;
    }

    // 모든 팝업창 선택 해제_연출 시작시 팝업창 등 처리
    public void HideAllPopups()
    {
        // 검색 결과 확인창
        M2.UI.PopAdditivePage(UIPageKind.Page_SearchResult);
    }

    public void HideAllButtons()
    {
    }

    public void HideRightBottomButtons()
    {
        // Both button roots are shown in the select state and hidden in the dyeing and move
        // states.
        mPageTownMap.RightButtonRoot.SetActive(mCurrentState.GetState() == StateType.BUILDING_SELECT);
        mPageTownMap.LeftButtonRoot.SetActive(mCurrentState.GetState() == StateType.BUILDING_SELECT);
    }

    public virtual void UpdateShortcut()
    {
        // ContainsKey guards the -1 default, so an unset or unknown SiteIndex counts as not
        // selected instead of being looked up.
        bool isSelect = mPageTownMap.SiteDic.ContainsKey(SiteIndex) && mPageTownMap.SiteDic[SiteIndex].IsSelect();
        // The main indicator update is queued only when the state allows the shortcut grid and no
        // site is currently selected.
        if (mCurrentState.ShowShortcutGrid() == true && isSelect == false)
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
    }

    // 사이트 슬롯 오브젝트 선택
    protected virtual void OnClickSiteSlot(GameObject obj)
    {
        // Site clicks are ignored during a town battle or a cutscene.
        if (WorldMgr.Instance.IsTownBattle == true)
        {
            return;
        }

        if (CutSceneMgr.Instance.IsShowCutScene == true)
        {
            return;
        }

        HideAllPopups();

        // The slot is found from the clicked object's nearest UISiteSlot parent. This base version
        // passes the index to the state without storing it in SiteIndex.
        int siteIndex = obj.GetComponentInParent<UISiteSlot>().Index;

        // 사이트 선택
        mCurrentState.OnClickSiteSlot(siteIndex);
    }

    public void PlayBuildingSound(BuildingCategory category)
    {

        // Four categories share the first sound; GetOre and every unlisted category share the
        // fourth one.
        switch (category)
        {

            case BuildingCategory.Restorant:
            case BuildingCategory.Restoration:
            case BuildingCategory.Storehouse:
            case BuildingCategory.Trade:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_01);
                break;

            case BuildingCategory.RecoveryEnergy:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_06);
                break;

            case BuildingCategory.GetFood:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_02);
                break;

            case BuildingCategory.GetAlloil:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_05);
                break;

           
            case BuildingCategory.SmeltMetal:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_03);
                break;

            case BuildingCategory.GetOre:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_04);
                break;

            default:
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_BUILDING_04);
                break;
        }

    }


    // '정보' 버튼 클릭
    protected void OnClickInfo(GameObject obj)
    {
        // Uses the SiteIndex set by an earlier slot click.
        BuildingData buildingData = mPlayerData.SiteDic[SiteIndex].Building;

        PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INFO, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
    }

    // '레벨업' 버튼 클릭
    protected void OnClickLevelUp(GameObject obj)
    {
        // The building state picks the page type: NORMAL or REPAIR opens LEVELUP, DESTROY opens
        // RESTORE, and CREATE opens INSTANT or COMPLETE depending on the remaining time. Any other
        // state opens nothing.
        if (mPlayerData.SiteDic[SiteIndex].Building.State == BuildingState.NORMAL || mPlayerData.SiteDic[SiteIndex].Building.State == BuildingState.REPAIR)
        {
            BuildingData buildingData = mPlayerData.SiteDic[SiteIndex].Building;

            PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.LEVELUP, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
            M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
        }
        else if (mPlayerData.SiteDic[SiteIndex].Building.State == BuildingState.DESTROY)
        {
            BuildingData buildingData = mPlayerData.SiteDic[SiteIndex].Building;

            PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.RESTORE, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
            M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
        }
        else if (mPlayerData.SiteDic[SiteIndex].Building.State == BuildingState.CREATE)
        {
            BuildingData buildingData = mPlayerData.SiteDic[SiteIndex].Building;
            // 가속 기준점 받아옴
            TimeSpan lastTimeSpan = TimeUtil.GetDiffRemainTime(buildingData.StateEndTime);

            // Example: 30 seconds left opens INSTANT; zero or negative time left opens COMPLETE.
            if (lastTimeSpan.TotalSeconds > 0)
            {
                PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INSTANT, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
                M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
            }
            else
            {

                // 건설 시간이 지났는데 스타트 시작이 안오면 전용 페이지를 띄운다.
                PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.COMPLETE, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
                M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
            }
        }
    }

    // '저장창고' 버튼 클릭
    protected void OnClickStorage(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Storage, null);
    }

    // '검색' 버튼 클릭
    protected void OnClickSearch(GameObject obj)
    {
        BuildingCategory category = mPlayerData.SiteDic[SiteIndex].Building.Category;
        PageSearch.PageData pageData = new PageSearch.PageData(category);
        M2.UI.PushAdditivePage(UIPageKind.Page_Search, pageData);
    }

    public void SearchResult()
    {
        // Requests the end of a non-instant search for the selected building's category, with
        // HandlePacket as the reply callback.
        CGEndSearchReqPacket endSearch = new CGEndSearchReqPacket();
        endSearch.SearchType = mPlayerData.SiteDic[SiteIndex].Building.Category;
        endSearch.IsInstant = false;
        M2Network.GGameServer.Instance.Send(endSearch, HandlePacket, null);
    }

    // '검색 결과 리스트' 버튼 클릭
    protected void OnClickSearchResultList(GameObject obj)
    {
        BuildingCategory category = mPlayerData.SiteDic[SiteIndex].Building.Category;
        PageSearchResult.PageData pageData = new PageSearchResult.PageData(category);
        M2.UI.PushAdditivePage(UIPageKind.Page_SearchResult, pageData);
    }

    // '제작' 버튼 클릭
    protected void OnClickCraft(GameObject obj)
    {
    }

    // '제작완료' '수령' 버튼 클릭
    protected void OnClickCraftInven(GameObject obj)
    {
    }

    public void OnClickDecoration(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Decoratoin, null);
    }

    public void OnClickDefenseSetting(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_TownBattleDefenseDeck, null);
    }

    public void OnClickTownBattle(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, new PageTownBattle.PageInfo(type: PageTownBattle.TabType.TOWNBATTLE_TAB));
    }

    public void OnClickAllRestore(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_All_Restore, null);
    }

    public void OnClickDispatchShip(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Dispatch_Main, null);
    }

    // 맵 터치
    protected void OnClickInput(GameObject obj)
    {
        // The current state gets the first chance to handle the tap, and a true result consumes
        // it.
        if (mCurrentState.HandleClickInput())
        {
            return;
        }
        // MAIN과 마을에서 다르게 동작해야 할 이유가 있는지 몰라 이렇게 작업함. CIR-9968
        Camera cam = OrbitGameObject.Instance.Cam;
        // Otherwise a ray is cast from the orbit camera through the touch position. Only the first
        // collider hit is checked, and if it carries an M2TownBuilding component, that building's
        // click function runs.
        Ray ray = cam.ScreenPointToRay(UICamera.currentTouch.pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            M2TownBuilding building = hit.transform.gameObject.GetComponent<M2TownBuilding>();
            if (building != null)
            {
                building.OnClickFunc();
            }
        }
    }

    protected virtual void OnClickTownReturn(GameObject obj)
    {
        TownController.Instance.HomeReturn(TownType.Town);
    }

    protected virtual void OnClickOutpostReturn(GameObject obj)
    {
        TownController.Instance.HomeReturn(TownType.Outpost);
    }

    protected void OnClickLandRootShortcut(GameObject obj)
    {
        // Unlike the other button handlers, this one uses ClearAndPushPage instead of
        // PushAdditivePage.
        M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.LandRoot));
    }

    protected virtual void OnClickCharacter(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, new PageCharacterSelect.PageData(PageCharacterSelect.TabType.NPC, mPlayerData, null));
    }

    protected void OnDisableCharacter()
    {
        // World units are hidden only when the shown player's faction differs from the local
        // player's.
        if (mPlayerData.Faction != Player.Instance.Faction)
        {
            WorldMgr.Instance.ShowUnit(false);
        }
    }

    // 상점 물품 리스트 패킷 
    public void SendGoodsListReqPacket(BuildingCategory type ,bool useHandler)
    {
        CGSendGoodsListReqPacket nReqGoodsList = new CGSendGoodsListReqPacket();
        nReqGoodsList.SearchType = type;
        // With useHandler, the reply goes to GoodsListHandlePacket, which opens the search result
        // page; otherwise no reply callback is passed.
        if (useHandler)
            GGameServer.Instance.Send(nReqGoodsList, GoodsListHandlePacket, null);
        else
            GGameServer.Instance.Send(nReqGoodsList);
    }

    #region HANDLER
    #region SEND HANDLER

    private void EndRestoreBuildingAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndRestoreBuildingAnsPacket endRestoreBuildingAns = recvedPacket as GCEndRestoreBuildingAnsPacket;

        // Only a SUCCESS code refreshes the sites; other error codes do nothing.
        if (endRestoreBuildingAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateSite();
        }
    }

    private void StartSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCStartSearchAnsPacket startSearchAns = recvedPacket as GCStartSearchAnsPacket;

        if (startSearchAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateSite();
        }
    }

    private void EndSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndSearchAnsPacket endSearchAns = recvedPacket as GCEndSearchAnsPacket;

        // On success, it requests the goods list with the handler (which later opens the result
        // page), refreshes the sites, and then opens the info page for the local player's building
        // of the searched category.
        if (endSearchAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SendGoodsListReqPacket(endSearchAns.SearchType ,true);

            BuildingData buildingData = Player.Instance.GetBuildingData(endSearchAns.SearchType, false);
            UpdateSite();

            PageBuildingInfo.PageData pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INFO, mPlayerData, buildingData, (byte)buildingData.SiteIndex);
            M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, pageData);
        }
    }

    private void StartBuildingCraftAnsPacketHandler(PacketBase recvedPacket)
    {
    }

    private void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefreashBuildingDataAnsPacket refreashBuildingDataAns = recvedPacket as GCRefreashBuildingDataAnsPacket;

        // On success, it takes the Esc path, so the current state backs out unless a build effect
        // is playing.
        if (refreashBuildingDataAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            HandleEsc();
        }
    }

    private void NotifyTownBattleAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNotifyTownBattleAnsPacket notifyTownBatlleAnsPacket = recvedPacket as GCNotifyTownBattleAnsPacket;
        // Any packet of the expected type refreshes the sites; no error code is checked.
        if (notifyTownBatlleAnsPacket == null)
        {
            return;
        }

        UpdateSite();
    }

    private void HarvestMineAnsPacketHandler(PacketBase recvedPacket)
    {
        GCHarvestMineAnsPacket harvestMineAnsPacket = recvedPacket as GCHarvestMineAnsPacket;
        if (harvestMineAnsPacket == null)
        {
            return;
        }

        List<UISiteSlot> existingSiteList = mPageTownMap.SiteDic.List;

        // On success, only the first slot whose building category matches the packet is updated:
        // its produce display and gain text change, and a goods effect is spawned at its target.
        if (harvestMineAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            for (int i = 0; i < existingSiteList.Count; i++)
            {
                UISiteSlot site = existingSiteList[i];
                if (site == null)
                {
                    continue;
                }

                if (site.BuildingCategory == harvestMineAnsPacket.Category)
                {
                    site.UpdateBuildingProduce(harvestMineAnsPacket.Category);
                    site.SetGainGoodsText(harvestMineAnsPacket.RewardAmount);

                    UIGainGoodsEffect itemObj = null;
                    UIMgr.Instance.SpawnGoodsResult(ref itemObj, site.Target);
                    Item_Data itemD = M2TableDB.Item.GetDataByID(harvestMineAnsPacket.RewardItemId);
                    // Category strings that do not parse fall back to ItemCategory.NONE.
                    ItemCategory category = M2EnumHelper.ToEnumFast<ItemCategory>(itemD.CATEGORY, ItemCategory.NONE);
                    UIPoint point = PageSystem.Instance.TopBar.Goods.GetPoint(category);

                    // When the top bar has no point for the category, the loop ends without
                    // starting the spawned effect.
                    if( point == null )
                    {
                        break;
                    }

                    Vector3 getPos = point.Texture.transform.position;

                    // The effect travels from the slot target's position to the top bar icon for
                    // the item's category, carrying the reward amount.
                    GainGoodsEffectData data = new GainGoodsEffectData(category, site.Target.Tm.position, getPos, 0.3f, harvestMineAnsPacket.RewardAmount);
                    itemObj.SetGainGoodsResult(data);
                    break;
                }
            }
        }
    }

    //=====================================================

    public void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket request = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < request.ResultList.Count; i++)
        {
            PacketBase packet = request.ResultList[i];
        }
    }


    public void GoodsListHandlePacket(RecvedPacketMessage recvedPacket)
    {
        // The reply bundles several packets; only GC_SendGoodsListAns entries are dispatched, and
        // other ids are ignored.
        GCRequestAnsPacket request = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < request.ResultList.Count; i++)
        {
            PacketBase packet = request.ResultList[i];
            switch (packet.PacketId)
            {
                case (ushort)CGPacketId.GC_SendGoodsListAnsPacketId:
                    SendGoodsListAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void RecvBuildingCraftAnsPacketHandler(PacketBase recvedPacket)
    {
    }

    private void SendGoodsListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSendGoodsListAnsPacket sendGoodsList = recvedPacket as GCSendGoodsListAnsPacket;
        // On success, it opens the search result page for the category the server returned.
        if (sendGoodsList.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            BuildingCategory category = sendGoodsList.SearchType;
            PageSearchResult.PageData pageDataResult = new PageSearchResult.PageData(category);
            M2.UI.PushAdditivePage(UIPageKind.Page_SearchResult, pageDataResult);
        }
    }
    #endregion
    #endregion
}
