/*
 * Lists quick-match entries from the Quick_Matching table and routes a pick into the flow for its
 * stage type. When opened over the battle zone page, enabling pauses game time and 3D effects.
 * Enabling also builds the list filtered by content locks and builds it again after all info
 * tables refresh. A pick passes through event-time, rank-calculation, lock and
 * matching-registration checks before it creates a realtime room, opens another page or sends a
 * random battlefield request. Server pushes registered in Awake open the party setting page, close
 * this page when matching starts, and reset the list items on cancel.
 */
using System.Collections.Generic;
using M2Network;
using SytaVia;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageQuickPVPSelect : PageViewWithPageWindow
{
    public UIRecyclingContent RecyclingContent;

    /// <summary>
    /// Filled from the Quick_Matching table only while it is empty, so later builds keep the first
    /// filtered result.
    /// </summary>
    public List<Quick_Matching_Data> MatchingDataList = new List<Quick_Matching_Data>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_QuickPVPSelect;
    }
    
    public override void OnPreEnable()
    {
        base.OnPreEnable();

        // 덱 구성 화면에서 변경될 경우
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            // At this point the current page is still the one underneath, so this tells whether
            // the page opens over the battle zone; only then are 3D sound effects paused.
            SoundMgr.Instance.Pause3DEffect(true);
        }
    }

    public override void OnPostEnable()
    {
        // 덱 구성 화면에서 변경될 경우
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            // A time scale of 0 is registered under this object's hash code so OnPostDisable can
            // remove exactly this entry.
            TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);
        }

        // The list is built at once from the current tables and again when the table refresh in
        // CheckSequence completes.
        Initialze();
        CheckSequence();
    }

    public override void OnPostDisable()
    {
        // Removal and unpause run on every disable, whether or not anything was added on enable.
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());

        SoundMgr.Instance.Pause3DEffect(false);
    }

    private void Awake()
    {// 매칭 등록이후 전투에대한 패킷을 받고 호출됨
        // A created-room answer opens party setting, a start-matching notice closes this page, and
        // a cancel answer resets the list items.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, RealtimeMatchCreatePartyRoomAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchRegisterCancelAnsPacketId, RealtimeMatchRegisterCancelAnsPacketHandler);
    }

    private void CheckSequence()
    {
        // Refreshes every info table and then builds and re-sorts the list in the callback.
        TableDataMgr.Instance.UpdateAllInfoTable(() =>
            {
                Initialze();
            });
    }

    /// <summary>
    /// 최초 리스팅등록시 및
    /// 혹시나 모를 컨텐츠 락 의 온오프를 대비해
    /// 매번 항목을 화면에 보이기 전에 체크해줘야함
    /// </summary>
    private void Initialze()
    {
        //최초 리스팅
        if (MatchingDataList.Count <= 0)
        {
            MatchingDataList.Clear();
            for (var iter = M2TableDB.Quick_Matching.rowsByID.GetEnumerator(); iter.MoveNext();)
            {
                // Each row's STAGE_TYPE string is parsed with NONE as the fallback, and rows whose
                // stage type fails the lock check are skipped.
                if (IsAddMatchingData(iter.Current.Value.STAGE_TYPE.ToEnumFast(StageType.NONE)) == false)
                {
                    continue;
                }

                MatchingDataList.Add(iter.Current.Value);
            }
        }

        // The recycling content is re-sorted after every call, whether or not rows were added.
        RecyclingContent.SortAlphabetically();
    }

    /// <summary>
    /// 등록할수 있는지여부확인
    /// </summary>
    public bool IsAddMatchingData( StageType stageType )
    {
        // For raid boss, arena, world boss, battlefield and revenge, only the LOCK state drops the
        // entry, so HIDE or OPEN keeps it. For help, only HIDE drops it. Every other type is kept.
        // Example: arena in HIDE is not LOCK, so the method returns true.
        switch (stageType)
        {
            case StageType.STAGE_RAIDBOSS:
                return (GContentLockHelper.GetContentsLockType(ContentsLock.RAID_BOSS) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            case StageType.STAGE_ARENA:
                return (GContentLockHelper.GetContentsLockType(ContentsLock.ARENA) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            case StageType.WORLDBOSS:
                return (GContentLockHelper.GetContentsLockType(ContentsLock.WORLD_BOSS) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            case StageType.STAGE_HELP:
                if (GContentLockHelper.GetContentsLockType(ContentsLock.STAGE_HELP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE)
                {
                    return false;
                }
                break;

            case StageType.STAGE_BATTLEFIELD:
                return (GContentLockHelper.GetContentsLockType(ContentsLock.BATTLE_FIELD) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            case StageType.STAGE_REVENGE:
                return (GContentLockHelper.GetContentsLockType(ContentsLock.ROB_BATTLE) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            default:
                break;
        }
        
        return true;
    }

    /// <summary>
    /// Enum으로 Match
    /// </summary>
    /// <param name="data"></param>
    public void OnClickShortCutQuickMatch(Quick_Matching_Data data)
    {
        // A stage type that parses to NONE ends the click without any action.
        StageType type = data.STAGE_TYPE.ToEnumFast(StageType.NONE);
        if (type == StageType.NONE)
        {
            return;
        }

        OnClickShortCutQuickMatch(type);
    }

    /// <summary>
    /// Enum으로 Match
    /// </summary>
    private void OnClickShortCutQuickMatch(StageType stageType)
    {
        Player player = Player.Instance;
        switch (stageType)
        {
            case StageType.STAGE_ARENA:
                {
                    // Arena checks run in order: event and open time, the rank-calculation period,
                    // then the lock dialog. Only if all pass and matching registration is allowed
                    // is a room requested, using the arena stage table id.
                    if (player.CheckPvpEventTimeDataAndOpenTime(stageType, true) == false)
                        return;
                    if (player.IsCalculateRankTime(true, stageType))
                        return;
                    if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ARENA, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                        return;

                    if (player.CanRegisterMatching(true))
                    {
                        GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.ARENA, GPvpBattleHelper.GetRealtimeMatchStageTableId(RealtimeMatchType.ARENA));
                    }
                }

                break;

            case StageType.WORLDBOSS:
                {
                    // Same order of checks as arena, with the world boss match type, lock and
                    // stage table id.
                    if (player.CheckPvpEventTimeDataAndOpenTime(stageType, true) == false)
                        return;
                    if (player.IsCalculateRankTime(true, stageType))
                        return;

                    if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.WORLD_BOSS, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                        return;

                    if (player.CanRegisterMatching(true))
                    {
                        GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.WORLD_BOSS, GPvpBattleHelper.GetRealtimeMatchStageTableId(RealtimeMatchType.WORLD_BOSS));
                    }
                }

                break;

            case StageType.STAGE_RAIDBOSS:
                {
                    // Raid has no event-time check, and instead of creating a room it opens the
                    // raid selection page.
                    if (player.IsCalculateRankTime(true, stageType))
                        return;
                    if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.RAID_BOSS, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                        return;

                    if (player.CanRegisterMatching(true))
                    {
                        M2.UI.PushAdditivePage(UIPageKind.Page_RaidSelect, null);
                    }
                }

                break;

            case StageType.STAGE_BATTLEFIELD:
                // Battlefield needs a guild id above zero; a player with an id of 0 or less gets a
                // one-button dialog instead.
                if (player.GuildId > 0)
                {
                    if (player.IsCalculateRankTime(true, stageType))
                        return;
                    // The lock state here is read without a dialog, and only OPEN continues.
                    if (GContentLockHelper.GetContentsLockType(ContentsLock.BATTLE_FIELD) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                        return;

                    // Select time opens the side-selection page and play time goes to the spot
                    // path; any other time shows a not-in-time error dialog.
                    if (M2TablesExt.IsBattleFieldSelectTime())
                    {
                        // 길드전 진형선택 에나블
                        M2.UI.PushAdditivePage(UIPageKind.Page_BattleFieldSelect, null);
                    }
                    else if (M2TablesExt.IsBattleFieldPlayTime())
                    {
                        // 길드전 스팟선택창
                        int selectSpotIndex = player.GetBattleFieldSelectSpotIndex();
                        // A spot index of 0 sends a random battlefield request. Its answer, on
                        // success or already-selected, calls this branch again through
                        // SelectRandomBattleFieldAnsPacketHandler. A nonzero index with matching
                        // allowed opens the spot info page for that index.
                        if(selectSpotIndex == 0)
                        {
                            // 적이 0이면 바로 진행
                            CGPacket.CGSelectRandomBattleFieldReqPacket sendPacket = new CGPacket.CGSelectRandomBattleFieldReqPacket();
                            GGameServer.Instance.Send(sendPacket, HandlePacket);
                        }
                        else if (player.CanRegisterMatching(true))
                        {
                            PageBattleFieldSpotInfo.PageData data = new PageBattleFieldSpotInfo.PageData(selectSpotIndex);
                            M2.UI.PushAdditivePage(UIPageKind.Page_BattleFieldSpotInfo, data);
                        }
                    }
                    else
                    {
                        NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NOT_CONTENTS_IN_TIME);
                    }
                }
                else
                {
                    SystemDialogData.Create(M2StrID.BATTLE_FIELD_NEED_GUILD, DialogButtonType.ONE_BUTTON).Show();
                }
                break;

            case StageType.STAGE_HELP:
                {
                    // Help uses the stage-name lock dialog, then opens the friend page on its help
                    // tab and passes along whether it was opened over the battle zone.
                    if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.STAGE_HELP, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                        return;
                    
                    bool isBattleZone = M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;
                    PageFriend.PageData data = new PageFriend.PageData(PageFriend.TabType.HELP_TAB, isBattleZone);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, data);
                }
                break;

            case StageType.STAGE_REVENGE:
                // Revenge checks the lock dialog, then the rank-calculation period, and then opens
                // the rank page on the rob-battle tab.
                if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.ROB_BATTLE, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
                    return;
                if (player.IsCalculateRankTime(true, stageType))
                    return;

                M2.UI.PushAdditivePage(UIPageKind.Page_Rank, new PageRank.PageData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_BATTLE, true, true));
                break;

            // Both party types are accepted but take no action.
            case StageType.STAGE_PARTY_SAMEFLOOR:
            case StageType.STAGE_PARTY_RANDOMFLOOR:
                    break;
        }
    }

    #region 파티생성

    private void RealtimeMatchCreatePartyRoomAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket packet = recvedPacket as CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket;
        // This answer counts as success on NONE rather than SUCCEEDED; a missing room info only
        // logs an error.
        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            if(packet.PartyPvpRoomDataInfo == null)
            {
                Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
            }
            else
            {
                // The received room data becomes realtime page data for the party setting page.
                PagePartySetting.RealTimeBattlePageData pageData = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(packet.PartyPvpRoomDataInfo);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
            }
        }
    }

    #endregion 파티생성

    /// <summary>
    /// 매칭 성공시 메시지처리됨
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket)
    {
        // Matching has started, so this selection page is closed.
        M2.UI.PopAdditivePage(UIPageKind.Page_QuickPVPSelect);
    }

    private void RealtimeMatchRegisterCancelAnsPacketHandler(PacketBase recvedPacket)
    {
        // Resets the recycling list's child items after a cancelled registration.
        RecyclingContent.ResetChild();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject obj) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.QUICK_MATCHING_TITLE, StringType.UI);
        }
    }

    #region 전장 선택
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Batched answer to the random battlefield request; only its select-random result is
        // handled.
        CGPacket.GCRequestAnsPacket packet = recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            PacketBase refPacket = packet.ResultList[i];
            switch (refPacket.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_SelectRandomBattleFieldAnsPacketId:
                    // 전장 선택(랜덤)
                        SelectRandomBattleFieldAnsPacketHandler(refPacket);
                    break;
            }
        }
    }

    private void SelectRandomBattleFieldAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCSelectRandomBattleFieldAnsPacket packet = recvedPacket as CGPacket.GCSelectRandomBattleFieldAnsPacket;
        // An already-selected answer is treated like success, so both re-enter the battlefield
        // flow.
        if (packet.ErrorCode == ContentsErrorCode.SUCCEEDED || packet.ErrorCode == ContentsErrorCode.ALREADY_SELECTED_BATTLE_FILED)
        {
            OnClickShortCutQuickMatch(StageType.STAGE_BATTLEFIELD);
        }
    }
    #endregion 전장 선택
}
