/*
 * Shows dispatch rewards in a recycling list. The reward slot builds (item table id, count) pairs
 * from a dispatch table row, with an experience item first and then the named reward items. Each
 * bundle draws one line of pooled UISlots from those pairs. When the party changes,
 * RefreshInfoSlot sums the combat power of the character slots, picks an experience tier,
 * overwrites the first pair and plays an effect on the experience slot when the amount changes.
 * Pressing a slot shows an item tooltip, looked up through the slot's list index.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;
using SytaVia;

public class UIPartySettingDispatchRewardBundle : UIRecyclingUpdater, IUseUIPool
{
    private UISlot[] mSlots;
    public UISlot[] Slots
    {
        // The pool is built on first access and again after OnDisable has freed it, so callers can
        // always read Slots.
        get
        {
            if (mSlots.IsEmpty())
            {
                SetPool();
            }
            return mSlots;
        }
    }
    public UIPartySettingDispatchRewardSlot DispatchRewardSlot;

    public void SetPool()
    {
        int itemCount = Content.ItemCountPerLine;
        int itemWidthSize = Content.ItemSize;
        int lineCount = 1;
        // One line of ItemCountPerLine slots is pooled and laid out square at ItemSize, with each
        // slot's press routed to DispatchRewardSlot.
        UIMgr.Instance.SetPools<UISlot, UIPartySettingDispatchRewardBundle>(ref mSlots, this, transform, itemCount, SetSlotsPostProcess);

        GUIHelper.SetPositionSlot(itemWidthSize, itemWidthSize, itemCount, lineCount, mSlots, true);
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.Listener.onPress = DispatchRewardSlot.OnPressRewardItem;
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots, null);
    }

    void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        if (DispatchRewardSlot != null)
        {
            // An index counts as content only when it falls within DispatchRewardItemList; without
            // a reward slot, nothing is content.
            if (0 <= index && index < DispatchRewardSlot.DispatchRewardItemList.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public override void UpdateWrapContent(int index)
    {
        gameObject.SetActive(true);

        // Slot i shows data index + i. For example, with 4 slots per line, index 4 and 6 rewards,
        // slots 0 and 1 show entries 4 and 5, while slots 2 and 3 are hidden with Key -1.
        if (IsExistenceContent(index))
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                int data_index = index + i;

                if (IsExistenceContent(data_index))
                {
                    Slots[i].gameObject.SetActive(true);
                    int itemTableId = DispatchRewardSlot.DispatchRewardItemList[data_index].Key;
                    int count = DispatchRewardSlot.DispatchRewardItemList[data_index].Value;

                    Item_Data dispatchRew_data = M2TableDB.Item.GetDataByID(itemTableId);

                    // Equipment always gets count 0. Other items pass their count only when it
                    // exceeds 1, so a single item also gets 0.
                    if (!dispatchRew_data.EQUIP_TYPE.IsNullOrEmtpyOrZero())
                    {
                        count = 0;
                    }

                    Slots[i].SetItemByItemTableData(dispatchRew_data, count > 1 ? count : 0);
                    // The Key is the list index that OnPressRewardItem uses to find the item, and
                    // -1 marks an empty slot.
                    Slots[i].Key = data_index;

                    ItemCategory cate = ItemCategory.NONE;

                    if (GItemHelper.TryGetItemTableCategoryByItemTableName(dispatchRew_data.NAME, out cate))
                    {
                        if (cate == ItemCategory.PCCLASS_EXP)
                        {
                            // Records where the experience item is drawn, so RefreshInfoSlot can
                            // play its change effect on that slot.
                            DispatchRewardSlot.SetExpSlotPos(Slots[i].transform);
                        }
                    }
                }
                else
                {
                    Slots[i].gameObject.SetActive(false);
                    Slots[i].Key = -1;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

public class UIPartySettingDispatchRewardSlot : UIPartySettingInfoSlot
{
    /// <summary>
    /// Entry 0 is always the experience reward, added first by SetDispatchReward and overwritten in
    /// place by SetDispatchRewardExp.
    /// </summary>
    public List<int, int> DispatchRewardItemList = new List<int, int>();
    public UIRecyclingContent RecyclingContent;

    private int DispatchTableId;
    private Transform ExpSlotPos;
    private int ExpTempSave;
    /// <summary>
    /// ExpTempSave is the latest computed experience and ExpSave the last one acknowledged;
    /// comparing them decides whether the change effect plays.
    /// </summary>
    private int ExpSave;

    [System.NonSerialized]
    public Fx ChangeFx;

    private void OnDisable()
    {
        Fx.StopImmediately(ref ChangeFx);
    }

    public override void SetPartySetting(PagePartySetting page)
    {
        base.SetPartySetting(page);

        // The reward panel is placed at the highest depth of the party setting page, so it draws
        // above that page's other panels.
        RecyclingContent.Scroll.panel.depth = SceneSwitchManager.Instance.GetHighestPageDepth(mPagePartySetting);
    }

    public override void Initalize(int stageId, StageType stageType, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
    {
        SetStageInitData(stageId, stageType, stageBossAttribute);
        // The dispatch id is cleared on each init; SetDispatchTableId has to be called afterwards
        // to fill the reward list.
        DispatchTableId = 0;
    }

    public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!gameObject.activeSelf)
            return;
    }
    
    public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!gameObject.activeSelf)
            return;

        int combatPoint = 0;

        foreach (KeyValuePair<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> item in slotList)
        {
            switch (item.Key)
            {
                case PagePartySetting.INFO_SLOT_TYPE.PC_CLASS:
                case PagePartySetting.INFO_SLOT_TYPE.NPC:
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
                case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
                case PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC:
                    UIPartySettingCharListSlot infoSlot = item.Value as UIPartySettingCharListSlot;
                    // Combat power is summed over the character slots only; other info slot types
                    // do not affect the experience tier.
                    combatPoint += infoSlot.GetCombatPower();
                    break;
            }
        }

        // 파견 보상
        SetDispatchRewardExp(combatPoint);

        if (ExpSlotPos != null && ExpTempSave != ExpSave)
        {
            // No effect plays while ExpSave is still 0, so the first computed amount is only
            // recorded; later changes play the level-up effect, after stopping any effect already
            // running.
            if (ExpSave != 0)
            {
                if ((bool)ChangeFx)
                {
                    Fx.StopImmediately(ref ChangeFx);
                }
                ChangeFx = Fx.CreateAndPlay("UI_EFFECT@LEVEL_UP_00", ExpSlotPos, FxUsage.UI);
            }
            ExpSave = ExpTempSave;
        }
    }

    public void SetDispatchTableId(int dispatchTableId)
    {
        DispatchTableId = dispatchTableId;
        SetDispatchReward();
    }
    
    public void SetDispatchReward()
    {
        DispatchRewardItemList.Clear();

        Dispatch_Data ddata = M2TableDB.Dispatch.GetDataByID(DispatchTableId);

        if (ddata == null)
            return;

        
        Item_Data IdataTemp = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.PCCLASS_EXP);

        if (IdataTemp == null)
            return;

        // The first pair takes the base EXP_[0] amount; SetDispatchRewardExp later replaces it
        // with the tier that matches the party.
        DispatchRewardItemList.Add((int)IdataTemp.ID, (int)ddata.EXP_[0]);

        // REWARD_INFO_LIST is split on commas into item table names. Names with no table row are
        // skipped, and every reward that is found gets count 1.
        string[] itemTableNameList = ddata.REWARD_INFO_LIST.Split(',');

        for (int i = 0; i < itemTableNameList.Length; i++)
        {
            Item_Data item_data = M2TableDB.Item.GetDataByNAME(itemTableNameList[i]);
            if (item_data == null)
                continue;

            DispatchRewardItemList.Add((int)item_data.ID, 1);
        }

        RecyclingContent.SortAlphabetically();
    }

    public void SetDispatchRewardExp(int combatPower)
    {
        Dispatch_Data ddata = M2TableDB.Dispatch.GetDataByID(DispatchTableId);

        if (ddata == null)
            return;

        Item_Data IdataTemp = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.PCCLASS_EXP);

        if (IdataTemp == null)
            return;

        int expIndex = 0;

        // Takes the last index whose power threshold is below the party's combat power. For
        // example, with POWER_ {100, 200, 300} and power 250, indexes 0 and 1 match, so EXP_[1] is
        // used; at power 100 or less it stays 0.
        for (int i = 0; i < ddata.POWER_.Length; i++)
        {
            if(ddata.POWER_[i] < combatPower)
                expIndex = i;
        }

        ExpTempSave = (int)ddata.EXP_[expIndex];

        // This relies on SetDispatchReward having already run for the same table id, so index 0
        // exists and holds the experience item.
        DispatchRewardItemList[0] = new KeyValuePair<int, int>((int)IdataTemp.ID, (int)ddata.EXP_[expIndex]);

        RecyclingContent.ResetChild();
    }
    
    public void OnPressRewardItem(GameObject obj, bool state)
    {
        UISlot uiSlot = obj.GetComponent<UISlot>();

        // Hidden slots carry Key -1 and are ignored; other keys index DispatchRewardItemList
        // directly.
        if (uiSlot.Key < 0)
        {
            return;
        }

        M2Int itemTableId = (M2Int)DispatchRewardItemList[(int)uiSlot.Key].Key;

        if (itemTableId == 0)
        {
            return;
        }

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)itemTableId, state, true, DispatchRewardItemList[(int)uiSlot.Key].Value));
    }

    public void SetExpSlotPos(Transform pos)
    {
        ExpSlotPos = pos;
    }
}
