/*
 * Draws one recycled row of a scrolling class icon list. The recycling content first asks
 * IsExistenceContent whether an index has a row, then calls UpdateWrapContent, which shows or
 * hides the row and picks a per-mode updater from IconList.Type. Each updater reads
 * IconList.KeyList, IconList.SelectedKeyList and IconList.PlayerData, and paints one UISlot taken
 * from the UIMgr pool. The slot is fetched the first time Slot is read and released in OnDisable,
 * so a row hidden here gets its slot again on its next read. Focus info is cleared and set again
 * on every update, so a recycled row keeps no markers from its previous index.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public class UIIconListUpdater : UIRecyclingUpdater, IUseUIPool
{
    /// <summary>
    /// Backing field for Slot; passed by ref to the UIMgr pool calls so they can assign it.
    /// </summary>
    UISlot mSlot;

    public UIIconList IconList;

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

    public void SetPool()
    {
        // SetSlotPostProcess is handed to the pool call as its post-process step for the slot.
        UIMgr.Instance.SetPool<UISlot, UIIconListUpdater>(ref mSlot, this, transform, SetSlotPostProcess);
    }

    private void SetSlotPostProcess(UISlot slot)
    {
        // Clicks on the slot go to the owning list's handler, which is not tied to a row index.
        slot.Listener.onClick = IconList.OnClickClassIcon;
        // The return value is unused; the call is made only for the UIDragScrollView component on
        // the slot, which in NGUI passes drags on the slot to the scroll view.
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    private void OnDisable()
    {
        // Hiding a row in UpdateWrapContent also triggers this, so the slot is released and
        // fetched again when the row is next drawn.
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        // Indexes inside KeyList always count as rows. Indexes past it count only through the
        // storage rule below, which pads the list with empty storage slots.
        return (0 <= index && index < IconList.KeyList.Count) || CheckExistenceException(index);
    }

    private bool CheckExistenceException(int index)
    {
        // The padding rule applies only to the NPC storage mode; every other mode stops at
        // KeyList.Count.
        if (IconList.Type == UIIconList.ShowType.NPC_STORAGE)
        {
            if (index < 0)
            {
                return false;
            }
            // Empty storage slots are shown only for the local player's own data.
            if (IconList.PlayerData.IsMine() == false)
            {
                return false;
            }

            // Free capacity, clamped at zero when the dictionary holds more entries than the total
            // size. Example: total 8, stored 5 gives 3; total 4, stored 6 gives 0.
            int emptyNpcStorageSize = Mathf.Max(0, IconList.PlayerData.GetNpcStorageTotalSize() - IconList.PlayerData.NpcStorageDic.Count);

            // This works out to max(total size, stored count). With total 8 and stored 5, indexes
            // 0 to 7 exist, and those past KeyList draw as empty slots.
            int npcStorageSlotSize = IconList.PlayerData.NpcStorageDic.Count + emptyNpcStorageSize;
            if (index < npcStorageSlotSize)
            {
                return true;
            }
        }
        return false;
    }

    public override void UpdateWrapContent(int index)
    {
        // Cleared first so a recycled row carries no focus kinds from the index it showed before.
        UIFocusInfo.RemoveAllFocusInfo(gameObject);

        if (IsExistenceContent(index))
        {
            // The focus value is the one-based position: index 0 is recorded as 1.
            UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_JOB_SLOT, index + 1);

            // key 리스트 있을 때만 처리
            long key = 0;
            // Padding indexes beyond KeyList keep key 0. The storage updater then resets those
            // slots unless NpcStorageDic contains key 0.
            if (index < IconList.KeyList.Count)
            {
                key = IconList.KeyList[index];
            }

            gameObject.SetActive(true);
            //기본적인 버튼의 상태를 활성화로 하고 아래 분기에서 변경 시키게 한다.
            GUIHelper.UpdateButtonEnable(Slot.GetComponent<UIEventListener>(), true);
            // PC modes use keys as int class ids and NPC modes pass the long key as is. A Type
            // with no case here leaves the slot's previous drawing in place.
            switch (IconList.Type)
            {
                case UIIconList.ShowType.PC_INFO:
                    UpdatePcInfo((int)key);
                    break;

                case UIIconList.ShowType.NPC_INFO:
                    UpdateNpcInfo(key, index);
                    break;

                case UIIconList.ShowType.NPC_STORAGE:
                    UpdateNpcStorage(key, index);
                    break;

                case UIIconList.ShowType.PC_PVPDEFENCEPARTY_SETTING:
                    UpdatePcPvpDefencePartySetting((int)key);
                    break;

                case UIIconList.ShowType.NPC_PVPDEFENCEPARTY_SETTING:
                    UpdateNpcPvpDefencePartySetting(key);
                    break;

                case UIIconList.ShowType.NPC_SOULSTONE:
                    UpdateNpcSoulStone((int)key, index);
                    break;
                case UIIconList.ShowType.ILLUSTRATED_PC_INFO:
                    UpdateIllustratedPcInfo((int)key);
                    break;
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void UpdatePcInfo(int key)
    {
        BasePlayer playerData = IconList.PlayerData;
        // Owned classes are drawn from the player's class data. Unowned ones are drawn from the
        // class id with the faction's attribute and shown locked.
        if (playerData.HasPcClassByClassId(key))
        {
            PcClassData classData = playerData.GetPcClassDataByClassId(key);
            Slot.SetClassByClassData(classData);

            // 전직 알리미: PC
            if (playerData.IsGradeUpPcClassByClassId(key) == true)
            {
                UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_JOB_AVAILABLE_GRADEUP_PC_SLOT, key);
            }
            else
            {
                // When no grade-up applies, the same focus kind is recorded with -1 in place of a
                // class id.
                UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_JOB_AVAILABLE_GRADEUP_PC_SLOT, -1);
            }
        }
        else
        { 
            Slot.SetClassByPcClassId(key, GClassHelper.GetPcClassAttributeByFaction(playerData.Faction));
            Slot.SetLock(true);
        }

        bool isSelect = IconList.SelectedKeyList.Contains(key);
        Slot.SetSelect(isSelect);
    }

    void UpdateNpcInfo(long key, int index)
    {
        // This also drops the job slot focus set by UpdateWrapContent, so NPC rows carry only the
        // NPC focus kinds set below.
        UIFocusInfo.RemoveAllFocusInfo(gameObject);

        BasePlayer playerData = IconList.PlayerData;
        if (playerData.HasNpc(key))
        {
            NpcClassData classData = playerData.GetNpcClassData(key);
            NPC_Class_Data classDataTable = M2TableDB.NPC_Class.GetDataByID(classData.ClassId);
            Slot.SetClassByClassData(classData);

            Slot.SetSelect(IconList.SelectedKeyList.Contains(key));
            Slot.SetProtect((bool)classData.IsLock);

            // 파견중
            if (playerData.IsDispatchingNpc(key))
            {
                Slot.SetCenterText(M2Util.OutputString(M2StrID.COMMON_CLASSICON_CENTER_DISPATCHING, StringType.UI));
            }

            //내가 해당 에르윈닌 길드에 보관한 엔피시이면
            if (playerData.IsDispatchingNpc(key) == false &&
                playerData.GetMyGuildShareNpcDbId() == key)
            {
                Slot.SetCenterText(M2Util.OutputString(M2StrID.COMMON_CLASSICON_CENTER_GUILD_SHARE, StringType.UI));
            }

            // 전직 알리미: NPC
            {
                if (playerData.IsGradeUpNpc(key, isFirstGradeUpOnly: true) == true)
                {
                    UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_JOB_AVAILABLE_GRADEUP_NPC_SLOT, index + 1);
                }
            }

            UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_NPC_SLOT, index + 1);
            // Subtracting from long.MaxValue reverses key order: key 100 gives a smaller value
            // than key 50.
            UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_LATEST_NPC_SLOT, long.MaxValue - key);
        }
        else
        {
            // A key the player no longer holds leaves the row visible but with an empty slot.
            Slot.ResetSlot();
        }
    }

    void UpdateNpcStorage(long key, int index)
    {
        // The click handler is assigned again on every update through GUIHelper, in addition to
        // the pool post-process.
        GUIHelper.GetEventListener(Slot.gameObject).onClick = IconList.OnClickClassIcon;
        UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_NPC_STORAGE_SLOT, index + 1);

        BasePlayer playerData = IconList.PlayerData;
        if (playerData.NpcStorageDic.ContainsKey(key))
        {
            NpcStorageData npcStorageData = playerData.GetNpcStorageData(key);
            Slot.SetClassByClassData(npcStorageData);

            //정보 갱신 때 누락 방지
            Slot.SetSelect(IconList.HasSelectedKey(key));
            Slot.SetProtect((bool)npcStorageData.IsLock);
        }
        else
        {
            Slot.ResetSlot();
        }
    }

    void UpdateNpcSoulStone(int key, int index)
    {
        GUIHelper.GetEventListener(Slot.gameObject).onClick = IconList.OnClickClassIcon;
        // The focus value here is the soul stone key, not the row position.
        UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_SOULSTONE_SLOT, key);

        BasePlayer playerData = IconList.PlayerData;
        if (playerData.NpcSoulStoneDic.ContainsKey(key))
        {
            Slot.SetClassByClassData(playerData.GetNpcSoulStoneData(key));

            //정보 갱신 때 누락 방지
            Slot.SetSelect(IconList.HasSelectedKey(key));
        }
        else
        {
            Slot.ResetSlot();
        }
    }

    void UpdateIllustratedPcInfo(int key)
    {
        // Uses default(Faction) instead of the player's faction, and does no ownership or lock
        // check.
        Slot.SetClassByPcClassId(key, GClassHelper.GetPcClassAttributeByFaction(default(Faction)));
        
        bool isSelect = IconList.SelectedKeyList.Contains(key);
        Slot.SetSelect(isSelect);
    }

    void UpdatePcPvpDefencePartySetting(int key)
    {
        // Zero-based place in the selection, or -1 when the class is not selected. It is used only
        // when the class is selected, so a class at place 2 formats CODE_CHARACTER_FORMATION_2.
        int npcOrder = IconList.SelectedKeyList.FindIndex(x => x == key);
        if (IconList.PlayerData.HasPcClassByClassId(key))
        {
            PcClassData classData = IconList.PlayerData.GetPcClassDataByClassId(key);
            bool isSelect = IconList.SelectedKeyList.Contains(key);
            Slot.SetClassByClassData(classData);
            Slot.SetSelect(isSelect);
            // A selected class is drawn dimmed as well as selected.
            Slot.SetDimmed(isSelect);

            if (isSelect)
            {
                string captionText = string.Format("CODE_CHARACTER_FORMATION_{0}", npcOrder);
                Slot.SetCenterText(M2Util.OutputString(captionText, StringType.UI));
            }
        }
        else
        {
            Slot.SetClassByPcClassId(key, GClassHelper.GetPcClassAttributeByFaction(IconList.PlayerData.Faction));
            Slot.SetLock(true);
            Slot.SetDimmed(true);
            // Unowned classes have their button disabled, undoing the enable done in
            // UpdateWrapContent for this row.
            GUIHelper.UpdateButtonEnable(Slot.GetComponent<UIEventListener>(), false);
            UIGuideInfo.SetGuideInfo(Slot.gameObject, UIGuideKind.ICONLIST_PC_CLASS_NOT_ACQUIRE, key);
        }

        // The name is set from the PC class table whether or not the player owns the class.
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(key);
        Slot.SetName(M2Util.OutputString(pcClassData.STRING, StringType.NORMAL));
    }

    void UpdateNpcPvpDefencePartySetting(long key)
    {
        if (IconList.PlayerData.HasNpc(key))
        {
            NpcClassData classData = IconList.PlayerData.GetNpcClassData(key);
            NPC_Class_Data classDataTable = M2TableDB.NPC_Class.GetDataByID(classData.ClassId);
            Slot.SetClassByClassData(classData);
            Slot.SetName(GClassHelper.GetNpcClassName(classData));

            int npcOrder = IconList.SelectedKeyList.FindIndex(x => x == key);
            // Selection comes from the place in SelectedKeyList, which also gives the display
            // order.
            Slot.SetSelect(npcOrder > -1);
            Slot.SetDimmed(false);

            if (npcOrder > -1)
            {
                // Order text is one-based: the first selected NPC shows 1.
                Slot.SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, npcOrder + 1));
            }
            else
            {   // 참전장에 같은 그룹의 엔피시가 있으면 참전시킬 수 없다.
                // Only NPCs that are not selected are checked against the selected list's groups;
                // on a match they are dimmed and get the group text.
                if (IconList.PlayerData.IsEqualNpcGroupByNpcList(key, IconList.SelectedKeyList))
                {
                    Slot.SetDimmed(true);
                    Slot.SetCenterText(M2Util.OutputString(M2StrID.PARTY_NOT_SELECT_EQUAL_GROUP_NPC, StringType.UI));
                }
            }
        }
        else
        {
            Slot.ResetSlot();
            // A missing NPC is shown as an empty, dimmed slot.
            Slot.SetDimmed(true);
        }
    }
}
