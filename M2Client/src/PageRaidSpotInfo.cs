/*
 * Shows the stages of one raid spot beside a stage info page and creates a raid room when a stage
 * is entered. SetPageData stores the spot id, and enabling snaps the panels to their end positions
 * and loads the spot. Loading builds the stage list and picks the stage to focus and scroll to.
 * Selecting a stage updates, opens or closes the world map stage info page, and
 * StageInfoViewStageId records which stage that page shows. Server pushes open the party setting
 * page once a room is created and close this page when matching starts.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet;
using System.Collections.Generic;
using System;
using M2;
using CGPacket = M2Share.Packet.CGPacket;

public class PageRaidSpotInfo : BaseWorldMapSpotInfo
{
    public UIWidget SpotInfoRoot;               // 애니메이션 용도
    public UIWidget SpotInfoEndRoot;            // 애니메이션 끝나는 위치

    public UIWidget AdditivePageWidgetEndRoot = null;   // 애니메이션 끝 위치

    public GameObject Mid;

    /// <summary>
    /// Open spot row for SelectedSpotId, read by UpdateUI and SetStageList; both check it for null.
    /// </summary>
    private Spot_Data mSpotData;

    private TweenPosition mTweener;
    /// <summary>
    /// Stage ids from the player's held quests on this spot, refreshed by UpdateUI.
    /// </summary>
    [NonSerialized] public List<M2Int> NpcQuestStageIdList = new List<M2Int>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_RaidSpotInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The base class handles the data first; the cast must then succeed to read SpotId.
        base.SetPageData(pageData);

        PageData data = pageData as PageData;
        this.SelectedSpotId = data.SpotId;
    }

    public override void OnPostEnable()
    {
        // Both panels are placed straight at their end positions each time the page is enabled.
        SpotInfoRoot.transform.SetPosition(SpotInfoEndRoot.transform);
        AdditivePageWidget.transform.SetPosition(AdditivePageWidgetEndRoot.transform);

        Initialize();
    }

    public override void OnPostDisable()
    {
        // Disabling clears the stage list and closes the stage info page opened from here.
        StageList.Clear();
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
    }

    private void Awake()
    {
        UIWebHelp.SetWebHelp(base.WebHelpListener, UIWebHelpKind.GUIDE_RAID_01);

        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, RealtimeMatchCreatePartyRoomAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);

        UIWebHelp.SetWebHelp(base.WebHelpListener, UIWebHelpKind.NOT_EXIST);

        CloseListener.onClick = (GameObject obj) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };
    }

    public void Initialize()
    {
        SetSpotId(SelectedSpotId);
    }

    private void ShowSlideAnimation()
    {
    }

    public void SetSpotId(int spotId)
    {
        SelectedSpotId = spotId;
        // If the spot is not open, the page is popped, but UpdateUI still runs afterward.
        if (GStageHelper.TryGetOpenSpotData(this.SelectedSpotId, out mSpotData) == false)
        {
            M2.UI.PopAdditivePage(this.GetPageKind());
        }
        
        UpdateUI();
    }

    public void UpdateUI()
    {
        // The focus index and the shown stage are reset before every rebuild.
        TargetStageIndex = -1;
        StageInfoViewStageId = 0;
        if (mSpotData != null)
        {
            NpcQuestStageIdList = Player.Instance.GetHasQuestStageIdList((int)mSpotData.ID);
            SpotNameLabel.text = GStageHelper.GetSpotName(mSpotData);
        }
        SetStageList();
    }

    private void SetStageList()
    {
        // SelectedSpotId stays 0 when there is no spot row; otherwise it is set back to the row's
        // ID.
        SelectedSpotId = 0;
        StageList.Clear();

        if (mSpotData == null)
        {
            RecyclingGrid.SortAlphabetically();
            return;
        }

        SelectedSpotId = (int)mSpotData.ID;

        // Stage names are read in order and the loop stops at the "0" entry. A name with no stage
        // row is not added, and the boss mark picks the bundle type.
        for (int i = 0, max = mSpotData.STAGE_.Length; i < max; ++i)
        {
            string stageName = mSpotData.STAGE_[i];
            if (stageName == "0")
                break;

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);
            if (stageData != null)
            {
                if(stageData.BOSS_MARK.ToBool())
                {
                    StageList.Add(stageData, StageBundleType.BOSS);
                }
                else
                {
                    StageList.Add(stageData, StageBundleType.NORMAL);
                }
            }
            
            if (stageData != null && 
                !GStageHelper.IsClearStage((int)stageData.ID) &&
                Player.Instance.CanOpenRaidStage((int)stageData.ID, false))
            {
                // The target ends up as the last index whose stage is not cleared and can be
                // opened. Example: with stages A, B and C, where A is cleared and only B can be
                // opened, the target is 1.
                TargetStageIndex = i;    
            }
        }

        if (TargetStageIndex <= -1)
        {
            // When no stage qualifies, the first stage is targeted.
            TargetStageIndex = 0;
        }

        // 최초에 방이동했을때만 처리 열려있는곳중 가장북쪽의 스테이지 보이게
        // 추후에 다시 돌아올때는 ScrollView 재료값 유지
        if (TargetStageIndex >= 0)
        {
            string targetStageName = mSpotData.STAGE_[TargetStageIndex];
            // The stage info page opens for the target stage unless its name is empty or "0".
            if (targetStageName.IsNullOrEmtpyOrZero() == false)
            {
                // 오픈된곳의 몬스터그룹정보를 보여줌
                // 이미 클리어한 곳이면 보여줄필요없음
                Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(targetStageName);
                ClickStageInfo((int)stageData.ID);
            }
        }

        RecyclingGrid.SortAlphabetically();

        if (TargetStageIndex > -1)
        {
            // The scroll view is positioned at the target index out of the full stage count.
            GUIHelper.SetScrollViewPosition(RecyclingGrid, TargetStageIndex, StageList.Count, ScrollViewPosition.Last);
        }
        else
        {
            GUIHelper.SetScrollViewPosition(RecyclingGrid, StageList.Count - 1, StageList.Count, ScrollViewPosition.Last);
        }
    }

    /// <summary>
    /// Entering first selects the stage and then requests a raid-boss realtime room for that stage
    /// id; the answer arrives in RealtimeMatchCreatePartyRoomAnsPacketHandler.
    /// </summary>
    public void ClickStageEnter(int stageId)
    {
        // 상태변화
        ClickStageInfo(stageId);

        // 패킷발송
        GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.RAID_BOSS, stageId);
    }

    public void ClickStageInfo(int stageId)
    {
        // Captured before any change: whether the clicked stage is the one already shown.
        bool isStageInfoState = (StageInfoViewStageId == stageId);
        PageWorldMapStageInfo pageInfo = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_StageInfo) as PageWorldMapStageInfo;
        // When the info page is already open, it is retargeted to the clicked stage and the method
        // returns, so no toggle happens.
        if (pageInfo != null)
        {
            // 페이지가 존재한다 보여줌
            StageInfoViewStageId = stageId;
            pageInfo.UpdateUI(StageInfoViewStageId);

            RecyclingGrid.ResetChild();
            return;
        }

        // When the page is not open and the same stage is clicked again, the shown stage is
        // cleared.
        if (isStageInfoState)
        {
            // 여는곳과 기존에 선택된곳이 같으면 닫기
            StageInfoViewStageId = 0;
        }
        else
        {
            // 다르면 보여줌
            // 상태텍스트 변화
            M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
            StageInfoViewStageId = stageId;

            PageWorldMapStageInfo.PageData data = new PageWorldMapStageInfo.PageData(StageInfoViewStageId, AdditivePageWidget,
                () =>
                {
                    StageInfoViewStageId = 0;
                    RecyclingGrid.ResetChild();
                }, null, AdditivePageWidgetEndRoot);

            M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_StageInfo, data);
        }

        // 각스테이지 선택상태정보를 출력
        RecyclingGrid.ResetChild();
    }

	#region 패킷

    private void RealtimeMatchCreatePartyRoomAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket packet = recvedPacket as CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket;
        // Success is NONE here; missing room info only logs an error.
        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            if(packet.PartyPvpRoomDataInfo == null)
            {
                Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
            }
            else
            {
                PagePartySetting.RealTimeBattlePageData pageData = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(packet.PartyPvpRoomDataInfo);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
            }
        }
    }

    /// <summary>
    /// 매칭 성공시
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket)
    {
        // Matching has started, so this spot page is closed.
        M2.UI.PopAdditivePage(GetPageKind());
    }

	#endregion 패킷

    public class PageData : PageBaseData
    {
        public PageData(int spotId) :
            base(UIPageKind.Page_RaidSpotInfo)
        {
            this.SpotId = spotId;
        }

        public int SpotId { get; private set; }
    }
}
