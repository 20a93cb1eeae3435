/*
 * Shows the dispatch screen, with a recycling list of teams and one of lands; TeamIndex records
 * the team that later actions apply to. Selecting a land opens party setting to start a dispatch.
 * Reward collection, instant completion and cancel all send requests to the game server. Answers
 * are routed by packet id, and a successful one re-sorts both lists to refresh them; a successful
 * end answer also opens the reward page, using the DispatchTableId stored before the request.
 */
using UnityEngine;
using System;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

public class PageDispatch : PageViewWithPageWindow
{
    public const int FIRST_TEAM_TABLEID = 0;

    public UIRecyclingContent TeamRecycling;
    public UIRecyclingContent LandRecycling;

    [NonSerialized]
    public int TeamIndex = 0;
    [NonSerialized]
    public int DispatchTableId = 0;

    public override UIPageKind GetPageKind(){ return UIPageKind.Page_Dispatch_Main; }
    
    public override void OnPostEnable() 
    {
        Initialize();
    }

    public override void OnPostDisable() 
    {
        // Updates the town-map indicators when the page closes, since dispatch state may have
        // changed.
        IndicatorMgr.Instance.UpdateTownMapEnable();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (obj) => { M2.UI.PopAdditivePage(UIPageKind.Page_Dispatch_Main);};
        }
    }

    public override string TitleLabelInfo 
    { 
        get 
        {
            return M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_DISPATCH);
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[]{UIWebHelpKind.GUIDE_DISPATCH_01}; }
    }

    public void Awake()
    {
        // Registers for the start-dispatch answer, which arrives while party setting sits above
        // this page.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_StartDispatchAnsPacketId, ReceiveStartDispatchAnsPackeHandler);
    }

    public void Initialize()
    {
        TeamIndex = 0;
        // Re-sorting both recycling lists is how this page redraws them.
        TeamRecycling.SortAlphabetically();
        LandRecycling.SortAlphabetically();
    }

    public void DispatchSelectTeamAction(int teamIndex)
    {
        TeamIndex = teamIndex;
        TeamRecycling.SortAlphabetically();
        LandRecycling.SortAlphabetically();
    }

    public void DispatchReadyAction(int dispatchTableId)
    {
        DispatchTableId = dispatchTableId;
        // Passes the land and the current team to party setting, which starts the dispatch from
        // there.
        var pageData = PagePartySetting.DispatchPageData.CreateDispatchData(DispatchTableId, TeamIndex);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    public void OnClickDispatchCompleteAction(int cost)
    {
        // Opens a purchase popup whose confirm callback ends the selected team's dispatch
        // instantly.
        PageBuyCustom.CompleteImmediatelyData fastCompleteData = new PageBuyCustom.CompleteImmediatelyData(
            M2Util.OutputString(M2StrID.DISPATCH_INSTANT_POPUP_TITLE),
            M2Util.OutputString(M2StrID.DISPATCH_INSTANT_POPUP_DESC),
            M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING),
            () =>
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);

                // Reads the table id before sending, because EndDispatchAnsPacketHandler passes it
                // to the reward page.
                DispatchTableId = Player.Instance.GetDispatchTableId(TeamIndex); 
                
                // Clears the helper's completed-NPC list before the end request, so the reward
                // page can show this dispatch's NPCs.
                GDispatchHelper.ClearDispatchCompleteNpc();
                CGEndDispatchReqPacket endReq = new CGEndDispatchReqPacket();
                // The team index is sent as a byte and must fit 0 to 255.
                endReq.Index = (byte)TeamIndex;
                endReq.IsInstant = true;
                M2Network.GGameServer.Instance.Send(endReq, HandlePacket);
            },
            ()=>{ return GDispatchHelper.GetDispatchInstantCompletePrice(Player.Instance.GetDispatchLandTime(TeamIndex)); },
            SytaVia.ItemCategory.RUBIT,
            new ValueInfo[]{ new ValueInfo(SytaVia.ItemCategory.RUBIT, cost) });

        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, fastCompleteData);
    }

    public void OnClickDispatchCancel(GameObject obj)
    {
        SystemDialogData cancelDialog = new SystemDialogData(M2Util.OutputString(M2StrID.DISPATCH_CANCEL_MESSAGE), DialogButtonType.TWO_BUTTON,
            DialogType.NORMAL,
            PriorityType.DIALOG_PRIORITY, 
            (func) => 
            { 
                CGCancelDispatchReqPacket cancelReq = new CGCancelDispatchReqPacket(); 
                cancelReq.Index = (byte)TeamIndex; 
                M2Network.GGameServer.Instance.Send(cancelReq, HandlePacket); 
            }, null);
        NotifyMgr.Instance.AddNotifyData(cancelDialog);
    }

    public void OnClickDispatchGetReward(GameObject obj)
    {
        // Stored before sending, for the reward page opened on success.
        DispatchTableId = Player.Instance.GetDispatchTableId(TeamIndex);

        GDispatchHelper.ClearDispatchCompleteNpc();
        CGEndDispatchReqPacket endReq = new CGEndDispatchReqPacket();
        endReq.Index = (byte)TeamIndex;
        endReq.IsInstant = false;
        M2Network.GGameServer.Instance.Send(endReq, HandlePacket);
    }

    /// <summary>
    /// The server answers with a request-answer packet holding a result list; each result is routed
    /// by its id, and ids not listed here are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket reqAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < reqAnsPacket.ResultList.Count; i++)
        {
            PacketBase pack = reqAnsPacket.ResultList[i];
            switch ((CGPacketId)pack.PacketId)
            {
                case CGPacketId.GC_CancelDispatchAnsPacketId:
                    CancelDispatchAnsPacketHandler(pack);
                    break;
                case CGPacketId.GC_EndDispatchAnsPacketId:
                    EndDispatchAnsPacketHandler(pack);
                    break;

            }
        }
    }

    void CancelDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCancelDispatchAnsPacket ansPacket = recvedPacket as GCCancelDispatchAnsPacket;
        // On failure nothing is refreshed.
        if(ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            TeamRecycling.SortAlphabetically();
            LandRecycling.SortAlphabetically();
        }
    }

    void EndDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndDispatchAnsPacket ansPacket = recvedPacket as GCEndDispatchAnsPacket;
        if(ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // ansPacket.Index tells the reward page which team to re-dispatch.
            PageDispatchReward.PageData data = new PageDispatchReward.PageData(ansPacket.RewardItem, DispatchTableId, ansPacket.Index);
            M2.UI.PushAdditivePage(UIPageKind.Page_Dispatch_Reward, data);
            TeamRecycling.SortAlphabetically();
            LandRecycling.SortAlphabetically();
        }
    }

    void ReceiveStartDispatchAnsPackeHandler(PacketBase recvedPacket)
    {
        GCStartDispatchAnsPacket ansPacket = recvedPacket as GCStartDispatchAnsPacket;
        if(ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Closes the party-setting page that sent the start request, then refreshes both
            // lists.
            M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
            TeamRecycling.SortAlphabetically();
            LandRecycling.SortAlphabetically();
        }
    }
}
