/*
 * Shows the bingo accumulate reward page: the event banner fetched from the web, progress as
 * claimed sets over total rewards, and the main reward in a pooled slot. Clicking the slot
 * requests the accumulate reward if the player may claim it, and pressing it opens an item
 * tooltip. UpdateUI rebuilds RewardList, which both handlers read, so it has to run after the
 * player's bingo data changes.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;
using Debug = System.Diagnostics.Debug;
using M2Share;

public class UIBingoAccumulateReward : UseUIPool
{
    public UIRecyclingContent RecyclingContent;
    public UITexture MainItemTexture;
    public GameObject Spinner;
    public UILabel MainItemName;
    public GameObject SlotLayout;
    public UILabel ProgressLabel;

    [System.NonSerialized]
    public List<BingoRewardInfo> RewardList = new List<BingoRewardInfo>();

    private UISlot mSlot;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }

            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIBingoAccumulateReward>(ref mSlot, this, SlotLayout);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    public void UpdateUI(bool resetScroll)
    {
        ICBingoEventInfo eventInfo = Player.Instance.BingoEventInfo;

        if (eventInfo != null)
        {
            // One callback shows the spinner and the other hides it around the image load.
            GUIHelper.LoadWebTexture(GUIHelper.WebTextureType.BingoEvent, MainItemTexture, eventInfo.ImageURL, gameObject, () =>
            {
                Spinner.SetActive(true);
            }, 
            () =>
            {
                Spinner.SetActive(false);
            }, true);

            // Replaced on each call; the press handler searches this list.
            RewardList = Player.Instance.GetSortedBingoRewardItem();

            int curCount = Player.Instance.BingoAccumulateRewardCompleteSet.Count;
            int maxCount = eventInfo.BingoRewardItem.Count;
            // E.g. 3 claimed of 10 rewards passes 3 and 10 to the format string.
            ProgressLabel.text = M2Util.OutputStringFormat(M2StrID.BINGO_ACCUMULATE_PROGRESS, curCount, maxCount);

            // If the main reward key is not in the list, the slot and name keep their previous
            // content.
            if (RewardList.Exists(obj => obj.Key == eventInfo.MainRewardKey))
            {
                BingoRewardInfo info = RewardList.Find(obj => obj.Key == eventInfo.MainRewardKey);
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(info.Value.RewardItemId);

                // Reward keys are numeric strings. The parsed number becomes the slot key and is
                // later sent as the accumulate count.
                Slot.Key = int.Parse(info.Key);
                Slot.SetItemByItemTableData(itemData, info.Value.RewardAmount);
                MainItemName.text = M2Util.OutputString(itemData.STRING, StringType.ITEM);

                Slot.Listener.onClick = OnClickAccumulateReward;
                Slot.Listener.onPress = OnItemSlotPressed;

                // Already claimed rewards are dimmed and their name drawn at half alpha.
                bool getAccumulate = Player.Instance.BingoAccumulateRewardCompleteSet.Contains((int)Slot.Key);
                Slot.SetDimmed(getAccumulate);

                if (getAccumulate)
                {
                    MainItemName.alpha = 0.5f;
                }
                else
                {
                    MainItemName.alpha = 1f;
                }
            }
        }
        else
        {
            // With no event, the labels are cleared and the spinner hidden.
            MainItemName.text = string.Empty;
            ProgressLabel.text = string.Empty;
            Spinner.SetActive(false);
        }

        // resetScroll re-sorts the recycling list; otherwise only its children are refreshed.
        if (resetScroll)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }

    public void OnClickAccumulateReward(GameObject go)
    {
        UISlot slot = go.GetComponent<UISlot>();
        int accumulateCount = (int)slot.Key;

        // The request is sent only when the player helper allows this count.
        if (Player.Instance.CanReciveBingoAccumulateReward(accumulateCount))
        {
            CGBingoRewardReqPacket packet = new CGBingoRewardReqPacket
            {
                EventId = Player.Instance.BingoEventId,
                RewardType = BingoRewardType.ACCUMULATE,
                BingoAccumulateCount = accumulateCount
            };

            M2Network.GGameServer.Instance.Send(packet);
        }
    }

    public void OnItemSlotPressed(GameObject go, bool state)
    {
        UISlot slot = go.GetComponent<UISlot>();

        // The slot key is turned back into a string to match the reward's key.
        if (RewardList.Exists(obj => obj.Key == slot.Key.ToString()))
        {
            BingoRewardInfo rewardInfo = RewardList.Find(obj => obj.Key == slot.Key.ToString());
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardInfo.Value.RewardItemId);

            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(go, Player.Instance, (int)itemData.ID, state));
        }
    }
}
