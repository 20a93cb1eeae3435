/*
 * Manages the NPC part of a party-setup screen. It decides how many NPC slots a stage opens, which
 * slots stay locked until a stage is cleared, and which NPC ids each slot may take. Initalize sets
 * the slot counts, builds PushEnableDataList from the stage's NPC condition, then redraws. Pushes
 * and removals edit InfoSelectList in place and redraw through RefreshCharListSlot.
 * PushEnableDataList is read as consecutive runs of slot indices, each with its own pick rule, and
 * both the push checks and the slot captions use it. Auto setup hands pick options, a break-group
 * filter and a combat-power ordering to GClassHelper.GetNpcPickList.
 */
using SytaVia;
using M2Client;
using M2Share;
using System;
using System.Collections.Generic;
using UnityEngine;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;


public class UIPartySettingNpcInfoSlot : UIPartySettingCharListSlot
{
    /// <summary>
    /// Depth is raised to the page's highest depth in SetPartySetting, so the attribute arrows draw
    /// above the slots.
    /// </summary>
    public UIPanel ArrowPanel;
    /// <summary>
    /// Indexed by slot index, the same way as Slots, so it needs an entry for every slot that can
    /// show an NPC.
    /// </summary>
    public UISprite[] Arrows;
    /// <summary>
    /// Set to NPC in Initalize and passed into every pick option this class builds.
    /// </summary>
    protected GClassHelper.NPC_PICK_TYPE mPickType;

    /// <summary>
    /// Consecutive runs of slot positions; each entry's Count covers the next Count indices. It is
    /// built with normalPush false, so slots past the conditional run have no entry and accept any
    /// id.
    /// </summary>
    public List<GClassHelper.NpcPickOption> PushEnableDataList = new List<GClassHelper.NpcPickOption>();
    /// <summary>
    /// Number of slot widgets RefreshCharListSlot keeps visible; unlike OpenSlotCount, locked slots
    /// are not subtracted from it.
    /// </summary>
    private int mEmptySlotCount ;

    public override void SetPartySetting(PagePartySetting page)
    {
        base.SetPartySetting(page);
        // Arrows are drawn from this panel, so it must sit above every other panel of the party
        // page.
        ArrowPanel.depth = SceneSwitchManager.Instance.GetHighestPageDepth(mPagePartySetting);
    }

    public override void Initalize(int stageId, StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<long, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
    {
        // The StageType and mStageData checks below depend on the values SetInitData stores, so it
        // must run first.
        SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);

        if (StageType == StageType.BOSS_GAUNTLET)
        {
            // Boss gauntlet opens ten slots whatever the stage table says.
            OpenSlotCount = 10;
            mEmptySlotCount=OpenSlotCount;
        }
        else if (StageType == StageType.GUILD_BATTLE || StageType == StageType.TEAM_PVP)
        {
            OpenSlotCount = mStageData.PARTY_NPC_NUM;
            mEmptySlotCount = OpenSlotCount;
        }
        else
        {
            if (mStageData != null)
            {
                OpenSlotCount = mStageData.PARTY_NPC_NUM;

                // Other stages always show five slot widgets, while the open count follows
                // PARTY_NPC_NUM.
                mEmptySlotCount = 5;
            }
            else
            {
                OpenSlotCount = 0;
                mEmptySlotCount = 0;
            }
        }

        // Locked slots are removed from the open count; for example, three arena slots with index
        // 2 locked leave OpenSlotCount at 2.
        int openCount = 0;
        for (int i = 0; i < OpenSlotCount; i++)
        {
            if (IsLockSlot(i))
                continue;

            openCount++;
        }
        OpenSlotCount = openCount;

        RootWidget.alpha = 1.0f;

        // The whole NPC section is dimmed when no slot can be used.
        if (OpenSlotCount <= 0)
        {
            RootWidget.alpha = 0.5f;
        }

        mPickType = GClassHelper.NPC_PICK_TYPE.NPC;

        SetSlotEnable();

        // Must run before RefreshCharListSlot, which reads PushEnableDataList to build slot
        // captions.
        SetPushEnableData();

        RefreshCharListSlot();
    }

    /// <summary>
    /// Only arena slots lock. An index past the config list, or an empty name there, stays open;
    /// otherwise the slot is locked until the player clears the stage with that name.
    /// </summary>
    public virtual bool IsLockSlot(int index)
    {
        if (StageType == StageType.ARENA)
        {
            if (M2SharedConfig.Instance.UNLOCK_PARTY_NPC_SLOT.Count <= index)
            {
                return false;
            }

            string name = M2SharedConfig.Instance.UNLOCK_PARTY_NPC_SLOT[index];
            
            if (!StringExt.IsNullOrEmtpyOrZero(name))
            {
                Stage_Data sd = M2TableDB.Stage.GetDataByNAME(name);
                if (!Player.Instance.IsClearStage((int)sd.ID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public virtual void SetPushEnableData()
    {
        SetNpcPickOptionData(ref PushEnableDataList, false);
    }

    /// <summary>
    /// The stage's NPC condition applies only when its target is MY_NPC or ALL and this slot is of
    /// NPC type.
    /// </summary>
    public virtual bool IsNpcPickOptionDataEnable()
    {
        if (mStageData.PARTY_NPC_COND_TARGET == "MY_NPC" || mStageData.PARTY_NPC_COND_TARGET == "ALL")
        {
            if (SlotType == PagePartySetting.INFO_SLOT_TYPE.NPC)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Clears the list, then fills it with runs. Without stage data, or when the condition doesn't
    /// apply, it adds one unrestricted run over all entries. Otherwise it adds a conditional run of
    /// PARTY_NPC_COND_COUNT slots, followed by an unrestricted run for the rest only when
    /// normalPush is set. Example: five entries and a count of 2 give [cond 2, none 3] with
    /// normalPush, or just [cond 2] without it.
    /// </summary>
    public void SetNpcPickOptionData(ref List<GClassHelper.NpcPickOption> list, bool normalPush)
    {
        list.Clear();

        if (mStageData == null)
        {
            list.Add(GClassHelper.CreateNpcPickOptionData(SkillTargetCondition.NONE, -1, InfoSelectList.Count, mPickType));
        }
        else
        {
            if (IsNpcPickOptionDataEnable())
            {
                int count = mStageData.PARTY_NPC_COND_COUNT;
                if (count > 0)
                {
                    SkillTargetCondition targetConditionType = M2Util.GetSkillTargetCondition(mStageData.PARTY_NPC_COND);
                    int conditionIndex = GClassHelper.GetConditionTypeIndex(targetConditionType, mStageData.PARTY_NPC_COND_VALUE);

                    list.Add(GClassHelper.CreateNpcPickOptionData(targetConditionType, conditionIndex, count, mPickType));
                }

                // A condition count at or above the number of entries gives zero or less here, so
                // no remainder run is added.
                int remainCount = InfoSelectList.Count - count;

                if (remainCount > 0)
                {
                    if (normalPush)
                    {
                        list.Add(GClassHelper.CreateNpcPickOptionData(SkillTargetCondition.NONE, -1, remainCount, mPickType));
                    }
                }
            }
            else
            {
                list.Add(GClassHelper.CreateNpcPickOptionData(SkillTargetCondition.NONE, -1, InfoSelectList.Count, mPickType));
            }
        }
    }

    /// <summary>
    /// Sums run counts in order and skips each run whose running total is at or below the index.
    /// From the first run reaching the index onward, every run's rule must accept the id. With
    /// [cond 2] and index 3, the total 2 is skipped and any id passes; with index 1, the condition
    /// is checked.
    /// </summary>
    public override bool IsPushEnableId(long id, int selectIndex = -1)
    {
        int checkIndex = selectIndex >= 0 ? selectIndex : SelectSlotIndex;

        // With no explicit index and no selected slot, nothing can be pushed.
        if (checkIndex < 0)
        {
            return false;
        }

        if (PushEnableDataList.Count <= 0)
        {
            return true;
        }

        int remainCount = 0;

        for (int i = 0; i < PushEnableDataList.Count; i++)
        {
            remainCount += PushEnableDataList[i].Count;

            if (remainCount <= checkIndex)
            {
                continue;
            }

            if (!PushEnableDataList[i].IsValidNpc(id))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the description of the first run whose running total passes selectIndex. With [cond
    /// 2], indices 0 and 1 get the condition text, and index 2 gets an empty string.
    /// </summary>
    public string GetSlotCenterDesc(int selectIndex)
    {
        if (selectIndex < 0)
        {
            return string.Empty;
        }

        if (PushEnableDataList.Count <= 0)
        {
            return string.Empty;
        }

        int remainCount = 0;

        for (int i = 0; i < PushEnableDataList.Count; i++)
        {
            remainCount += PushEnableDataList[i].Count;

            if (remainCount <= selectIndex)
            {
                continue;
            }

            return PushEnableDataList[i].GetOptionDesc();
        }

        return string.Empty;
    }

    /// <summary>
    /// Works as a toggle: an id already in the list is removed. Otherwise the id is checked against
    /// the selected slot's rule and stored there, and the selection moves on.
    /// </summary>
    public override List<long> PushSelectCharListId(long key)
    {
        if (SelectSlotIndex <= -1)
        {
            return GetInfoSelectList();
        }

        if (Slots.Length <= SelectSlotIndex)
        {
            return GetInfoSelectList();
        }

        if (InfoSelectList.Contains(key))
        {
            return RemoveSelectCharListId(key);
        }

        if (!IsSettingEnableId(SelectSlotIndex, key))
        {
            return GetInfoSelectList();
        }

        UISlot setSlot = Slots[SelectSlotIndex];

        if (setSlot == null)
        {
            return GetInfoSelectList();
        }

        // The index bound guards the assignment, since InfoSelectList can be shorter than Slots.
        if (!InfoSelectList.Contains(key) && InfoSelectList.Count > SelectSlotIndex)
        {
            if (Player.Instance.HasNpc(key))
            {
                InfoSelectList[SelectSlotIndex] = key;
                // After filling, the selection jumps to the first empty slot, so repeated pushes
                // fill the party in order.
                SetNextSelectInfoCharSlot();

                // Warns with a system message when an owned NPC with no equipped weapon is placed,
                // except while visiting.
                if (!User.Instance.IsVisit && !Player.Instance.IsNpcEquippedWeapon(key))
                {
                    SystemMessageData systemMessageData = new SystemMessageData(M2Util.OutputString(M2StrID.POPUP_BOX_PAPER_YELLOW_TEXT, StringType.UI),
                                                                                NotifyType.SYSTEM_MESSAGE,
                                                                                SystemMessageType.NORMAL,
                                                                                PriorityType.REALTIME_PRIORITY,
                                                                                0,
                                                                                true);

                    NotifyMgr.Instance.AddNotifyData(systemMessageData);
                }
            }
            else
            {
                // An id the player doesn't own only empties the selected slot.
                InfoSelectList[SelectSlotIndex] = 0;
            }
        }
        else
        {
            return RemoveSelectCharListId(key);
        }

        RefreshCharListSlot();

        return GetInfoSelectList();
    }

    /// <summary>
    /// Zeros the id's entry and selects that slot, so the next push fills the place just freed.
    /// </summary>
    public override List<long> RemoveSelectCharListId(long key)
    {
        if (InfoSelectList.Contains(key))
        {
            int index = InfoSelectList.IndexOf(key);

            if (Slots.Length <= index)
            {
                // Returns without a redraw when the entry has no matching slot widget.
                return InfoSelectList;
            }

            UISlot setSlot = Slots[index];

            if (setSlot == null)
            {
                return InfoSelectList;
            }

            SelectSlotIndex = index;
            InfoSelectList[index] = 0;

            RefreshCharListSlot();
        }

        return GetInfoSelectList();
    }

    public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }
    }

    public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        RefreshCharListSlot();
    }

    /// <summary>
    /// Redraws every slot in order. It hides widgets at or past mEmptySlotCount, shows locked slots
    /// as disabled, and hides slots with no list entry. An owned NPC is shown with its attribute
    /// arrow; any other entry is reset to 0 and gets a caption.
    /// </summary>
    public override void RefreshCharListSlot()
    {
        ResetArrow();
        // Hidden first; SetArrow turns it back on if any placed NPC has the boss's disadvantaged
        // attribute.
        mPagePartySetting.DisadvantageAttrInfo.SetActive(false);

        for (int i = 0; i < Slots.Length; i++)
        {
            // The visibility limit is applied only where a SlotList widget exists for this index.
            if (SlotList.Length > i)
            {
                if (i < mEmptySlotCount)
                {
                    SlotList[i].gameObject.SafeSetActive(true);
                    Slots[i].gameObject.SafeSetActive(true);
                }
                else
                {
                    SlotList[i].gameObject.SafeSetActive(false);
                    Slots[i].gameObject.SafeSetActive(false);
                    continue;
                }
            }

            if (IsLockSlot(i))
            {
                Slots[i].ResetSlot();
                Slots[i].Listener.onClick = OnClickSlot;
                Slots[i].Listener.onPress = OnPressSlot;
                Slots[i].SetLock(true);
                Slots[i].Key = 0;
                GUIHelper.UpdateButtonEnable(Slots[i].GetComponent<UIEventListener>(), false);

                // Guide hints are attached only to the first three locked slots.
                if (i == 0)
                {
                    UIGuideInfo.SetGuideInfo(Slots[i].gameObject, UIGuideKind.POPUP_PARTY_NPC_SELECT_1);
                }
                else if (i == 1)
                {
                    UIGuideInfo.SetGuideInfo(Slots[i].gameObject, UIGuideKind.POPUP_PARTY_NPC_SELECT_2);
                }
                else if (i == 2)
                {
                    UIGuideInfo.SetGuideInfo(Slots[i].gameObject, UIGuideKind.POPUP_PARTY_NPC_SELECT_3);
                }

                continue;
            }

            if (InfoSelectList.Count <= i)
            {
                Slots[i].gameObject.SafeSetActive(false);
                Slots[i].Listener.onClick = null;
                Slots[i].ResetSlot();

                continue;
            }

            long dbId = InfoSelectList[i];

            if (Player.Instance.HasNpc(dbId))
            {
                var data = Player.Instance.GetNpcClassData(dbId);
                NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(data.ClassId);

                SetArrow(i, data.Attribute);
                Slots[i].SetClassByClassData(data);
                Slots[i].Listener.onClick = OnClickSlot;
                Slots[i].Listener.onPress = OnPressSlot;
                Slots[i].Key = dbId;
            }
            else
            {
                // Entries for NPCs the player no longer owns are cleared here, so the list stays
                // in step with the roster.
                InfoSelectList[i] = 0;
                Slots[i].ResetSlot();
                Slots[i].Listener.onClick = OnClickSlot;
                Slots[i].Listener.onPress = OnPressSlot;

                string slotDesc = GetSlotCenterDesc(i);

                if (!StringExt.IsNullOrEmtpyOrZero(slotDesc))
                {
                    // Caption is the slot's condition text over the one-based "select NPC" label,
                    // for example the condition text then slot 1 for index 0.
                    Slots[i].SetCenterText(string.Format("{0}\n{1}", slotDesc, M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, (i + 1))));
                }
                else
                {
                    Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, (i + 1)));
                }

                Slots[i].Key = 0;
            }
        }

        RefreshSelectSlot();
    }

    protected void ResetArrow()
    {
        for (int i = 0; i < Arrows.Length; i++)
        {
            Arrows[i].alpha = 0f;
        }
    }

    /// <summary>
    /// Compares the NPC's attribute with the attributes that are advantaged and disadvantaged
    /// against the stage boss. The advantaged one gets a YES arrow that tweens up from y -10 to 0;
    /// the disadvantaged one gets a NO arrow that tweens down from y 10 to 0 and shows the page's
    /// disadvantage info. Any other attribute hides the arrow.
    /// </summary>
    protected void SetArrow(int index, ClassAttribute attr)
    {
        if (attr == ClassAttribute.NONE)
        {
            Arrows[index].alpha = 0f;
            return;
        }

        ClassAttribute advAttr = GUIHelper.GetAdvantageAttribute(StageBossAttribute, false);
        ClassAttribute disAttr = GUIHelper.GetAdvantageAttribute(StageBossAttribute, true);

        if (attr == advAttr)
        {
            Arrows[index].alpha = 1f;
            Arrows[index].spriteName = "ICON_ARROW_YES";
            TweenPosition TP = Arrows[index].GetComponent<TweenPosition>();
            TP.from = new Vector3(-28, -10, 0);
            TP.to = new Vector3(-28, 0, 0);
            UITweenReset.Reset(Arrows[index].gameObject);
        }
        else if (attr == disAttr)
        {
            Arrows[index].alpha = 1f;
            Arrows[index].spriteName = "ICON_ARROW_NO";
            TweenPosition TP = Arrows[index].GetComponent<TweenPosition>();
            TP.from = new Vector3(-28, 10, 0);
            TP.to = new Vector3(-28, 0, 0);
            UITweenReset.Reset(Arrows[index].gameObject);
            mPagePartySetting.DisadvantageAttrInfo.SetActive(true);
        }
        else
        {
            Arrows[index].alpha = 0f;
        }
    }

    public void SetNextSelectInfoCharSlot()
    {
        SetNextSelectSlotIndex();
    }

    /// <summary>
    /// Selects the first entry that is 0 or less. When none is empty it selects the last index, and
    /// an empty list leaves -1.
    /// </summary>
    public void SetNextSelectSlotIndex()
    {
        SelectSlotIndex = -1;

        for (int i = 0; i < InfoSelectList.Count; i++)
        {
            if (InfoSelectList[i] <= 0)
            {
                SelectSlotIndex = i;
                break;
            }
        }

        if (SelectSlotIndex == -1)
        {
            SelectSlotIndex = InfoSelectList.Count - 1;
        }
    }

    public override List<long> GetInfoSelectList()
    {
        return InfoSelectList;
    }

    /// <summary>
    /// Adds up the stage combat power of owned NPCs only; zero and unowned entries add nothing.
    /// </summary>
    public override int GetCombatPower()
    {
        int combatPower = 0;

        for (int i = 0; i < InfoSelectList.Count; i++)
        {
            if (Player.Instance.HasNpc(InfoSelectList[i]))
            {
                NpcClassData clsData = Player.Instance.GetNpcClassData(InfoSelectList[i]);

                combatPower += clsData.GetCombatPower(StageType);
            }
        }
        return combatPower;
    }

    /// <summary>
    /// Rejects an id already placed, an NPC marked dead in the abyssal tower, and an id that fails
    /// the break-group check.
    /// </summary>
    public override bool IsSettingEnableId(long Id)
    {
        if (InfoSelectList.Contains(Id))
        {
            return false;
        }

        if (StageType == StageType.ABYSSAL_TOWER && Player.Instance.AbyssalTowerData.IsDeadNpc(Id))
        {
            return false;
        }

        if (!IsSettingEnableIdByBreakGroup(Id))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Combines the slot's run rule with the slot-independent checks; both must pass.
    /// </summary>
    public override bool IsSettingEnableId(int slotIndex, long Id)
    {
        if (!IsPushEnableId(Id, slotIndex))
        {
            return false;
        }

        if (!IsSettingEnableId(Id))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Auto-pick filter: besides IsSettingEnableId, it rejects an id whose break group matches that
    /// of any id already in the picked list. The dictionary only serves as a set of group names.
    /// </summary>
    public virtual bool GetPickListFilter(List<long> list, long id)
    {
        Dictionary<string, bool> breakGroup = new Dictionary<string, bool>();

        if (!IsSettingEnableId(id))
        {
            return false;
        }

        int i;

        for (i = 0; i < list.Count; i++)
        {
            string curBreakGroup = GClassHelper.GetNpcBreakGroupName(list[i]);

            breakGroup[curBreakGroup] = true;
        }

        string newBreakGroup = GClassHelper.GetNpcBreakGroupName(id);

        if (breakGroup.ContainsKey(newBreakGroup))
        {
            return false;
        }

        return true;
    }

    public virtual List<GClassHelper.NpcPickOption> GetPickOptionList()
    {
        List<GClassHelper.NpcPickOption> returnList = new List<GClassHelper.NpcPickOption>();

        // Unlike PushEnableDataList, this includes the unrestricted remainder run, so auto pick
        // fills every slot.
        SetNpcPickOptionData(ref returnList, true);

        return returnList;
    }

    /// <summary>
    /// Asks for one healer NPC unless the first selected PC class is a mage. Returns null when the
    /// page has no PC class slot.
    /// </summary>
    public virtual List<GClassHelper.NpcPickOption> GetPickSubOptionList()
    {
        List<GClassHelper.NpcPickOption> returnList = new List<GClassHelper.NpcPickOption>();
        bool isVenableMage = false;
        UIPartySettingPcClassInfoSlot pcSlot = mPagePartySetting.GetCharListInfoSlot(PagePartySetting.INFO_SLOT_TYPE.PC_CLASS) as UIPartySettingPcClassInfoSlot;

        if (pcSlot == null)
        {
            return null;
        }

        List<long> dbIdList = pcSlot.GetInfoSelectList();

        if (dbIdList.Count > 0 && dbIdList[0] > 0)
        {
            PcClassData clsData = Player.Instance.GetPcClassDataByDbId(dbIdList[0]);

            if (clsData != null && clsData.Role == ClassRole.MAGE)
            {
                isVenableMage = true;
            }
        }

        if (!isVenableMage)
        {
            returnList.Add(GClassHelper.CreateIsHealNpcOption(1));
        }

        return returnList;
    }

    protected override List<long> GetAutoSetList()
    {
        return GClassHelper.GetNpcPickList(GetPickOptionList(), GetPickListFilter, GetNpcPickPriorityComparison, GetPickSubOptionList());
    }

    /// <summary>
    /// Scales stage combat power by the attribute buff against the boss, using integer math: 1000
    /// power and 20 percent give 1000 * 120 / 100 = 1200, and a negative percent lowers it.
    /// </summary>
    protected int GetReplaceCombatPower(long dbId)
    {
        int percent = 0;

        NpcClassData tmpData = Player.Instance.GetNpcClassData(dbId);

        percent = GUIHelper.GetAttributeBuffPercent(tmpData.Attribute, StageBossAttribute);

        return (tmpData.GetCombatPower(StageType) * (100 + percent) / 100);
    }

    protected Comparison<long> GetNpcCombatpowerComparison()
    {
        return (long x, long y) =>
            {
                int xCombatPower = GetReplaceCombatPower(x);
                int yCombatPower = GetReplaceCombatPower(y);

                if (xCombatPower > yCombatPower)
                {
                    return -1;
                }
                else if (xCombatPower < yCombatPower)
                {
                    return 1;
                }

                return 0;
            };
    }

    /// <summary>
    /// Sorts in descending order by adjusted combat power, then by grade, then by ClassId, so ties
    /// are still broken the same way every time.
    /// </summary>
    private Comparison<long> GetNpcPickPriorityComparison()
    {
        return (long x, long y) =>
            {
                int xCombatPower = GetReplaceCombatPower(x);
                int yCombatPower = GetReplaceCombatPower(y);

                if (xCombatPower > yCombatPower)
                {
                    return -1;
                }
                else if (xCombatPower < yCombatPower)
                {
                    return 1;
                }

                NpcClassData xData = Player.Instance.GetNpcClassData(x);
                NpcClassData yData = Player.Instance.GetNpcClassData(y);

                if ((int)xData.Grade > (int)yData.Grade)
                {
                    return -1;
                }
                else if ((int)xData.Grade < (int)yData.Grade)
                {
                    return 1;
                }

                if (xData.ClassId > yData.ClassId)
                {
                    return -1;
                }
                else if (xData.ClassId < yData.ClassId)
                {
                    return 1;
                }

                return 0;
            };
    }

    /// <summary>
    /// True only when the section is active, has open slots, and some unlocked empty slot accepts
    /// at least one NPC from the player's NPC dictionary.
    /// </summary>
    public override bool IsAutoPartySettingEnable()
    {
        if (!gameObject.activeSelf || OpenSlotCount <= 0)
        {
            return false;
        }

        for (int i = 0; i < InfoSelectList.Count; i++)
        {
            if (IsLockSlot(i))
            {
                continue;
            }

            if (InfoSelectList[i] == 0)
            {
                foreach (var node in Player.Instance.NpcDic)
                {
                    if (IsSettingEnableId(i, (long)node.Key))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Keeps the entries of unlocked slots in order, zeros included, so saved positions line up
    /// with the open slots. An inactive section saves nothing.
    /// </summary>
    public override List<long> GetSaveSlotList()
    {
        List<long> returnList = new List<long>();

        if (!gameObject.activeSelf)
        {
            return returnList;
        }

        for (int i = 0; i < InfoSelectList.Count; i++)
        {
            if (IsLockSlot(i))
            {
                continue;
            }

            returnList.Add(InfoSelectList[i]);
        }

        return returnList;
    }
}
