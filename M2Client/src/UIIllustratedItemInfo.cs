/*
 * Shows the detail panel for one item table entry. SetItem loads the item row, paints a pooled
 * slot and labels, lays out the main stats, and fills SubStatList and ClassList, then opens the
 * stat tab. Those two lists are read by the row updaters that hold this panel as ItemInfo. The
 * tabs switch between two recycling contents. mResetPosition decides whether the shown content is
 * re-sorted or only has its children reset. SetConfirmButton sets the confirm button's handler and
 * label, and disables it when dimmed.
 */
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class UIIllustratedItemInfo : UseUIPool
{
    UISlot mSlot;
    public UIEventListener CloseButton;

    public GameObject SlotRoot;
    public UILabel ItemName;
    public UIItemRarityIcon RarityIcon;
    public UIItemRarityIcon EquipableClassIcon;
    public GameObject ItemCategoryInfo;
    public UILabel ItemCategoryInfoLabel;

    public UISimpleTab SimpleTabStat;
    public UISimpleTab SimpleTabClass;

    public UIButton ConfirmButton;
    public UIEventListener ConfirmButtonListener;
    public UILabel ConfirmButtonLabel;
    public UIEventListener.VoidDelegate OnClickEquip;
    public UIEventListener.VoidDelegate OnClickUnequip;

    public GameObject MainStatRoot;
    public UILabel MainStatInfo;
    public GameObject[] MainStatRoots;
    public UILabel[] MainStatNames;
    public UILabel[] MainStatValues;

    public GameObject SubStatInfoRoot;

    public UIRecyclingContent SubStatRecyclingContent;
    public UIRecyclingContent ClassRecyclingContent;

    /// <summary>
    /// Each entry holds the stat name text as Key. Its Value holds the value text and the stat
    /// rarity as an int.
    /// </summary>
    public List<KeyValuePair<string, KeyValuePair<string, int>>> SubStatList = new List<KeyValuePair<string, KeyValuePair<string, int>>>();
    /// <summary>
    /// Each entry pairs an equip limit type with a class name, as read by the class list rows.
    /// </summary>
    [NonSerialized] public List<KeyValuePair<EquipLimitType, string>> ClassList = new List<KeyValuePair<EquipLimitType, string>>();
    /// <summary>
    /// Set true by SetItem so the next tab entry re-sorts its content instead of only resetting
    /// children.
    /// </summary>
    bool mResetPosition = false;

    public GameObject StatRoot;
    public GameObject ClassRoot;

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
        // Once the pool call has filled mSlot, Slot returns it directly, and the protect, select
        // and dimmed flags start cleared.
        UIMgr.Instance.SetPool<UISlot, UIIllustratedItemInfo>(ref mSlot, this, SlotRoot.transform);
        Slot.SetProtect(false);
        Slot.SetSelect(false);
        Slot.SetDimmed(false);
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    void Awake()
    {
        // Handlers are wired once in Awake; the tab handlers only call OnEnterTab.
        CloseButton.onClick = OnClickCloseButton;

        SimpleTabStat.EventListener.onClick = OnClickStatTab;
        SimpleTabClass.EventListener.onClick = OnClickClassTab;
    }

    /// <summary>
    /// isFromGoods picks the equip handler and label, otherwise unequip. When dimmed, the handler
    /// is cleared and the button disabled, whatever isFromGoods was.
    /// </summary>
    public void SetConfirmButton(bool isFromGoods, bool dimmed)
    {
        if (isFromGoods)
        {
            ConfirmButtonListener.onClick = OnClickEquip;
            ConfirmButtonLabel.text = M2Util.OutputString(M2StrID._EQUIP_LABEL, StringType.UI);
        }
        else
        {
            ConfirmButtonListener.onClick = OnClickUnequip;
            ConfirmButtonLabel.text = M2Util.OutputString(M2StrID.POPUP_UNEQUIP_LABEL, StringType.UI);
        }

        if (dimmed)
        {
            ConfirmButtonListener.onClick = null;
            ConfirmButton.SetState(UIButtonColor.State.Disabled, true);
            ConfirmButton.isEnabled = false;
        }
        else
        {
            ConfirmButton.SetState(UIButtonColor.State.Normal, true);
            ConfirmButton.isEnabled = true;
        }
    }

    public void SetItem(int itemTableID)
    {
        // The panel activates itself, so SetItem can be called on a hidden panel.
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableID);
        Slot.SetItemByItemTableData(itemData, 0);
        Slot.Key = itemTableID;

        //아이템의 중요 장비인지를 판단해서 레어리티를 다시 설정하여 준다.
        ItemRarity itemRarity = ItemRarity.NONE;
        // Rarity is not read from the item: SS when the equip type takes part in stats, NONE
        // otherwise. The same value drives the slot, rarity icon and name colour.
        if (GIllustratedHelper.IsInvolvedInStat(M2EnumHelper.ToEnumFast<ItemEquipType>(itemData.EQUIP_TYPE)))
        {
            itemRarity = ItemRarity.SS;
        }
        else
        {
            itemRarity = ItemRarity.NONE;
        }
        Slot.SetItemRarity(itemRarity);

        // 아이템 정보 설정
        GUIHelper.UpdateRarityIcon(itemRarity, RarityIcon);
        GUIHelper.UpdateEquipableItemByEquipLimitType(itemTableID, EquipableClassIcon);
        GUIHelper.UpdateEquipableClassTabLabelInfo(itemTableID, SimpleTabClass.Label);
        GUIHelper.UpdateItemStringLabel(ItemName, itemData);
        GUIHelper.UpdateLabelColorByRarity(ItemName, itemRarity);
        
        // The category row is hidden when the description id is null, empty or zero.
        if (itemData.UI_CATEGORY_DESC.IsNullOrEmtpyOrZero())
        {
            ItemCategoryInfo.SetActive(false);
        }
        else
        {
            ItemCategoryInfo.SetActive(true);
            ItemCategoryInfoLabel.text = M2Util.OutputString(itemData.UI_CATEGORY_DESC, StringType.ITEM);
        }

        // 스탯 정보 설정
        for (int i = 0; i < MainStatRoots.Length; ++i)
        {
            // All main stat rows are hidden first so rows from a previously shown item do not
            // remain.
            MainStatRoots[i].SetActive(false);
        }

        // Stays true until the first stat with a valid table row has been placed in the first
        // slot.
        bool foundMainStat = true;
        string mainStatGroupName = itemData.MAIN_STAT_GROUP;
        Item_Stat_Group_Data statGroupTable = M2TableDB.Item_Stat_Group.GetDataByNAME(mainStatGroupName);
        int validStatCount = 0;
        // Counts non-empty entries in the group. The loop below skips the same empty entries.
        for (int i = 0; i < statGroupTable.STAT_.Length; ++i)
        {
            if (statGroupTable.STAT_[i].IsNullOrEmtpyOrZero())
            {
                continue;
            }

            // This count includes entries whose stat lookup later fails, since it checks only the
            // group entry.
            ++validStatCount;
        }

        //게임에서는 중요 장비 중 스탯이 2개인 장비가 없으면 7항목으로 표시하여주고 있다.
        // 그래서 아이템 도감도 해당 부분의 개발 완료 전까지는 한 줄로 표시가 되도록 처리를 하여 놓았다.
        string[] statName = new string[2];
        string[] statValue = new string[2];

        // Example: group entries A, empty, B, C, where A has no STAT2, give slot 0 = A and slot 1
        // = B, and C is never read. If A had STAT2, its second part would fill slot 1 and B would
        // be skipped.
        for (int i = 0; i < statGroupTable.STAT_.Length; ++i)
        {
            string statName_ = statGroupTable.STAT_[i];
            if (statName_.IsNullOrEmtpyOrZero())
            {
                continue;
            }
            Item_Stat_Data statTable = M2TableDB.Item_Stat.GetDataByNAME(statName_);
            // Stats whose lookup returns an ID of zero or less are skipped and take no slot.
            if(0 < statTable.ID)
            {
                if(foundMainStat)
                {
                    foundMainStat = false;
                    statName[0] = GStatHelper.GetStatTypeString(statTable);
                    statValue[0] = GIllustratedHelper.GetMainStatValueString(statTable, false, (int)itemData.GRADE);

                    if (false == statTable.STAT2.IsNullOrEmtpyOrZero())
                    {
                        statName[1] = GStatHelper.GetStatTypeString(statTable, true);
                        statValue[1] = GIllustratedHelper.GetMainStatValueString(statTable, true, (int)itemData.GRADE);
                        break;
                    }

                }
                else
                {
                    statName[1] = GStatHelper.GetStatTypeString(statTable);
                    statValue[1] = GIllustratedHelper.GetMainStatValueString(statTable, false, (int)itemData.GRADE);
                    break;
                }
            }
        }

        // Exactly one valid entry uses the row layout and more than one uses the single formatted
        // label. With zero, both are hidden.
        MainStatRoot.SetActive(validStatCount == 1);
        MainStatInfo.SafeSetActive(validStatCount > 1);

        // 게임에서는 중요 장비 중 스탯이 2개인 장비가 없으면 7항목으로 표시하여주고 있다.
        // 그래서 아이템 도감도 해당 부분의 개발 완료 전까지는 한 줄로 표시가 되도록 처리를 하여 놓았다.
        if (validStatCount > 1)
        {
            // Both slots go into one formatted string, so slot 1 must be filled whenever more than
            // one entry was counted.
            MainStatInfo.text = M2Util.OutputStringFormat(M2StrID.PAGE_ILLUSTRATION_MAIN_STAT_INFO, statName[0], statValue[0], statName[1], statValue[1]);
        }
        else
        {
            // In the row layout, one entry that has STAT2 still fills both slots and shows two
            // rows. MainStatRoots, MainStatNames and MainStatValues need at least two entries.
            for (int i = 0; i < statName.Length; ++i)
            {
                if (statName[i].IsNullOrEmtpyOrZero())
                {
                    continue;
                }

                MainStatRoots[i].SetActive(true);
                MainStatNames[i].text = statName[i];
                MainStatValues[i].text = statValue[i];
            }
        }

        // Cleared on each call so sub stats from the previous item do not build up.
        SubStatList.Clear();
        if (false == itemData.SUB_STAT_GROUP_U.IsNullOrEmtpyOrZero())
        {
            Item_Stat_Group_Data statGroupData = M2TableDB.Item_Stat_Group.GetDataByNAME(itemData.SUB_STAT_GROUP_U);
            for (int i = 0; i < statGroupData.STAT_.Length; ++i)
            {
                string statId = statGroupData.STAT_[i];
                if (statId.IsNullOrEmtpyOrZero())
                {
                    continue;
                }

                Item_Stat_Data itemStat = M2TableDB.Item_Stat.GetDataByNAME(statId);
                if (0 < itemStat.ID)
                {
                    string optionText = GStatHelper.GetStatTypeString(itemStat);
                    // SUB_G is indexed by grade minus one: grade 1 reads index 0. The item grade
                    // must be at least 1 and within SUB_G's length.
                    string optionValue = GItemHelper.GetSubStatValueString(itemStat, itemStat.SUB_G[(int)itemData.GRADE - 1]);
                    M2Int rarity = itemStat.RARITY;
                    SubStatList.Add(new KeyValuePair<string, KeyValuePair<string, int>>(optionText, new KeyValuePair<string, int>(optionValue, (int)rarity)));
                }
            }
        }

        // The sub stat section is shown only when at least one sub stat was found.
        SubStatInfoRoot.SetActive(SubStatList.Count > 0);

        ClassList.Clear();
        // The list is replaced by the helper's list, which the class rows then read through
        // ItemInfo.
        ClassList = GItemHelper.GetEquipableClassNameList(itemData);

        // A new item always opens on the stat tab with a forced re-sort.
        mResetPosition = true;
        OnEnterTab();
    }

    void SetScrollView(bool isStatView)
    {
        if (isStatView)
        {
            StatRoot.SetActive(true);
            ClassRoot.SetActive(false);
            // The stat and class contents are handled the same way: the chosen root is shown, then
            // re-sorted when mResetPosition is set, or else has its children reset.
            if (mResetPosition)
            {
                //데이터 변경이 있을 경우 재정렬을 시킨다.
                SubStatRecyclingContent.SortAlphabetically();
            }
            else
            {
                SubStatRecyclingContent.ResetChild();
            }
        }
        else
        {
            StatRoot.SetActive(false);
            ClassRoot.SetActive(true);
            if (mResetPosition)
            {
                //데이터 변경이 있을 경우 재정렬을 시킨다.
                ClassRecyclingContent.SortAlphabetically();
            }
            else
            {
                ClassRecyclingContent.ResetChild();
            }
        }
    }

    void OnEnterTab(bool isStatView = true)
    {
        // The default opens the stat tab. Each tab swaps its own select and deselect objects.
        if (isStatView)
        {
            SimpleTabStat.Select.SetActive(true);
            SimpleTabStat.Deselect.SetActive(false);
            SimpleTabClass.Select.SetActive(false);
            SimpleTabClass.Deselect.SetActive(true);
        }
        else
        {
            SimpleTabStat.Select.SetActive(false);
            SimpleTabStat.Deselect.SetActive(true);
            SimpleTabClass.Select.SetActive(true);
            SimpleTabClass.Deselect.SetActive(false);
        }

        SetScrollView(isStatView);
    }

    void OnClickCloseButton(GameObject obj)
    {
        // Closing only hides the panel; the slot and lists stay as they are.
        gameObject.SetActive(false);
    }
    
    void OnClickStatTab(GameObject obj)
    {
        OnEnterTab();
    }

    void OnClickClassTab(GameObject obj)
    {
        OnEnterTab(false);
    }
}
