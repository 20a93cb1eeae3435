using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;
using CGPacket = M2Share.Packet.CGPacket;

/// <summary>
/// 월드맵 이벤트 스팟 정보 화면
/// </summary>
public class PageWorldMapEventSpotInfo : BaseWorldMapSpotInfo
{
    /// <summary>
    /// 이벤트 스팟 진입 여부
    /// </summary>
    [System.NonSerialized]
    public bool IsEnterEventStage = false;

    #region Exposed to editor

    /// <summary>
    /// 이벤트 스팟 공통 부모 오브젝트
    /// </summary>
    public GameObject EventSpotRoot;

    /// <summary>
    /// 이벤트 스팟 리스트 보여주기 버튼
    /// </summary>
    public UIEventListener SpotListListener;

    /// <summary>
    /// 이벤트 스팟 리스트 보여주기 버튼에 선택 이미지
    /// </summary>
    public UISprite SpotListListenerSprite;

    /// <summary>
    /// 이벤트 스팟 진입시 획득 가능한 컨텐츠 정보
    /// </summary>
    public UIGoodsBonusList GoodsBonusList;

    /// <summary>
    /// 이벤트 스팟 스테이지 스크롤뷰
    /// </summary>
    public UIScrollView SpotListScrollView;

    /// <summary>
    /// 스팟 리스트
    /// </summary>
    public UIEventSpotListInfo EventSpotListInfo;

    #endregion

    /// <summary>
    /// 이벤트 스팟 인덱스
    /// </summary>
    private int mEventSpotIndex;

    /// <summary>
    /// 이벤트 페이지 데이터
    /// </summary>
    private EventSpotPageData mBaseEventSpotInfoData;

    /// <summary>
    /// 종료 시 실행 할 액션
    /// </summary>
    private System.Action mPostAction;

    /// <summary>
    /// 선택한 스팟의 스크롤뷰 포지션 값을 가져와서 갱신해야하는지 판단함
    /// </summary>
    /// <remarks>
    /// 쿼스트 및 튜토리얼 안내에 의해 플레이 되는 케이스에 대해 적용함
    /// </remarks>
    private bool mUpdateSpotScrollPosition;

    /// <summary>
    /// 이벤트 스팟 스테이지 리스트
    /// </summary>
    [System.NonSerialized]
    public ListableDictionary<M2Int, KeyValuePair<int, List<Spot_Data>>> EventSpotDic = new ListableDictionary<M2Int, KeyValuePair<int, List<Spot_Data>>>();

    /// <summary>
    /// 뷰 타입
    /// </summary>
    /// <returns></returns>
    public override UIPageKind GetPageKind()
    {
        // Kind this page registers under; OnClickClose and the spot list's OnClickSpot look this
        // page up by the same kind.
        return UIPageKind.Page_WorldMap_EventSpotInfo;
    }

    /// <summary>
    /// 데이터 설정
    /// </summary>
    /// <param name="pageData"></param>
    public override void SetPageData(PageBaseData pageData)
    {
        // Base setup runs first; everything below reads from the cast EventSpotPageData, so any
        // other page data type makes the cast null and the next line throws.
        base.SetPageData(pageData);

        mBaseEventSpotInfoData = pageData as EventSpotPageData;
        mEventSpotIndex = mBaseEventSpotInfoData.SpotIndex;
        SelectedSpotId = mBaseEventSpotInfoData.SpotId;
        mPostAction = mBaseEventSpotInfoData.PostAction;
        mUpdateSpotScrollPosition = mBaseEventSpotInfoData.UpdateSpotScrollPosition;

        // CheckOpenEventSpot may fill SelectedSpotId from the spot index when none was passed; if
        // nothing open is found the page removes itself right away.
        if (CheckOpenEventSpot() == false)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    /// <summary>
    /// 활성화 후 실행
    /// </summary>
    public override void OnPostEnable()
    {
        // The spot list is rebuilt before the stage list so the stage list opens against refreshed
        // spot rows; the scroll jump only happens when the opener asked for it.
        OpenEventSpotInfo(mUpdateSpotScrollPosition);
        OpenEventStageList(SelectedSpotId);
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// 비활성화 후 실행
    /// </summary>
    public override void OnPostDisable()
    {
        // Runs the opener's callback each time the page is disabled, not just once.
        if (mPostAction != null)
        {
            mPostAction();
        }

        // Puts the spot scroll view back to its top so the next open starts from a known offset;
        // UpdateEventSpotPosition assumes this baseline.
        SpotListScrollView.transform.localPosition = Vector3.zero;
        SpotListScrollView.panel.clipOffset = Vector4.zero;
        SpotListScrollView.ResetPosition();

        // A running SpringPanel would keep dragging the view after the reset, so it is stopped and
        // leftover momentum cleared.
        SpringPanel spring = SpotListScrollView.GetComponent<SpringPanel>();

        if (spring != null)
        {
            spring.enabled = false;
            SpotListScrollView.currentMomentum = Vector3.zero;
        }
    }

    /// <summary>
    /// 이벤트 스팟 인덱스 정보 가져오기
    /// </summary>
    public int GetCurrentEventSpotIndex()
    {
        return mEventSpotIndex;
    }

    /// <summary>
    /// 처음 게임 시작시 실행
    /// </summary>
    private void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_EVENT_STAGE);

        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_PlayerAssetNotifyPacketId,
            PlayerAssetNotifyPacketHandler);

        CloseListener.onClick = OnClickClose;

        SpotListListener.onClick = OnClickSpotList;

        List<Spot_Data> spotInfoList;

        // Builds EventSpotDic once per instance: locked spot indexes are dropped, then open event
        // spots are grouped by SPOT_INDEX.
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_TYPE, StageType.EVENT.ToString(), out spotInfoList))
        {
            // Removes from the end so RemoveAt does not shift entries still to be checked.
            for (int i = spotInfoList.Count - 1; i >= 0; --i)
            {
                if (GContentLockHelper.IsEventSpotIndexContentLock((int)spotInfoList[i].SPOT_INDEX) == true)
                {
                    spotInfoList.RemoveAt(i);
                }
            }

            // Sorting before grouping makes the first spot of each index fix its group order; e.g.
            // sorted indexes 5,5,2 give 5 -> position 0 and 2 -> position 1.
            spotInfoList.Sort(Player.Instance.GetSpotComparison(SpotSortType.Difficult, SpotSortType.Index, SpotSortType.TableId));
            EventSpotDic.Clear();
            var tempIndex = 0;

            for (int i = 0; i < spotInfoList.Count; ++i)
            {
                // A new index gets the next position (tempIndex) and an empty list; later spots
                // with the same index only join that list and leave tempIndex alone.
                if (EventSpotDic.ContainsKey(spotInfoList[i].SPOT_INDEX) == false)
                {
                    EventSpotDic[spotInfoList[i].SPOT_INDEX] = new KeyValuePair<int, List<Spot_Data>>(tempIndex, new List<Spot_Data>());
                    var keyValue = EventSpotDic[spotInfoList[i].SPOT_INDEX];
                    keyValue.Value.Add(spotInfoList[i]);
                    tempIndex++;
                }
                else
                {
                    EventSpotDic[spotInfoList[i].SPOT_INDEX].Value.Add(spotInfoList[i]);
                }
            }

            EventSpotListInfo.Init();
        }
    }

    /// <summary>
    /// 이벤트 스팟을 클릭했을 때 불러오는 메서드
    /// </summary>
    /// <param name="spotId">이벤트 스팟 ID</param>
    public void OnClickEventSpot(int spotId)
    {
        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            // Spots whose index is not open yet are ignored; the player check may show a dialog
            // itself.
            if (Player.Instance.IsOpenEventSpotIndexShowDialog((int)spotData.SPOT_INDEX) == false)
            {
                return;
            }

            OpenEventStageList(spotId);
        }
    }

    /// <summary>
    /// 이벤트 스팟 비용 충전 버튼 클릭 시
    /// </summary>
    /// <param name="costName">비용에 따른 파일 이름</param>
    public void OnClickAddCost(string costName)
    {
        Player.Instance.CheckEventKey(costName);
    }

    /// <summary>
    /// 이벤트 스테이지 리스트를 엽니다
    /// </summary>
    /// <param name="spotId">열어야할 이벤트 스팟 ID</param>
    public void OpenEventStageList(int spotId)
    {
        // Clears the selection first, so spotId 0, an unknown spot or a closed spot leaves an
        // empty list and SelectedSpotId 0.
        TargetStageIndex = 0;
        SelectedSpotId = 0;
        StageList.Clear();

        if (spotId == 0)
        {
            RecyclingGrid.SortAlphabetically();
            return;
        }

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            SpotNameLabel.text = GStageHelper.GetEventIsLandName((int)spotData.SPOT_INDEX);

            // Outside the event time only the island name is shown; the stage list stays empty.
            if (Player.Instance.IsEventSpotOpenTimeBySpotId((int)spotData.ID) == false)
            {
                RecyclingGrid.SortAlphabetically();
                return;
            }

            SelectedSpotId = spotId;
            GoodsBonusList.UpdateBonusList(new SpotContentInfo(SytaVia.StageType.EVENTSPOT, Player.Instance.Faction, SelectedSpotId), false);

            // STAGE_ holds stage names in order; a "0" entry ends the list and nothing after it is
            // read.
            var cnt = spotData.STAGE_.Length;

            for (int i = 0; i < cnt; ++i)
            {
                var stageName = spotData.STAGE_[i];

                if (stageName == "0")
                {
                    break;
                }

                Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

                if (stageData != null)
                {
                    if (stageData.BOSS_MARK.ToBool() == true)
                    {
                        StageList.Add(stageData, StageBundleType.BOSS);
                    }
                    else
                    {
                        StageList.Add(stageData, StageBundleType.NORMAL);
                    }
                }

                // Target becomes the stage after the latest cleared one; e.g. with stages 0 and 1
                // cleared out of 4 it is 2. With the last stage cleared it equals the count and
                // the scroll below falls back to the last row.
                if (stageData != null && GStageHelper.IsClearStage((int)stageData.ID))
                {
                    TargetStageIndex = i + 1;
                }

                // TargetStageIndex starts at 0 here, so this branch only matters if it was
                // negative before the loop.
                if (TargetStageIndex <= -1)
                {
                    TargetStageIndex = cnt - 1;
                }
            }

            EventSpotListInfo.UpdateUI();
            RecyclingGrid.SortAlphabetically();

            if (TargetStageIndex > -1 && StageList.Count > TargetStageIndex)
            {
                GUIHelper.SetScrollViewPosition(RecyclingGrid, TargetStageIndex, StageList.Count, ScrollViewPosition.Last);
            }

            else
            {
                GUIHelper.SetScrollViewPosition(RecyclingGrid, StageList.Count - 1, StageList.Count, ScrollViewPosition.Last);
            }
        }
    }

    /// <summary>
    /// UI를 새로 고침 합니다.
    /// </summary>
    /// <param name="spotId">UI를 새로고침 할 스팟 ID</param>
    public void UpdateUI(int spotId)
    {
        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            // Switching spots keeps mEventSpotIndex in step with the chosen spot so the scroll
            // position and entry key lookups use the new index.
            mEventSpotIndex = (int)spotData.SPOT_INDEX;

            OpenEventSpotInfo(false);
            OpenEventStageList(spotId);
        }
    }

    /// <summary>
    /// 이벤트 스팟 정보 UI 갱신
    /// </summary>
    public void UpdateEventSpotInfo()
    {
        EventSpotListInfo.UpdateUI();
        RecyclingGrid.SortAlphabetically();
    }

    /// <summary>
    /// 오픈 해야할 이벤트 스팟 정보 열기
    /// </summary>
    ///<param name="updatePosition">감싸고 있는 스크롤뷰의 위치를 갱신할 지 여부</param>
    /// <remarks>
    /// 이벤트 스팟을 오픈 할 때 해당 이벤트 스팟이 있는 카테고리까지 열리게 됩니다.
    /// </remarks>
    public void OpenEventSpotInfo(bool updatePosition)
    {
        // Empties the stage list before the spot list redraws; OpenEventStageList fills it again.
        StageList.Clear();

        // Activates the page object first, since the list redraw and scroll math below act on its
        // widgets.
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }

        UpdateEventSpotInfo();

        if (updatePosition)
        {
            UpdateEventSpotPosition();
        }
    }

    /// <summary>
    /// 이벤트 스팟이 보여지도록 스크롤뷰 위치 수정
    /// </summary>
    private void UpdateEventSpotPosition()
    {
        // Scrolls so the chosen index's row is in view without pulling the view past the bottom of
        // the list content.
        var listInfoHeight = EventSpotListInfo.WidgetRoot.height;
        var panelHeight = SpotListScrollView.panel.height;

        var scrollPositionY = EventSpotListInfo.GetScrollPositionY(mEventSpotIndex);

        // Row offsets may come back negative; only their size is used.
        if (scrollPositionY < 0)
        {
            scrollPositionY = Mathf.Abs(scrollPositionY);
        }

        var targetPostionY = listInfoHeight - scrollPositionY;

        // If the row is closer to the list bottom than a panel height, clamp to show the last
        // panel's worth instead; e.g. list 1000, panel 400, row at 800 gives 1000-800=200 < 400,
        // so the view moves to 600.
        if (panelHeight > targetPostionY)
        {
            targetPostionY = listInfoHeight - panelHeight;
        }

        else
        {
            targetPostionY = scrollPositionY;
        }

        Vector3 savePosition = SpotListScrollView.transform.localPosition;
        SpotListScrollView.transform.localPosition = new Vector3(savePosition.x, targetPostionY, savePosition.z);
        // NGUI keeps clipOffset opposite to the panel's local offset; moving only one would clip
        // the wrong area.
        SpotListScrollView.panel.clipOffset = new Vector2(SpotListScrollView.panel.clipOffset.x, targetPostionY * -1);
    }

    /// <summary>
    /// 이벤트 스팟 인덱스로 입장이 가능한 이벤트 스팟 ID 가져오기
    /// </summary>
    private int GetEventKeySpotId()
    {
        return Player.Instance.GetEventSpotIdBySpotIndex(mEventSpotIndex);
    }

    /// <summary>
    /// 이벤트 스팟 스테이지 정보 닫기
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo);
    }

    /// <summary>
    /// 스팟 리스트 열기
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickSpotList(GameObject obj)
    {
        // Toggles the spot list page: closes it if open, else opens it and swaps the button
        // sprite. The close callback restores the sprite however the list is closed.
        IPageView targetView = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_SpotList);

        if (targetView != null)
        {
            SpotListListenerSprite.spriteName = "BUTTON_BASE_DEFAULT_001";
            M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_SpotList);
        }

        else
        {
            SpotListListenerSprite.spriteName = "BUTTON_BASE_DEFAULT_002";

            var pageData = new PageWorldMapSpotList.PageData(SelectedSpotId, AdditivePageWidget, () =>
            {
                SpotListListenerSprite.spriteName = "BUTTON_BASE_DEFAULT_001";
            });

            M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_SpotList, pageData);
        }
    }

    /// <summary>
    /// 클릭 시, 파티 셋팅 화면으로 넘어갑니다.
    /// </summary>
    /// <param name="stageId"> 클릭 된 스테이지의 id</param>
    public void ClickStageEnter(int stageId)
    {
        // With a stage info page already shown, refresh or toggle it for this stage before party
        // setup is pushed on top.
        if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_StageInfo) == true)
        {
            ClickStageInfo(stageId);
        }

        var pageData = new PagePartySetting.PageData(SelectedSpotId, stageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    /// <summary>
    /// 클릭 시, 스테이지 정보를 보여준다.
    /// </summary>
    /// <param name="stageId"> 클릭 된 스테이지의 id</param>
    public void ClickStageInfo(int stageId)
    {
        // Taken before any change, so a second click on the stage already shown closes the info
        // page.
        bool isOpenSameTab = StageInfoViewStageId == stageId;

        var stageInfo = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_StageInfo) as PageWorldMapStageInfo;

        if (stageInfo != null)
        {
            // An open info page is refreshed in place; the same-tab check below then either closes
            // it or pushes a new one.
            StageInfoViewStageId = stageId;
            stageInfo.UpdateUI(StageInfoViewStageId);
        }

        if (isOpenSameTab == true)
        {
            StageInfoViewStageId = 0;
            M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
        }

        else
        {
            StageInfoViewStageId = stageId;

            // The close callback clears the shown stage so the next click on it opens it again.
            var pageData = new PageWorldMapStageInfo.PageData(StageInfoViewStageId, AdditivePageWidget, () =>
            {
                StageInfoViewStageId = 0;
                RecyclingGrid.ResetChild();
            }, null, null, true);

            M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_StageInfo, pageData);
        }

        RecyclingGrid.ResetChild();
    }

    /// <summary>
    /// 이벤트 재화 갯수 증가
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCPlayerAssetNotifyPacket;

        // Notifications without a list are ignored; other packet types would make the cast null
        // and throw on this read.
        if (packet.List == null)
        {
            return;
        }

        for (int i = 0; i < packet.List.Count; ++i)
        {
            // Only successful event item changes redraw the entry cost counts; each such entry
            // redraws again.
            if (packet.List[i].ErrorCode == (int)ContentsErrorCode.SUCCESS && packet.List[i].ItemCategory == ItemCategory.EVENTITEM)
            {
                EventSpotListInfo.UpdateUI();
                RecyclingGrid.ResetChild();
            }
        }
    }

    /// <summary>
    /// 선택한 스팟 아이디가 0보다 크면 오픈 여부만 확인함
    /// </summary>
    /// <returns> 갯수가 0보다 크거나 스팟 인덱스를 가진 스팟 데이터가 있으면 ture를 반환, 아니면 false </returns>
    public bool CheckOpenEventSpot()
    {
        // With a spot id given only that spot is checked; otherwise the first open spot in
        // mEventSpotIndex becomes the selection.
        if (SelectedSpotId > 0)
        {
            Spot_Data tempSpotData;

            if (GStageHelper.TryGetOpenSpotData(SelectedSpotId, out tempSpotData) == false)
            {
                return false;
            }

            if (Player.Instance.IsOpenEventSpotIndexShowDialog((int)tempSpotData.SPOT_INDEX) == false)
            {
                return false;
            }
        }

        else
        {
            List<Spot_Data> tempSpotDataList;

            if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, mEventSpotIndex, out tempSpotDataList))
            {
                for (int i = 0; i < tempSpotDataList.Count; ++i)
                {
                    if (Player.Instance.IsOpenEventSpotShowDialog((int)tempSpotDataList[i].ID, false))
                    {
                        SelectedSpotId = (int)tempSpotDataList[i].ID;
                        break;
                    }
                }
            }
        }

        // Also false when the index has no open spot, since SelectedSpotId stays 0 or below.
        if (SelectedSpotId <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 이벤트 스팟 페이지 데이터
    /// </summary>
    public class EventSpotPageData : PageBaseData
    {
        public int SpotIndex;
        public int SpotId;
        public System.Action PostAction;
        public bool UpdateSpotScrollPosition;

        /// <summary>
        /// spotId 0 means "pick the first open spot in spotIndex"; postAction runs each time the
        /// page is disabled.
        /// </summary>
        public EventSpotPageData(int spotIndex, int spotId = 0, System.Action postAction = null, bool updateSpotScrollPosition = false)
            : base(UIPageKind.Page_WorldMap_EventSpotInfo)
        {
            SpotIndex = spotIndex;
            SpotId = spotId;
            PostAction = postAction;
            UpdateSpotScrollPosition = updateSpotScrollPosition;
        }
    }
}
