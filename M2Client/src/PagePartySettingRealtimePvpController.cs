/*
 * Runs the party setting page for realtime duel matchmaking, linked to the party room info passed
 * in with the page data. Awake registers three server packet handlers: match started, exit answer
 * and reconnect answer. Each handler closes the page through Close(true), which clears the room
 * info, so if OnClosePage runs afterwards it returns without sending an exit request. If the page
 * closes any other way while room info is still set and the game server is connected, OnClosePage
 * sends an exit request carrying the master id. BattleStageStart sends the registration request
 * with the converted class ids and NPC ids, then saves the setting.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;


public class PagePartySettingRealtimePvpController : PagePartySettingPvpBaseController
{
    /// <summary>
    /// Room info from the page data; while it is null, the master id and temp key properties both
    /// read as 0.
    /// </summary>
    private SytaVia.PartyPlayRoomDataInfo mPartyRoomDataInfo;

    public PagePartySettingRealtimePvpController()
    {

    }
    //-----------------------------------------------------------------------
    protected long mMasterPcDbId
    {
        get
        {
            if (mPartyRoomDataInfo != null)
            {
                return mPartyRoomDataInfo.MasterId;
            }
            return 0L;
        }
    }
    //-----------------------------------------------------------------------
    protected int mPartyTempKey
    {
        get
        {
            if (mPartyRoomDataInfo != null)
            {
                return mPartyRoomDataInfo.TempKey;
            }
            return 0;
        }
    }
    //-----------------------------------------------------------------------
    protected override void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchExitPartyAnsPacketId, RealtimeMatchExitPartyAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReconnectAnsPacketId, ReconnectAnsPacketHandler);
    }
    //-----------------------------------------------------------------------
    public override void OnClosePage()
    {
        if (mPartyRoomDataInfo == null)
        {
            return;
        }

        // The master id is read before clearing, because the getter returns 0 once the room info
        // is null.
        long tmpPcDbId = mMasterPcDbId;
        // Cleared before the connection check, so a second call returns early even when no packet
        // was sent.
        mPartyRoomDataInfo = null;

        if (GNetworkHelper.IsConnectedGameServer() == false)
        {
            return;
        }

        CGRealtimeMatchExitPartyReqPacket client = new CGRealtimeMatchExitPartyReqPacket();
        client.MasterPcId = tmpPcDbId;
        M2Network.GGameServer.Instance.Send(client, null, null, null, -1, true);
    }
    //-----------------------------------------------------------------------
    protected void Close(bool withoutPacket)
    {
        // true drops the room info so OnClosePage skips the exit request; false keeps it, so an
        // exit request can still go out.
        if (withoutPacket)
        {
            mPartyRoomDataInfo = null;
        }
        M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
    }
    //-----------------------------------------------------------------------
    public override void SetPageControllerData(PageBaseData pageData)
	{
        ResetPageControllerData();
        SetPageContorllerDefaultData( pageData );

        // 인자로 넘어오는 값 처리
        PagePartySetting.RealTimeBattlePageData checkData = pageData as PagePartySetting.RealTimeBattlePageData;
		if( checkData != null )
		{
            int stageid = checkData.StageId;
            Spot_Data spot_data = GStageHelper.GetSpotTableData(stageid);
            if (spot_data != null)
            {
                this.mPagePartySettingSpotId = (int)spot_data.ID;
            }
            this.mPagePartySettingStageId = stageid;
            this.PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(this.mPagePartySettingStageId);
            this.mPartyRoomDataInfo = checkData.RealTimeBattleInfoData;
		}
	}

    //-----------------------------------------------------------------------
    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        List<int> pcClassList = this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList;
        CGRealtimeMatchRegisterReqPacket client = new CGRealtimeMatchRegisterReqPacket();
        // The stage id is looked up for DUEL and does not use the stage id stored from the page
        // data.
        client.StageId = GPvpBattleHelper.GetRealtimeMatchStageTableId(RealtimeMatchType.DUEL);
        client.PcClassIdList = new List<long>();
        // Every class id is converted and sent, with no fixed slot count.
        for (int i = 0; i < pcClassList.Count; ++i)
        {
            long pcClassDbId = Player.Instance.ConvertPcClassIdToClassDbId(pcClassList[i]);
            client.PcClassIdList.Add(pcClassDbId);
        }
        client.NpcIdList = new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        client.RealtimeMatchType = RealtimeMatchType.DUEL;
        M2Network.GGameServer.Instance.Send(client, null, null, null, -1, true);
        // The setting is saved right after sending, without waiting for a reply.
        mPagePartySetting.SavePartySetting();
    }
    //-----------------------------------------------------------------------
    private void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket)
    {
        // The current NPC list is copied into the pvp helper before the page closes on match
        // start.
        GPvpBattleHelper.SetPvPBattleNpcList(new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList));
        Close(true);
    }
    //-----------------------------------------------------------------------
    private void RealtimeMatchExitPartyAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRealtimeMatchExitPartyAnsPacket ans = recvedPacket as GCRealtimeMatchExitPartyAnsPacket;
        if (ans.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            // A zero key is accepted, and a nonzero key must match this room's key. For example,
            // with a room key of 7, an answer key of 9 is ignored, while 0 or 7 closes the page.
            if (ans.TempKey  != 0 && ans.TempKey != mPartyTempKey)
            {
                return;
            }
            Close(true);
        }
    }
    //-----------------------------------------------------------------------
    private void ReconnectAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReconnectAnsPacket ans = recvedPacket as GCReconnectAnsPacket;
        // A successful reconnect closes the page without sending an exit request.
        if (ans.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            Close(true);
        }
    }
}
