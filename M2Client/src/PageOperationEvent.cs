/*
 * Shows operation events as a list of categories next to a detail view of the selected one. On
 * enable, it loads the sorted event id list from Player and selects the first entry, or -1 if the
 * list is empty. It then draws the categories and the detail view, and if the event table is out
 * of date it requests the table again. Event packets registered in Awake all call Refresh, which
 * reloads the ids and brings SelectIndex back into range. Claiming a reward sends either a
 * detail-check request or a reward request. A successful reward answer redraws the page, reports
 * to the SDK binder and opens the reward list page. SelectIndex and ICOperationEventIds are the
 * shared state that ShowEvent and every handler read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using ICOperationEventInfo = M2Client.ICOperationEventInfo;
using OperationEventInfo = M2Client.OperationEventInfo;

public class PageOperationEvent : PageViewWithPageWindow
{
    public UIRecyclingContent EventCategoryRecyclingContent;
    public UIOperationEventView EventView;
    public UILabel NoEventLabel;

    [NonSerialized]
    public int SelectIndex;
    [NonSerialized]
    public List<int> ICOperationEventIds;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PageOperationEvent;
    }

    public override void OnPostEnable()
    {
        InitEventData();

        if (ICOperationEventIds.Count > 0)
            SelectIndex = 0;
        else
            SelectIndex = -1;

        UpdateCategoryUI(true);
        ShowEvent(true);

        // The page first shows the cached data. The coroutine fetches the table and refreshes only
        // if the data is then up to date.
        if (!TableDataMgr.Instance.IsLatestData(InfoTableType.OPERATION_EVENT))
        {
            StartCoroutine(Co_UpdateOperationTable());
        }
    }

    public override void OnPostDisable()
    {
        // On close, queues an update of the event indicator and clears the web textures cached for
        // operation events.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
        GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.OperationEvent);
    }
    
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return obj => {M2.UI.PopAdditivePage();}; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.OPERATION_EVENT_TITLE, StringType.UI); }
    }

    void Awake()
    {
        // These handlers are registered against this page, and each incoming event packet rebuilds
        // the view through Refresh.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_OperationEventInfoNotifyPacketId, Refresh);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GOPERATIONEVENTUPDATENOT, Refresh);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_OperationEventInfoNotifyPacketId, Refresh);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_OperationEventDetailCheckAnsPacketId, Refresh);

        EventCategoryRecyclingContent.SetCalculateBoundByGrid();
    }

    IEnumerator Co_UpdateOperationTable()
    {
        // The connecting indicator stays up for the whole table request. The view is refreshed
        // only if the table became up to date.
        M2.UI.ShowConnecting(true);

        yield return StartCoroutine(TableDataMgr.Instance.GetInfoTableReader(InfoTableType.OPERATION_EVENT).Co_RequestTable());

        if (TableDataMgr.Instance.IsLatestData(InfoTableType.OPERATION_EVENT))
        {
            Refresh(null);
        }

        M2.UI.ShowConnecting(false);
    }

    private void InitEventData()
    {
        ICOperationEventIds = Player.Instance.GetSortedICOperationEventIdList();
    }

    private void UpdateCategoryUI(bool reposition)
    {
        // true re-sorts the content and resets its position. false only resets the children, so
        // the scroll position is kept.
        if (reposition)
            EventCategoryRecyclingContent.SortAlphabetically();
        else
            EventCategoryRecyclingContent.ResetChild();
    }

    private void ShowEvent(bool resetPosition)
    {
        if (SelectIndex == -1)
        {
            EventView.gameObject.SetActive(false);
            NoEventLabel.SafeSetActive(true);

            return;
        }

        NoEventLabel.SafeSetActive(false);

        ICOperationEventInfo data = Player.Instance.GetICOperationEvent(ICOperationEventIds[SelectIndex]);
        // The id may no longer resolve to an event; in that case the no-event label is shown
        // instead.
        if (data == null)
        {
            EventView.gameObject.SetActive(false);
            NoEventLabel.SafeSetActive(true);
            return;
        }

        EventView.gameObject.SetActive(true);

        EventView.ShowEvent(this, data, resetPosition);
    }
    
    public void OnClickGroup(GameObject obj)
    {
        var group = obj.GetComponent<OperationCategoryBundleData>();
        // Clicks on objects without a category component, or on the category already selected, do
        // nothing.
        if (group == null || SelectIndex == group.Index)
            return;

        SelectIndex = group.Index;

        ShowEvent(true);
        UpdateCategoryUI(false);
    }

    public void OnClickReceive(OperationEventInfo eventData)
    {
        // Only events that are complete and not yet claimed send a request.
        if (eventData.IsRecvReward || !eventData.IsComplete)
            return;

        // Events that need a client check send a detail-check request; all others request the
        // reward directly. Both replies arrive in HandlePacket.
        if (eventData.IsClientCheck())
        {
            M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket packet =
                new M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket();
            packet.EventId = (int)eventData.Id;

            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }
        else
        {
            M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket packet = 
                new M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket();
            packet.EventId = (int)eventData.Id;

            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }
    }

    public void OnClickCharge(GameObject obj)
    {
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_CashShop,
                new PageCashShop.PageData(ShopCategoryType.CASH, 0));
        }
    }

    private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        // The answer batches several results. Each result is routed by its own packet id, and only
        // the reward answer is handled; other ids are skipped.
        M2Share.Packet.CGPacket.GCRequestAnsPacket packet = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;

        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            var responsePacket = packet.ResultList[i];
            int packetId = responsePacket.PacketId;

            switch (packetId)
            {
                // OPERATION EVENT 보상 획득 응답
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_OperationEventRewardAnsPacketId:
                    {
                        OperationEventRewardAnsPacketHandler(responsePacket);
                        break;
                    }
            }
        }
    }

    public void OperationEventRewardAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCOperationEventRewardAnsPacket;

        // Any error code ends handling, with no redraw and no reward page.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
            return;

        UpdateCategoryUI(false);
        ShowEvent(false);

        if (!TableDataMgr.Instance.IsLatestData(InfoTableType.OPERATION_EVENT))
        {
            StartCoroutine(Co_UpdateOperationTable());
        }

        // The claimed event is looked up inside the currently selected category by matching
        // packet.EventId.
        ICOperationEventInfo data = Player.Instance.GetICOperationEvent(ICOperationEventIds[SelectIndex]);
        OperationEventInfo eventInfo = null;

        for (int idx = 0; idx < data.EventInfoList.Count; ++idx)
        {
            if (data.EventInfoList[idx].Id == packet.EventId)
            {
                eventInfo = data.EventInfoList[idx];
                break;
            }
        }

        if (eventInfo == null)
        {
            Debug.LogErrorFormat("do not exsit eventid({0})", packet.EventId);
            return;
        }

        // Reports the completed mission, passing the seconds elapsed since the character was
        // created.
        SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted(MissionType.OPERATION_EVENT,
            eventInfo.Id.ToString(), (int)(TimeUtil.GetDiffPastTime(Player.Instance.CreationTime)).TotalSeconds, 3, 
            eventInfo.EventType.ToString());

        List<IRewardData> rewardList = new List<IRewardData>();

        for (int i = 0; i < eventInfo.RewardInfoList.Count; ++i)
        {
            // Each reward item is stored by table name and turned into its numeric table ID for
            // the reward data.
            var tableData = M2TableDB.Item.GetDataByNAME(eventInfo.RewardInfoList[i].RewardItemId);
            RewardItemData rewardData = new RewardItemData((int)tableData.ID, eventInfo.RewardInfoList[i].RewardAmount);

            rewardList.Add(rewardData);
        }

        // With no rewards, the method returns here, so the reward page, the indicator update and
        // the SDK reward reports all depend on having at least one reward.
        if (rewardList.Count == 0)
            return;

        var title = M2Util.OutputString(M2StrID.OPERATION_EVENT_REWARD_TITLE, StringType.UI);
        var ribbon = M2Util.OutputString(M2StrID.OPERATION_EVENT_REWARD_RIBBON, StringType.UI);
        var content = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_QUEST_LABEL_BY_MAIL, StringType.UI);

        PageRewardList.PageData pageData = new PageRewardList.PageData(rewardList, content, ribbon, title, true);
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);

        for(int i = 0; i < rewardList.Count; ++i)
        {
            SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemId(rewardList[i].GetRewardTableId(), rewardList[i].GetRewardAmount(), MissionType.OPERATION_EVENT.ToString());
        }
    }

    void Refresh(SytaVia.PacketBase recvedPacket)
    {
        InitEventData();
        // Brings the selection back into range: with SelectIndex 4 and 3 ids it becomes 2. If the
        // list is now empty, SelectIndex becomes -1 and the no-event label is shown. A selection
        // of -1 moves to 0 once events exist.
        if (SelectIndex >= ICOperationEventIds.Count)
            SelectIndex = ICOperationEventIds.Count - 1;
        else if (SelectIndex == -1 && ICOperationEventIds.Count > 0)
            SelectIndex = 0;

        EventCategoryRecyclingContent.ResetChild();
        UpdateCategoryUI(false);
        ShowEvent(false);
    }
}
