/*
 * Shows the first payment event popup. Pooled reward slots placed at RewardSlotsPos show the
 * player's first-purchase reward items, with counts from row 1 of the Quest_First_Payment table.
 * Pressing a slot shows an item tooltip, the charge button opens the cash shop's cash product
 * category, and the close button or a click outside pops the page. A successful first payment info
 * answer also closes it. The slots go back to the pool when the page is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;

public class PageFirstPaymentEvent : PageView, IUseUIPool
{
    private UISlot[] mRewardSlots;

    public Transform[] RewardSlotsPos;

    public UIEventListener CloseListener;
    public UIEventListener ChargeListener;

    public override UIPageKind GetPageKind() { return UIPageKind.Page_FirstPaymentEvent; }

    public override void OnPostEnable()
    {
        UpdateUI();
    }

    public override void OnPostDisable()
    {
        FreePool();
    }

    public override UIEventListener.VoidDelegate GetDisableAreaDelegate() { return OnClickClose; }

    public UISlot[] RewardSlots { get { if (UIPoolExt.IsEmpty(mRewardSlots)) SetPool(); return mRewardSlots; } }

    public void SetPool()
    {
        UIMgr.Instance.SetPools<UISlot, PageFirstPaymentEvent>(ref mRewardSlots, this, RewardSlotsPos, SetSlotsPostProcess);
    }

    void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.Listener.onPress = OnPressRewardSlot;
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mRewardSlots);
    }

    void Awake()
    {
        PacketHandler.SetPacketHandler(this,
            CGPacketId.GC_FirstPaymentEventInfoAnsPacketId,
            FirstPaymentEventInfoAnsPacketHandler);

        CloseListener.onClick = OnClickClose;
        ChargeListener.onClick = OnClickCharge;

        UIAutoTestButton.SetAutoTestButton(CloseListener, AutoTestSystem.ButtonKind.FIRST_PAYMENT_CLOSE);
    }

    void OnPressRewardSlot(GameObject obj, bool state)
    {
        List<Item_Data> rewardItemList = Player.Instance.GetFirstPurchaseRewardList();

        UISlot slot = obj.GetComponent<UISlot>();
        int index = (int)slot.Key;
        // Key is the reward index set in UpdateUI. Indexes outside the current reward list are
        // ignored, so no tooltip is shown for them.
        if (index < 0 || rewardItemList.Count <= index)
        {
            return;
        }

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)rewardItemList[index].ID, state, true));
    }

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_FirstPaymentEvent);
    }

    void OnClickCharge(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, new PageCashShop.PageData(ShopCategoryType.CASH_SHOP_CASH_PRODUCT, 0, null));
    }

    void UpdateUI()
    {
        Quest_First_Payment_Data data = M2TableDB.Quest_First_Payment.GetDataByID(1);

        List<Item_Data> rewardItemList = Player.Instance.GetFirstPurchaseRewardList();

        // Reward item i is paired with slot i and with count REWARD_VALUE_[i] from the table row.
        // Key stores i so that OnPressRewardSlot can find the item again.
        for (int i = 0; i < rewardItemList.Count; ++i)
        {
            RewardSlots[i].Key = i;
            RewardSlots[i].SetItemByItemTableData(rewardItemList[i], (int)data.REWARD_VALUE_[i]);
        }
    }

    void FirstPaymentEventInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFirstPaymentEventInfoAnsPacket packet = recvedPacket as GCFirstPaymentEventInfoAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            OnClickClose(null);
        }
    }
}
