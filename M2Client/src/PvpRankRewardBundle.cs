/*
 * Renders one recycled row of the PvP rank reward list. UpdateWrapContent takes the row's
 * RewardSlotData by index and shows one of three layouts, hiding the other two: an item reward
 * strip, a tier point description, or a single described reward. Reward icons are pooled UISlot
 * instances. The Slots and RewardDescSlot getters create them through SetPool on first use, and
 * OnDisable hands the strip slots back so the next access rebuilds them. SetRewardIcon resolves
 * each reward name to an item, class or land entry and fills one slot and its count label.
 */
using UnityEngine;

public class PvpRankRewardBundle : UIRecyclingUpdater<PagePvpRankRewardInfo>, IUseUIPool
{
    private UISlot[] mSlots;
    private UISlot mRewardDescSlot;

    public UILabel RewardInfo;
    public GameObject RewardRoot;
    public UIGrid RewardSlotGrid;
    public GameObject[] SlotRoot;
    public UILabel[] RewardLabels;

    public GameObject PointInfoRoot;
    public UITexture PointIcon;
    public UILabel PointDesc;

    public GameObject RewardDescRoot;
    public UILabel RewardDescLabel;
    public UILabel RewardDesc;

    /// <summary>
    /// Pools the strip slots lazily, one per SlotRoot entry, so a row that was disabled and freed
    /// gets fresh slots the next time it is drawn.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if(UIPoolExt.IsEmpty(mSlots))
            {
                SetPool();
            }

            return mSlots;
        }
    }

    public UISlot RewardDescSlot
    {
        get
        {
            if (mRewardDescSlot == null)
            {
                SetPool();
            }

            return mRewardDescSlot;
        }
    }

    /// <summary>
    /// Fills both the description slot and the strip slots; each getter calls this when its backing
    /// field is empty.
    /// </summary>
    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, PvpRankRewardBundle>(ref mRewardDescSlot, this, RewardDescRoot, SetSlotsPostProcess);
        UIMgr.Instance.SetPools<UISlot, PvpRankRewardBundle>(ref mSlots, this, SlotRoot, SetSlotsPostProcess);
    }

    /// <summary>
    /// Both overloads have the same body, so either pooling call gets a callback of the shape it
    /// takes. Each one only makes sure the slot carries a UIDragScrollView, so dragging on an icon
    /// still scrolls the list.
    /// </summary>
    private void SetSlotsPostProcess(UISlot slot)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }
    
    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    private void OnDisable()
    {
        PointIcon.mainTexture = null;
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        // Valid indices run from 0 to RewardSlotList.Count - 1; any other index makes
        // UpdateWrapContent hide this row.
        if (index < 0 || index >= mPageView.RewardSlotList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            PagePvpRankRewardInfo.RewardSlotData slotData = mPageView.RewardSlotList[index];

            // All three layouts are hidden first so a recycled row never keeps the layout of the
            // data it showed before.
            RewardRoot.SafeSetActive(false);
            PointInfoRoot.SafeSetActive(false);
            RewardDescRoot.SetActive(false);
            if (slotData.SlotType == PagePvpRankRewardInfo.RewardSlotData.RewardSlotType.REWARD)
            {
                RewardRoot.SafeSetActive(true);
                RewardInfo.text = slotData.RewardSlotTitle;
                for (int f = 0; f < Slots.Length; f++)
                {
                    // Slots past the end of the reward list are hidden and their labels cleared;
                    // with 2 rewards and 4 slots, slots 2 and 3 end up hidden.
                    if (slotData.RewardItemList.Length <= f)
                    {
                        Slots[f].gameObject.SetActive(false);
                        RewardLabels[f].text = string.Empty;
                        continue;
                    }

                    SetRewardIcon(Slots[f], slotData.RewardItemList[f], RewardLabels[f], (int)slotData.RewardCountList[f]);
                }
                // Repositioned after the visibility changes so the grid packs the visible slots
                // together.
                RewardSlotGrid.RepositionImmediately();
            }
            else if (slotData.SlotType == PagePvpRankRewardInfo.RewardSlotData.RewardSlotType.POINT_INFO)
            {
                PointInfoRoot.SafeSetActive(true);
                RewardInfo.text = slotData.RewardSlotTitle;

                GUIHelper.SetPointTexture(PointIcon, slotData.TierPointType);
                PointDesc.text = slotData.RankDesc;
            }
            else if (slotData.SlotType == PagePvpRankRewardInfo.RewardSlotData.RewardSlotType.REWARD_DESC)
            {
                // A description row with no rewards stays fully hidden; otherwise only its first
                // reward and first count are shown.
                if (slotData.RewardItemList.Length > 0)
                {
                    RewardDescRoot.SetActive(true);
                    RewardInfo.text = slotData.RewardSlotTitle;

                    SetRewardIcon(RewardDescSlot, slotData.RewardItemList[0], RewardDescLabel, (int)slotData.RewardCountList[0]);
                    RewardDesc.text = slotData.RankDesc;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void SetRewardIcon(UISlot slot, string rewardName, UILabel label, int rewardCount)
    {
        // An empty or zero reward name hides the slot and blanks its count label.
        if (rewardName.IsNullOrEmtpyOrZero())
        {
            slot.gameObject.SetActive(false);
            label.text = string.Empty;
            return;
        }

        slot.gameObject.SetActive(true);
        GUIHelper.UpdateLabelByStringNumberFormat(label, M2Util.OutputString(M2StrID.PAGE_RANKREWARD_REWARDCOUNT), rewardCount);

        SytaVia.RewardType type = GItemHelper.GetRewardType(rewardName);
        if (type == SytaVia.RewardType.ITEM)
        {
            Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(rewardName);
            slot.SetItemByItemTableData(itemTableData);
            slot.SafeGetComponent<UIDragScrollView>();
            // The press handler captures this item's table data, so holding the icon opens an item
            // tooltip for that table ID.
            slot.Listener.onPress = delegate(GameObject obj, bool state) { M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)itemTableData.ID, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID)); };
        }
        else if (type == SytaVia.RewardType.CLASS)
        {
            NPC_Class_Data classTableData = M2TableDB.NPC_Class.GetDataByCLASS(rewardName);
            // Class rewards are drawn from a storage record built from the class table ID.
            M2Client.NpcStorageData npcData = new M2Client.NpcStorageData((int)classTableData.ID);

            slot.SetClassByClassData(npcData);
        }
        else if (type == SytaVia.RewardType.LAND)
        {
            int tableId;
            // Land rewards carry a numeric land table ID as their name; the land entry's NAME is
            // then used to fetch the item shown in the slot.
            if (int.TryParse(rewardName, out tableId))
            {
                Land_Data landData = M2TableDB.Land.GetDataByID(tableId);
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(landData.NAME);
                slot.SetItemByItemTableData(itemData);
            }
        }

        // Each reward that reaches this point is sized to 86 by 86, whatever its type.
        slot.SetSize(86, 86);
    }
}
