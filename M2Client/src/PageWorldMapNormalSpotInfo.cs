using M2;
using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

/// <summary>
/// 월드맵 노멀 스팟 인포 창
/// </summary>
public class PageWorldMapNormalSpotInfo : BaseWorldMapSpotInfo
{
    /// <summary>
    /// 퀘스트가 있는 스테이지 id 리스트
    /// </summary>
    [System.NonSerialized]
    public List<M2Int> NpcQuestStageIdList = new List<M2Int>();

    #region Exposed to editor

    /// <summary>
    /// 스팟 인포 위젯
    /// </summary>
    public UIWidget SpotInfoRoot;

    /// <summary>
    /// 스팟 인포 슬라이드 시작 루트
    /// </summary>
    public UIWidget SpotInfoStartRoot;

    /// <summary>
    /// 스팟 인포 서브페이지 시작 루트
    /// </summary>
    public UIWidget AdditivePageWidgetStartRoot;

    /// <summary>
    /// 스팟 인포 슬라이드 종료 루트
    /// </summary>
    public UIWidget SpotInfoEndRoot;

    /// <summary>
    /// 스팟 인포 서브페이지 종료 루트
    /// </summary>
    public UIWidget AdditivePageWidgetEndRoot;

    /// <summary>
    /// 스팟 정보가 표시되는 영역
    /// </summary>
    public GameObject Top;

    /// <summary>
    /// 이벤트 스팟 리스트 보여주기 버튼
    /// </summary>
    public UIEventListener SpotListListener;

    /// <summary>
    /// 이벤트 스팟 리스트 버튼 스프라이트
    /// </summary>
    public UISprite SpotListListenerSprite;

    /// <summary>
    /// 스팟 진입시 획득 가능한 컨텐츠 정보
    /// </summary>
    public UIGoodsBonusList GoodsBonusList;

    /// <summary>
    /// 스팟 진입시 획득 가능한 컨텐츠 정보가 표시되는 영역
    /// </summary>
    public GameObject Mid;

    /// <summary>
    /// 스팟 진입시 획득 가능한 보상 상자가 표시되는 영역
    /// </summary>
    public GameObject Bottom;

    /// <summary>
    /// 스팟 진입시 획득 가능한 스팟 별 보상 상자 알림
    /// </summary>
    public UIAccumulateInfo SpotAccumulateRewardInfo;

    #endregion


    /// <summary>
    /// 스팟 데이터
    /// </summary>
    private Spot_Data mSpotData;

    /// <summary>
    /// 종료 시 실행할 액션
    /// </summary>
    private System.Action mPostAction;

    /// <summary>
    /// 슬라이드 애니메이션 활성화 여부
    /// </summary>
    private bool mShowSlideAnimation;

    /// <summary>
    /// 최초 슬라이드 애니메이션 여부
    /// </summary>
    private bool mFirstShowSlideAnimation;

    /// <summary>
    /// 슬라이드 애니메이션
    /// </summary>
    private TweenPosition mTweener;

    /// <summary>
    /// 뷰 타입
    /// </summary>
    /// <returns></returns>
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_NormalSpotInfo;
    }

    /// <summary>
    /// 데이터 설정
    /// </summary>
    /// <param name="pageData"></param>
    public override void SetPageData(PageBaseData pageData)
    {
        base.SetPageData(pageData);

        // Slide flag is copied twice: mShowSlideAnimation drives the page slide, and
        // mFirstShowSlideAnimation only the first stage info slide.
        PageData data = pageData as PageData;
        SelectedSpotId = data.SpotId;
        mPostAction = data.PostAction;
        mShowSlideAnimation = data.ShowSlideAnimation;
        mFirstShowSlideAnimation = data.ShowSlideAnimation;
    }

    /// <summary>
    /// 활성화 후 실행
    /// </summary>
    public override void OnPostEnable()
    {
        // The slide is set up before Initialize, because Initialize opens the stage info page that
        // reads mFirstShowSlideAnimation.
        ShowSlideAnimation();
        Initialize();

        // After the first open, later stage info pages open without their slide.
        mFirstShowSlideAnimation = false;
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// 비활성화 후 실행
    /// </summary>
    public override void OnPostDisable()
    {
        if (mPostAction != null)
        {
            mPostAction();
        }

        StageList.Clear();
        // Stage info is a sub page of this one and is closed with it.
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
    }

    private void Awake()
    {
        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_GetSpotStarRewardAnsPacketId,
            GetSpotStarRewardAnsPacket);

        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_STAGE_01);

        CloseListener.onClick = (GameObject obj) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        SpotListListener.onClick = OnClickSpotList;
    }

    /// <summary>
    /// 최초 초기화
    /// </summary>
    public void Initialize()
    {
        SetSpotId(SelectedSpotId);
    }

    /// <summary>
    /// 슬라이드 애니메이션 처리를 합니다.
    /// </summary>
    private void ShowSlideAnimation()
    {
        bool isTutorial = GameManager.Instance.TutorialSystem.IsPlayingTutorial();

        if (isTutorial == false && mShowSlideAnimation)
        {
            // Slides in from past the right screen edge by half the widget width so it starts
            // fully off screen; the tutorial always skips the slide.
            mTweener = SpotInfoRoot.SafeGetComponent<TweenPosition>();

            var uiPanel = GetComponent<UIPanel>();
            uiPanel.GetWindowSize();
            var startPos = Vector3.right * (uiPanel.GetWindowSize().x + (SpotInfoRoot.width / 2));
            startPos = new Vector3(startPos.x, SpotInfoStartRoot.transform.localPosition.y, 0f);

            var endPos = SpotInfoEndRoot.transform.localPosition;

            // Tween is kept off while set up; UITweenReset then replays it from the start.
            mTweener.enabled = false;
            mTweener.ignoreTimeScale = true;
            mTweener.from = startPos;
            mTweener.to = endPos;
            mTweener.duration = 0.25f;

            SpotInfoRoot.transform.localPosition = startPos;
            UITweenReset.Reset(SpotInfoRoot.gameObject);
            AdditivePageWidget.transform.SetPosition(AdditivePageWidgetEndRoot.transform);
        }

        else
        {
            // Without a slide, any earlier tween is stopped so it can not move the root away from
            // the end spot.
            if (mTweener != null)
            {
                mTweener.enabled = false;
            }

            SpotInfoRoot.transform.SetPosition(SpotInfoEndRoot.transform);
            AdditivePageWidget.transform.SetPosition(AdditivePageWidgetEndRoot.transform);
        }
    }

    /// <summary>
    /// 스팟 아이디 선택
    /// </summary>
    /// <param name="spotId"></param>
    public void SetSpotId(int spotId)
    {
        SelectedSpotId = spotId;

        Spot_Data spotData;
        // A spot that is not open keeps the previous mSpotData; only a null one closes the page,
        // and then UpdateUI is skipped.
        if (GStageHelper.TryGetOpenSpotData(SelectedSpotId, out spotData))
        {
            mSpotData = spotData;
        }

        if (mSpotData == null)
        {
            M2.UI.PopAdditivePage(GetPageKind());
            return;
        }

        UpdateUI();
    }

    /// <summary>
    /// 스팟 UI와 보상 UI를 갱신합니다.
    /// </summary>
    public void UpdateUI()
    {
        // Reset so SetStageList picks a fresh target and the same-stage toggle does not close the
        // new info page.
        TargetStageIndex = -1;
        StageInfoViewStageId = 0;

        // Quest stages are read before the stage list is built, because it uses them to choose the
        // target.
        NpcQuestStageIdList = Player.Instance.GetHasQuestStageIdList((int)mSpotData.ID);
        SpotNameLabel.text = GStageHelper.GetSpotName(mSpotData);
        GoodsBonusList.UpdateBonusList(new SpotContentInfo(StageType.NORMAL, Player.Instance.Faction, SelectedSpotId), false);

        SetStageList();
        SetStarReward();
    }

    /// <summary>
    /// 스팟의 스테이지 리스트를 만듭니다.
    /// </summary>
    private void SetStageList()
    {
        StageList.Clear();

        TargetStageIndex = -1;
        bool npaQuestStageIndexSave = false;
        var stagCnt = mSpotData.STAGE_.Length;

        for (int i = 0; i < stagCnt; ++i)
        {
            var stageName = mSpotData.STAGE_[i];

            // Empty or "0" entries are skipped, not treated as the end, so the target index
            // matches STAGE_ positions.
            if (stageName.IsNullOrEmtpyOrZero())
            {
                continue;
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

            // The first quest stage fixes the target; later ones can still move it to a later
            // quest stage.
            if (stageData != null && NpcQuestStageIdList.Contains(stageData.ID))
            {
                npaQuestStageIndexSave = true;
                TargetStageIndex = i;
            }

            // Without a quest, target follows the last cleared or openable stage in the order
            // given.
            if (npaQuestStageIndexSave == false)
            {
                if (Player.Instance.IsClearStage((int)stageData.ID) == false)
                {
                    if (Player.Instance.CanOpenStage((int)stageData.ID))
                    {
                        TargetStageIndex = i;
                    }
                }
                else
                {
                    TargetStageIndex = i;
                }
            }
        }

        // With no match, target falls back to the last STAGE_ entry, even if that entry is blank.
        if (TargetStageIndex <= -1)
        {
            TargetStageIndex = mSpotData.STAGE_.Length - 1;
        }

        if (TargetStageIndex >= 0)
        {
            // Opens stage info for the target so the info page is shown along with the spot.
            var stageName = mSpotData.STAGE_[TargetStageIndex];

            if (stageName.IsNullOrEmtpyOrZero() == false)
            {
                Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);
                ClickStageInfo((int)stageData.ID);
            }
        }

        RecyclingGrid.SortAlphabetically();

        if (TargetStageIndex > -1)
        {
            GUIHelper.SetScrollViewPosition(RecyclingGrid, TargetStageIndex, StageList.Count, ScrollViewPosition.Last);
        }

        else
        {
            GUIHelper.SetScrollViewPosition(RecyclingGrid, StageList.Count - 1, StageList.Count, ScrollViewPosition.Last);
        }
    }

    /// <summary>
    /// 획득 가능한 스팟 별 보상을 갱신합니다.
    /// </summary>
    private void SetStarReward()
    {
        var starCount = GetSpotAllStar();
        SpotAccumulateRewardInfo.UpdateStageAccumulateInfoUI(mSpotData, SelectedSpotId, starCount);
    }

    /// <summary>
    /// 스팟 리스트 열기
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickSpotList(GameObject obj)
    {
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
    /// 클릭 시, 파티 셋팅 화면으로 넘어간다.
    /// </summary>
    /// <param name="stageId"> 클릭 된 스테이지의 id</param>
    public void ClickStageEnter(int stageId)
    {
        ClickStageInfo(stageId);

        PagePartySetting.PageData pageData = new PagePartySetting.PageData((int)mSpotData.ID, stageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    /// <summary>
    /// 클릭 시, 스테이지 정보를 보여준다.
    /// </summary>
    /// <param name="stageId"> 클릭 된 스테이지의 id</param>
    public void ClickStageInfo(int stageId)
    {
        var stageInfo = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_StageInfo) as PageWorldMapStageInfo;

        if (stageInfo != null)
        {
            StageInfoViewStageId = stageId;
            stageInfo.UpdateUI(StageInfoViewStageId);
            RecyclingGrid.ResetChild();
            return;
        }

        // Clicking the stage already marked only clears the mark; any other stage replaces the
        // info page.
        bool isOpenSameTab = StageInfoViewStageId == stageId;

        if (isOpenSameTab == true)
        {
            StageInfoViewStageId = 0;
        }
        else
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);

            StageInfoViewStageId = stageId;

            var pageData = new PageWorldMapStageInfo.PageData(
                StageInfoViewStageId,
                 AdditivePageWidget,
                 () =>
                 {
                     StageInfoViewStageId = 0;
                     RecyclingGrid.ResetChild();
                 },
                 mFirstShowSlideAnimation ? AdditivePageWidgetStartRoot : null,
                 mFirstShowSlideAnimation ? AdditivePageWidgetEndRoot : null,
                 false);

            M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_StageInfo, pageData);
        }

        RecyclingGrid.ResetChild();
    }

    /// <summary>
    /// 스팟의 모든 별 갯수를 반환합니다.
    /// </summary>
    /// <returns> 스테이지 수에 따른 별 갯수 반환 </returns>
    public int GetSpotAllStar()
    {
        int value = 0;

        for (int i = 0; i < StageList.Count; ++i)
        {
            // Each normal or boss stage counts for 3 stars; e.g. 4 stages give 12. Other bundle
            // types add nothing.
            if (StageList[i].Value != StageBundleType.NORMAL && StageList[i].Value != StageBundleType.BOSS)
            {
                continue;
            }

            value += 3;
        }

        return value;
    }

    /// <summary>
    /// 스팟 진입 후 별 보상 요청 했을 때 갱신해야할 리스트
    /// </summary>
    /// <param name="recvedPacket">리시브 패킷</param>
    private void GetSpotStarRewardAnsPacket(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCGetSpotStarRewardAnsPacket;

        // Only a successful star reward answer redraws the reward boxes.
        if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            SetStarReward();
        }
    }

    /// <summary>
    /// 노멀 스팟 페이지 데이터
    /// </summary>
    public class PageData : PageBaseData
    {
        /// <summary>
        /// 스팟 ID
        /// </summary>
        public int SpotId { get; private set; }

        /// <summary>
        /// 종료 시 실행할 액션
        /// </summary>
        public System.Action PostAction { get; private set; }

        /// <summary>
        /// 슬라이드 애니메이션을 실행할 지 여부
        /// </summary>
        public bool ShowSlideAnimation { get; private set; }

        public PageData(int spotId, System.Action postAction, bool showSlideAnimation)
            : base(UIPageKind.Page_WorldMap_NormalSpotInfo)
        {
            SpotId = spotId;
            PostAction = postAction;
            ShowSlideAnimation = showSlideAnimation;
        }
    }
}
