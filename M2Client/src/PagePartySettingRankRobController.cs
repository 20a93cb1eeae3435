/*
 * Drives the party setting page for a rank-rob battle against a chosen target rank.
 * SetPageControllerData stores the stage, spot, target rank and the target list deadline from the
 * page data, so it has to run before BattleStageStart. BattleStageStart stops early if the rank
 * time check fires or the deadline has passed. Otherwise it sends a deck update, and HandlePacket
 * passes that reply to UpdateDeckAnsPacketHandler. Only on success does that handler record the
 * target rank, send the start request, start the game and save the party setting.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;

public class PagePartySettingRankRobController : PagePartySettingPvpBaseController
{
    /// <summary>
    /// Target rank taken from the page data; it is recorded on the player and sent in the start
    /// request once the deck update succeeds.
    /// </summary>
    private int                         mTargetRank;
    /// <summary>
    /// Deadline for the target list; MinValue is earlier than any current time, so without rank-rob
    /// page data BattleStageStart always takes the expired path.
    /// </summary>
    private DateTime mTargetKeepTime = DateTime.MinValue;
    public PagePartySettingRankRobController()
    {
    }
    //-----------------------------------------------------------------------
    public override void SetPageControllerData( PageBaseData pageData )
	{
        // Common reset and default setup run first, and the rank-rob values below are then written
        // on top of them.
        ResetPageControllerData();
        SetPageContorllerDefaultData( pageData );

        // 인자로 넘어오는 값 처리
        PagePartySetting.RankRobBattlePageData checkData = pageData as PagePartySetting.RankRobBattlePageData;
		if( checkData != null )
		{
            int stageid = checkData.StageId;
            Spot_Data spot_data = GStageHelper.GetSpotTableData(stageid);
            // The spot id changes only when the table lookup finds a row; otherwise it keeps its
            // previous value.
            if (spot_data != null)
            {
                this.mPagePartySettingSpotId = (int)spot_data.ID;
            }
            this.mPagePartySettingStageId = checkData.StageId;
            // The stage type is derived from the stage id just stored, so these two assignments
            // must stay in this order.
            this.PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(this.mPagePartySettingStageId);
            this.mTargetRank = checkData.TargetRank;
            this.mTargetKeepTime = checkData.TargetKeepTime;
		}
	}
    //-----------------------------------------------------------------------
    public override List<PagePartySettingBaseController.PartySettingSlotData> GetPartySlotInfoLeftTop()
	{
		// Four info slots for the left-top area, all with true as the third argument; the party
		// buff slot is the only one with a nonzero last argument (95).
		List<PagePartySettingBaseController.PartySettingSlotData>	ret = new List<PagePartySettingBaseController.PartySettingSlotData>();

		ret.Add( new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true, 0, 0 ) );
		ret.Add( new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true, 0, 0 ) );
		ret.Add( new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 95 ) );
		ret.Add( new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0 ) );

		return ret;
	}
    //-----------------------------------------------------------------------
    public override bool CheckStageStartList()
    {
        // The list is cleared first so repeated calls don't pile up entries; CheckStageStart then
        // evaluates exactly these four checks.
        this.mPagePartySettingCheckStartStageList.Clear();
        this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
        return CheckStageStart();
    }
    //-----------------------------------------------------------------------
    public override void SetViewBottomObjectList()
	{
		// Reset, then fill the four bottom objects, then apply them with SetViewBottomObject.
		ResetViewBottomObject();

		mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP );
		mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER );
		mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY );
        mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.START );
		SetViewBottomObject();
	}
    //-----------------------------------------------------------------------
    protected override void SetViewBottomObject_Start()
    {
        // Adds nothing to the base behaviour.
        base.SetViewBottomObject_Start();
    }
    //-----------------------------------------------------------------------
    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // When this check returns true for RANK_ROB, the start is dropped with no dialog and no
        // packet.
        if (Player.Instance.IsCalculateRankTime(true, StageType.RANK_ROB) == true)
        {
            return;
        }


        DateTime now = TimeUtil.GetCurrentDateTime();
        // Expired target list: a one-button dialog is queued, and the deck update is not sent.
        if (mTargetKeepTime < now)
        {
            SystemDialogData data = new SystemDialogData(M2Util.OutputString(M2StrID.POPUP_RANK_ROB_TARGET_LIST_KEEP_TIME_OVER, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                delegate(UnityEngine.GameObject o)
                {
                    // On confirm, the party setting page is closed first, whichever branch
                    // follows.
                    M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
                    // If rank rob is no longer enabled, the rank page is closed too and a second
                    // notice is queued.
                    if (Player.Instance.IsRankRobEnable() == false)
                    {
                        M2.UI.PopAdditivePage(UIPageKind.Page_Rank);
                        SystemDialogData data2 = new SystemDialogData(M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
                        NotifyMgr.Instance.AddNotifyData(data2);
                    }
                    else
                    {
                        // An already open rank page is refreshed in place; otherwise a new one is
                        // pushed.
                        PageRank pageRank = M2.UI.GetAdditivePage(UIPageKind.Page_Rank) as PageRank;
                        if (pageRank != null)
                        {
                            pageRank.RefreshPage(0, true);
                        }
                        else
                        {
                            M2.UI.PushAdditivePage(UIPageKind.Page_Rank);
                        }
                    }


                });
            NotifyMgr.Instance.AddNotifyData(data);
            return;
        }
        // The deck update goes out first; the start request is sent only from its success reply.
        CGUpdateDeckReqPacket testPacket = new CGUpdateDeckReqPacket();
        testPacket.NpcIdList = new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        List<int> pcClassIdList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);
        // Only the first three class ids fill PcDbId0 to PcDbId2 and any further ids are ignored;
        // with fewer than three, the remaining fields are not set by this loop.
        for (int i = 0; i < pcClassIdList.Count; i++)
        {
            if (i == 0)
            {
                testPacket.PcDbId0 = Player.Instance.ConvertPcClassIdToClassDbId(pcClassIdList[i]);
            }
            if (i == 1)
            {
                testPacket.PcDbId1 = Player.Instance.ConvertPcClassIdToClassDbId(pcClassIdList[i]);
            }
            if (i == 2)
            {
                testPacket.PcDbId2 = Player.Instance.ConvertPcClassIdToClassDbId(pcClassIdList[i]);
            }
        }

        
        // The reply is routed to HandlePacket.
        M2Network.GGameServer.Instance.Send(testPacket, HandlePacket, null, null, -1, true);
        
    }
    //-----------------------------------------------------------------------
    private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket mixPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        // The reply carries a list of result packets; only deck-update answers are handled, and
        // any other ids fall through the switch.
        for (int i = 0; i < mixPacket.ResultList.Count; ++i)
        {
            PacketBase packet = mixPacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_UpdateDeckAnsPacketId:
                    {
                        UpdateDeckAnsPacketHandler(packet);
                        break;
                    }

                   
            }
        }
    }
    //-----------------------------------------------------------------------
    private void UpdateDeckAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateDeckAnsPacket packet = recvedPacket as GCUpdateDeckAnsPacket;
        // On any other error code nothing happens, and the page stays open.
        if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            // The target rank is stored before the start request; that request has no reply
            // handler, so the game starts and the setting is saved without waiting for it.
            Player.Instance.SetRankRobTargetRank(mTargetRank);

            CGStartRankRobReqPacket serverRequest = new CGStartRankRobReqPacket();
            serverRequest.TargetRank = mTargetRank;
            serverRequest.StageId = mPagePartySettingStageId;
            M2Network.GGameServer.Instance.Send(serverRequest, null, null, null, -1, true);
            GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, false);
            mPagePartySetting.SavePartySetting();
           
        }
    }


}
