/*
 * Shows the seven-day cash charge event page and keeps it in step with the server. Enabling the
 * page sends an info request through TimeChecker.SafeProcess and redraws at once. HandlePacket
 * then unpacks each batched answer and passes info, complete and notify results to handlers, each
 * of which redraws the page. OnClickReceive asks the server for one day's reward, and a successful
 * answer opens a reward list page for it. A billing purchase answer, registered in Awake, triggers
 * a fresh info request so the page can reflect a new charge.
 */
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;

public class PageEvent7DayCashCharge : PageViewWithPageWindow
{
    public UILabel MainDescLabel;
    public UILabel SubDescLabel;
    public UILabel PeriodLabel;
    public UIRecyclingContent RewardContent;

    /// <summary>
    /// When OnClickReceive gets a dayId equal to this, it requests the straight-clear reward rather
    /// than a single day's reward.
    /// </summary>
    public const int STRAIGHT_EVENT_BUNDLE_INDEX = 7;

    public override UIPageKind GetPageKind() { return UIPageKind.Page_Event7DayCashCharge; }
    public override void OnPostEnable()
    {
        UpdateEventData();
        UpdateUI();
    }

    public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_TITLE); } }
    public override UIEventListener.VoidDelegate CloseCallback { get { return OnClickClose; } }

    void Awake()
    {
        // Billing answers go to BillingPurchaseAnsPacketHandler through this registration, not
        // through HandlePacket, which only sees replies to requests this page sends itself.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BillingPurchaseAnsPacketId, BillingPurchaseAnsPacketHandler);
    }

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Event7DayCashCharge);
    }

    void UpdateEventData()
    {
        CGEvent7DayCashChargeInfoReqPacket request = new CGEvent7DayCashChargeInfoReqPacket();

        // The answer comes back to HandlePacket. OnPostEnable also calls UpdateUI right after
        // this, so the page draws before the server replies.
        TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_EVENT_7DAY_CASH_CHARGE_LIST, request, HandlePacket);
    }

    void UpdateUI()
    {
        SubDescLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_SUB_DESC);

        // The event window starts at the player's creation time converted to local time and ends
        // seven days later. Both ends use the same date format from the string table.
        string startDate = Player.Instance.CreationTime.ToLocalTime().ToString(M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_EVENT_PERIOD_DATE_FORMAT));
        string endDate = Player.Instance.CreationTime.ToLocalTime().AddDays(7).ToString(M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_EVENT_PERIOD_DATE_FORMAT));
        PeriodLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SWUNG_DASH_PERIOD_FORMAT, startDate, endDate);

        // Row 1 holds the event settings. A non-positive ID is treated as no usable row, so the
        // main description and reward list are left as they were.
        Quest_7day_Cash_Charge_Data data = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);
        if (0 >= data.ID)
        {
            return;
        }

        // The objective value is divided by 100 for display next to the currency symbol, so 1000
        // shows as 10 and 990 as 9.9.
        MainDescLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_MAIN_DESC, Player.Instance.GetCurrencySimbol(), (int)data.EVENT_OBJECTIVE_VALUE_[0] / 100f);

        RewardContent.SortAlphabetically();
    }

    public void OnClickReceive(int dayId)
    {
        CGEvent7DayCashChargeCompleteReqPacket packet = new CGEvent7DayCashChargeCompleteReqPacket();
        // A dayId of 7 sends IsStraightReward true with Day 0. Any other dayId, such as 3, sends
        // IsStraightReward false with Day 3.
        packet.IsStraightReward = (PageEvent7DayCashCharge.STRAIGHT_EVENT_BUNDLE_INDEX == dayId);
        packet.Day = (!packet.IsStraightReward) ? dayId : 0;

        GGameServer.Instance.Send(packet, HandlePacket);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Each reply is a batch. Every packet in it is dispatched by id, and ids not listed below
        // are ignored.
        GCRequestAnsPacket requeastAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < requeastAnsPacket.ResultList.Count; ++i)
        {
            PacketBase packet = requeastAnsPacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_Event7DayCashChargeInfoAnsPacketId:
                    Event7DayCashChargeInfoAnsPacketHandler(packet);
                    break;

                case (int)CGPacketId.GC_Event7DayCashChargeCompleteAnsPacketId:
                    Event7DayCashChargeCompleteAnsPacketHandler(packet);
                    break;

                case (int)CGPacketId.GC_Event7DayCashChargeCompleteNotifyPacketId:
                    Event7DayCashChargeCompleteNotifyPacketHandler(packet);
                    break;
            }
        }
    }

    void Event7DayCashChargeInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEvent7DayCashChargeInfoAnsPacket packet = recvedPacket as GCEvent7DayCashChargeInfoAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI();
        }
    }

    void Event7DayCashChargeCompleteAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEvent7DayCashChargeCompleteAnsPacket packet = recvedPacket as GCEvent7DayCashChargeCompleteAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The page is redrawn first, and then the reward popup is pushed on top of it.
            UpdateUI();

            Quest_7day_Cash_Charge_Data data = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);
            if (0 >= data.ID)
            {
                return;
            }

            int itemCount;
            string itemName;
            string mailTitle;
            if (packet.IsStraightReward)
            {
                itemCount = (int)data.EVENT_STRAIGHT_CLEAR_REWARD_VALUE;
                itemName = data.EVENT_STRAIGHT_CLEAR_REWARD;
                mailTitle = M2Util.OutputString(data.STR_MAIL_STRAIGHT_CLEAR_REWARD, StringType.NORMAL);
            }
            else
            {
                // packet.Day indexes the per-day reward arrays directly, while the mail title
                // shows Day + 1, so Day 0 appears as day 1.
                itemCount = (int)data.EVENT_REWARD_VALUE_[packet.Day];
                itemName = data.EVENT_REWARD_[packet.Day];
                mailTitle = M2Util.OutputStringFormat(data.STR_MAIL_EVENT_REWARD, StringType.NORMAL, (packet.Day + 1));
            }

            string Send = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL);
            string ToolTipTitle = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL_BY_MAIL);

            // The reward item is looked up by name and wrapped in a single-entry list, which is
            // what PageRewardList takes.
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
            RewardItemData rewardItem = new RewardItemData((int)itemData.ID, itemCount);

            List<IRewardData> rewardItemDataList = new List<IRewardData>();
            rewardItemDataList.Add(rewardItem);

            PageRewardList.PageData pageData = new PageRewardList.PageData(rewardItemDataList, mailTitle,
                Send, ToolTipTitle, true, null, -1, -1, true, false);
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
        }
    }

    void Event7DayCashChargeCompleteNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Nothing is read from the notice; it only forces a redraw.
        UpdateUI();
    }

    void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBillingPurchaseAnsPacket packet = recvedPacket as GCBillingPurchaseAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // This request goes straight to the server rather than through TimeChecker, so every
            // successful purchase asks for fresh event info. The answer is handled by
            // HandlePacket.
            CGEvent7DayCashChargeInfoReqPacket request = new CGEvent7DayCashChargeInfoReqPacket();

            GGameServer.Instance.Send(request, HandlePacket);
        }
    }
}
