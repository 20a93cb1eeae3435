/*
 * Shows one reward entry of a package detail page: item icon, name with amount, description, the
 * condition for getting the reward and, for level conditions, a receive button. The icon slot
 * comes from a pool on the first use of Slot and is wired so that pressing it shows the item
 * tooltip. The receive button sends the game server a reward request for this entry's step.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Share.Packet;
using M2Client;
using M2Network;

public class UIPackageDetailInfoBundleData : UseUIPool
{
    UISlot mSlot;

    public Transform SlotRoot;
    public UILabel Name;
    public UILabel Desc;
    public UILabel ConditionDesc;

    public UILabel ReceiveLabel;
    public UIEventListener ReceiveListener;

    /// <summary>
    /// Creates the pooled slot on first access, so SetData can use Slot without a separate setup
    /// call.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIPackageDetailInfoBundleData>(ref mSlot, this, SlotRoot, SetSlotPostProcess);
    }
    /// <summary>
    /// Runs on the pooled slot: pressing it shows the tooltip, and a UIDragScrollView is requested
    /// so that dragging the slot scrolls the list.
    /// </summary>
    public void SetSlotPostProcess(UISlot slot)
    {
        slot.Listener.onPress = OnPressSlot;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }
    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    public void SetData(PagePackageDetailInfo.PackageDetailInfo data, int productKey)
    {
        Item_Data item_data = data.ItemTableData;
        Slot.ResetSlot();
        Slot.SetIconByItemTableData(item_data);
        // The item table ID is kept in Key; OnPressSlot reads it back for the tooltip.
        Slot.Key = (int)item_data.ID;

        // A count above zero adds the amount to the name; zero or less shows the bare name.
        if (data.Count > 0)
        {
            Name.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_ITEM_NAME_AMOUNT, GItemHelper.GetName(item_data), data.Count);
        }
        else
        {
            Name.text = GItemHelper.GetName(item_data);
        }

        Desc.text = M2Util.OutputString(item_data.STRING_DESC, StringType.ITEM);

        // Picks the condition text by reward type. Instant has none, and both purchase-count types
        // share one text. Looping purchases, character level and town level each have their own
        // text, filled with ConditionValue.
        switch (data.RewardType)
        {
            case PagePackageDetailInfo.PackageRewardType.Instant:
                ConditionDesc.text = string.Empty;
                break;

            case PagePackageDetailInfo.PackageRewardType.PurchaseCount:
            case PagePackageDetailInfo.PackageRewardType.PurchaseBonusByCount:
                ConditionDesc.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_DETAILINFO_PURCHASE_COUNT, data.ConditionValue);
                break;
            case PagePackageDetailInfo.PackageRewardType.PurchaseCountLoop:
                ConditionDesc.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_DETAILINFO_PURCHASE_COUNT_LOOP, data.ConditionValue);
                break;
            case PagePackageDetailInfo.PackageRewardType.PcLevel:
                ConditionDesc.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_DETAILINFO_PC_LEVEL, data.ConditionValue);
                break;
            case PagePackageDetailInfo.PackageRewardType.TownLevel:
                ConditionDesc.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_DETAILINFO_TOWN_LEVEL, data.ConditionValue);
                break;
        }

        // Only level conditions can show a receive button; the description narrows from 410 to 280
        // to make room for it.
        if (data.RewardType == PagePackageDetailInfo.PackageRewardType.PcLevel || data.RewardType == PagePackageDetailInfo.PackageRewardType.TownLevel)
        {
            if (data.ShowReceiveButton)
            {
                Desc.width = 280;
                ReceiveListener.gameObject.SetActive(true);

                // The button is enabled only when this step is not yet received and the level has
                // reached the condition. With ConditionValue 30 and a level of 25, the button
                // shows the receive label but stays disabled.
                bool is_received = Player.Instance.IsReceivedPackageStep(productKey, data.ConditionIndex);
                bool is_enable = !is_received;
                if (is_enable)
                {
                    switch (data.RewardType)
                    {
                        case PagePackageDetailInfo.PackageRewardType.PcLevel:
                            // For character level, the highest class level is the one compared.
                            is_enable = (Player.Instance.GetHighestPcClassLevel() >= data.ConditionValue);
                            break;

                        case PagePackageDetailInfo.PackageRewardType.TownLevel:
                            is_enable = (Player.Instance.TownLevel >= data.ConditionValue);
                            break;
                    }
                }
                GUIHelper.UpdateButtonEnable(ReceiveListener, is_enable, true);

                if (!is_received)
                {
                    ReceiveLabel.text = M2Util.OutputString(M2StrID.PACKAGE_SHOP_RECEIVE_BUTTON, StringType.UI);

                    ReceiveListener.onClick = (obj) =>
                    {
                        M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket packet = new M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket();
                        packet.ProductKey = productKey;
                        // Steps sent to the server start at 1, so ConditionIndex 0 requests step
                        // 1.
                        packet.Step = data.ConditionIndex + 1;
                        GGameServer.Instance.Send(packet);
                    };
                }
                else
                {
                    // A received step shows the complete label; the button is already disabled
                    // here and onClick is not reassigned.
                    ReceiveLabel.text = M2Util.OutputString(M2StrID.PACKAGE_SHOP_RECEIVE_COMPLETE_BUTTON, StringType.UI);
                }
            }
            else
            {
                Desc.width = 410;
                ReceiveListener.gameObject.SetActive(false);
            }
        }
        else
        {
            Desc.width = 410;
            ReceiveListener.gameObject.SetActive(false);
        }
    }

    private void OnPressSlot(GameObject obj, bool state)
    {
        // Reads back the item table ID that SetData stored in Key.
        UISlot slot = obj.GetComponent<UISlot>();
        int item_table_id = (int)slot.Key;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, item_table_id, state, true));
    }
}
