/*
 * Lists the stages of one epic hero spot and keeps a stage info side page in step with the
 * selected stage. SetPageData stores the spot id, and OnPostEnable snaps the panels to their end
 * positions and calls Initialize. Initialize looks up the spot and, through UpdateUI and
 * SetStageList, rebuilds StageList, picks a target stage, opens its info page and scrolls the grid
 * to it. ClickStageInfo retargets or toggles that info page, and OnPostDisable clears the list and
 * closes it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SytaVia;
using M2Client;
using M2Share;
using UnityEngine;
using M2;

public class PageWorldMapEpicHeroSpotInfo : BaseWorldMapSpotInfo
{
    [System.NonSerialized]
    public List<M2Int> NpcQuestStageIdList = new List<M2Int>();
    public UIWidget SpotInfoRoot;
    public UIWidget SpotInfoStartRoot;
    public UIWidget AdditivePageWidgetStartRoot;
    public UIWidget SpotInfoEndRoot;
    public UIWidget AdditivePageWidgetEndRoot;
    /// <summary>
    /// Kept across SetSpotId calls, so a failed lookup keeps the earlier spot.
    /// </summary>
    private Spot_Data mSpotData;

    public PageWorldMapEpicHeroSpotInfo()
    {
    }

    public class PageData : PageBaseData
    {
        public PageData(int spotId) : base(UIPageKind.Page_WorldMap_EpicHeroSpotInfo)
        {
            this.SpotId = spotId;
        }

        public int SpotId { get; private set; }
    }

    void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.NOT_EXIST);
        CloseListener.onClick = obj => M2.UI.PopAdditivePage(GetPageKind());
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_EpicHeroSpotInfo;
    }

    public void Initialize()
    {
        SetSpotId(SelectedSpotId);
    }

    private void ShowSlideAnimation()
    {
        bool is_playing_tutorial = GameManager.Instance.TutorialSystem.IsPlayingTutorial();

        // Both roots are placed directly at their end positions.
        SpotInfoRoot.transform.SetPosition(SpotInfoEndRoot.transform);

        AdditivePageWidget.transform.SetPosition(AdditivePageWidgetEndRoot.transform);
    }

    /// <summary>
    /// Closes the stage info page opened by this page, along with the list.
    /// </summary>
    public override void OnPostDisable()
    {
        StageList.Clear();
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
    }

    public override void OnPostEnable()
    {
        ShowSlideAnimation();
        this.Initialize();
        GameManager.Instance.TutorialSystem.CheckTutorial(false,TutorialCondition.NONE);
    }

    public override void SetPageData(PageBaseData pageData)
    {
        base.SetPageData(pageData);
        

        // Only the id is stored here; the spot lookup waits for Initialize.
        PageData data = pageData as PageData;
        
        SelectedSpotId = data.SpotId;

    }

    #region UIHelper

    public void SetSpotId(int spotId)
    {
        SelectedSpotId = spotId;

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(SelectedSpotId, out spotData))
        {
            mSpotData = spotData;
        }
        
        // A failed lookup leaves the previous spot data; with none the page pops and UpdateUI
        // is not run.
        if (mSpotData == null)
        {
            M2.UI.PopAdditivePage(GetPageKind());
            return;
        }

        UpdateUI();
    }

    public void UpdateUI()
    {
        TargetStageIndex = -1;
        StageInfoViewStageId = 0;

        // Resets the target and the viewed stage before the list is rebuilt.
        NpcQuestStageIdList = Player.Instance.GetHasQuestStageIdList((int)mSpotData.ID);

        SpotNameLabel.text = GStageHelper.GetSpotName(mSpotData);

        SetStageList();
    }

    /// <summary>
    /// The target is the last stage holding a quest. Without any quest stage, it is the last stage
    /// that is cleared or can be opened, and failing that the last STAGE_ entry. The target's info
    /// page is then opened and the grid scrolled to it.
    /// </summary>
    private void SetStageList()
    {
        StageList.Clear();
        this.TargetStageIndex = -1;
        bool is_has_quest = false;

        // i indexes STAGE_, including entries skipped for empty names.
        for (int i = 0, loopMax = mSpotData.STAGE_.Length; i < loopMax; i++)
        {
            string stageName = mSpotData.STAGE_[i];

            if (StringExt.IsNullOrEmtpyOrZero(stageName))
            {
                continue;
            }

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

            if (stageData != null)
            {
                if (StringExt.ToBool(stageData.BOSS_MARK))
                {
                    StageList.Add(stageData, StageBundleType.BOSS);
                }
                else
                {
                    StageList.Add(stageData, StageBundleType.NORMAL);
                }
            }

            if (stageData != null && NpcQuestStageIdList.Contains(stageData.ID))
            {
                is_has_quest = true;
                TargetStageIndex = i;
            }

            // The clear and open checks run only until a quest stage is found.
            if (!is_has_quest)
            {
                if (!Player.Instance.IsClearStage((int)stageData.ID))
                {
                    if (Player.Instance.CanOpenStage((int)stageData.ID))
                    {
                        this.TargetStageIndex = i;
                    }
                }
                else
                {
                    TargetStageIndex = i;
                }
            }
        }

        // With no match, the last STAGE_ entry becomes the target. The target is -1 only when
        // STAGE_ is empty.
        if (this.TargetStageIndex <= -1)
        {
            this.TargetStageIndex = mSpotData.STAGE_.Length - 1;
        }

        if (TargetStageIndex >= 0)
        {
            string stageName = mSpotData.STAGE_[TargetStageIndex];
            if (!stageName.IsNullOrEmtpyOrZero())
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
    /// Shows the stage's info first, then opens party setting for this spot and stage.
    /// </summary>
    public void ClickStageEnter(int stageId)
    {
        ClickStageInfo(stageId);

        var pageData = new PagePartySetting.PageData((int)mSpotData.ID, stageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    /// <summary>
    /// If the info page is open, it is pointed at the new stage. If it is closed, clicking the
    /// stage last viewed clears the viewed id; otherwise a new info page is pushed, and its close
    /// callback resets the id and refreshes the grid.
    /// </summary>
    public void ClickStageInfo(int stageId)
    {
        bool is_current_spot = StageInfoViewStageId == stageId;

        PageWorldMapStageInfo page_stage_info = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_StageInfo) as PageWorldMapStageInfo;
        if (page_stage_info != null)
        {
            StageInfoViewStageId = stageId;
            page_stage_info.UpdateUI(StageInfoViewStageId);
            RecyclingGrid.ResetChild();
            return;
        }

        if (is_current_spot)
        {
            StageInfoViewStageId = 0;
        }
        else
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);

            StageInfoViewStageId = stageId;

            var page_data = new PageWorldMapStageInfo.PageData(
                StageInfoViewStageId,
                AdditivePageWidget,
                () =>
                {
                    StageInfoViewStageId = 0;
                    RecyclingGrid.ResetChild();
                },
                null,
                null, 
                false);
            M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_StageInfo, page_data);               
        }

        RecyclingGrid.ResetChild();
    }

    #endregion
}
