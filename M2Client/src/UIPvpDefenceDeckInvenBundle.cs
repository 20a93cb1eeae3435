/*
 * One recycled row of the PvP defence party inventory. It fills a pooled set of slots with either
 * NPCs or PC classes, depending on the page's current slot type. Slots are created lazily by the
 * Slots property, one per item on a line, and returned to the pool in OnDisable; the next read of
 * Slots builds them again. Each slot shows whether its entry is already in the defence list and at
 * which position. NPCs sharing a group with a chosen NPC, and PC classes the player lacks, are
 * dimmed. Clicks and presses go back to the page.
 */
using System;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using UnityEngine;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;


// PagePvpDefenceParty에서 사용되는 클래스임
 
public class UIPvpDefenceDeckInvenBundle : UIRecyclingUpdater<PagePvpDefenceParty>, IUseUIPool
{
    /// <summary>
    /// Empty until Slots is first read, and empty again after FreePool. Read it through Slots so
    /// the pool gets built.
    /// </summary>
    UISlot[] mSlots;

    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
                SetPool();

            return mSlots;
        }
    }

    #region IUseUIPools
    public void SetPool()
    {
        // The slot count equals the content's items per line, so one row holds one line of the
        // grid. The 86 width spacing matches the 86x86 size set in SetSlotsPostProcess.
        int slotSpacing = Content.ItemCountPerLine;
        int itemSlotWidthSpacing = 86;
        int itemSlotHeightSpacing = 1;

        UIMgr.Instance.SetPools(ref mSlots, this, transform, slotSpacing, SetSlotsPostProcess);

        GUIHelper.SetPositionSlot(itemSlotWidthSpacing, itemSlotWidthSpacing, slotSpacing, itemSlotHeightSpacing, mSlots);
    }

    void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.SetSize(86, 86);
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    /// <summary>
    /// Because slots are freed on disable, they are rebuilt through Slots the next time the row is
    /// updated.
    /// </summary>
    void OnDisable()
    {
        FreePool();
    }
    #endregion

    #region IUserRecyclingUpdater Implements
    /// <summary>
    /// The list used for the bounds check depends on the slot type: ClassIdList for PC, NpcDbIdList
    /// for NPC. Any other slot type has no content at all.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        // index는 슬롯의 인덱스가 아니라 테이블의 인덱스임

        // Content의 검사
        if (mPageView.CurrentSelectSlotType == PagePvpDefenceParty.PVP_SLOT_TYPE.PC)
        {
            if (index < 0 || index >= mPageView.ClassIdList.Count)
                return false;
        }
        else if (mPageView.CurrentSelectSlotType == PagePvpDefenceParty.PVP_SLOT_TYPE.NPC)
        {
            if (index < 0 || index >= mPageView.NpcDbIdList.Count)
                return false;
        }
        else
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // Slot i shows entry index + i. A row starting at index 6 with 6 slots covers entries
            // 6 to 11 and hides any slot past the end of the list.
            for (int i = 0; i < Slots.Length; i++)
            {
                int slotIndex = index + i;
                // Focus info is cleared on every slot before it is refilled, so a recycled slot
                // does not keep focus data from an earlier entry.
                UIFocusInfo.RemoveAllFocusInfo(Slots[i].Listener);

                // slot의 검사
                if (IsExistenceContent(slotIndex))
                {
                    // Default handlers are set before the type branch; the locked PC case below
                    // replaces them.
                    Slots[i].Listener.onClick = mPageView.OnClickInvenSlot;
                    Slots[i].Listener.onPress = mPageView.OnPressInvenSlot;

                    if (mPageView.CurrentSelectSlotType == PagePvpDefenceParty.PVP_SLOT_TYPE.NPC)
                    {
                        Slots[i].gameObject.SetActive(true);

                        long npcDbId = mPageView.NpcDbIdList[slotIndex];
                        NpcClassData classData = Player.Instance.GetNpcClassData(mPageView.NpcDbIdList[slotIndex]);

                        // 현재 선택되어있는 인덱스를 얻어옴
                        int findIndex = mPageView.DefenceNpcDbIdList.FindIndex(x => x == npcDbId);

                        Slots[i].SetClassByClassData(classData);
                        Slots[i].Key = npcDbId;
                        Slots[i].SetSelect((findIndex >= 0));
                        Slots[i].SetDimmed(false);

                        GUIHelper.UpdateButtonEnable(Slots[i].GetComponent<UIEventListener>(), true);

                        UIGuideInfo.RemoveGuideInfo(Slots[i].gameObject);

                        // A chosen NPC shows its one-based position in the defence list, so
                        // findIndex 0 shows 1. An unchosen NPC whose group matches any chosen NPC
                        // is dimmed and shows the PARTY_NOT_SELECT_EQUAL_GROUP_NPC text.
                        if (findIndex >= 0)
                        {
                            Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, findIndex + 1));
                        }
                        else if (Player.Instance.IsEqualNpcGroupByNpcList(npcDbId, mPageView.DefenceNpcDbIdList))
                        {
                            Slots[i].SetDimmed(true);
                            Slots[i].SetCenterText(M2Util.OutputString(M2StrID.PARTY_NOT_SELECT_EQUAL_GROUP_NPC, StringType.UI));
                        }
                    }
                    // PC
                    else if (mPageView.CurrentSelectSlotType == PagePvpDefenceParty.PVP_SLOT_TYPE.PC)
                    {
                        Slots[i].gameObject.SetActive(true);

                        long classDbId = mPageView.ClassIdList[slotIndex];

                        // Entries at or past ClassCount, or classes the player does not own, are
                        // drawn locked from the class id and the player's faction. Presses are
                        // disabled and clicks go to OnClickHasNotClassInvenSlot. The acquirable
                        // text is added only when GClassHelper reports the class as acquirable.
                        if (mPageView.ClassCount <= slotIndex ||
                            Player.Instance.HasPcClassByDbId(classDbId) == false)
                        {
                            Slots[i].SetClassByPcClassId((int)classDbId, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));
                            Slots[i].Key = classDbId;
                            Slots[i].SetDimmed(true);
                            Slots[i].SetLock(true);
                            Slots[i].Listener.onClick = mPageView.OnClickHasNotClassInvenSlot;
                            Slots[i].Listener.onPress = null;

                            if (GClassHelper.IsAcquireablePcClass((int)classDbId))
                                Slots[i].SetCenterText(M2Util.OutputString(M2StrID.COMMON_TEXT_ACQUIREABLE, StringType.UI));
                        }

                        else
                        {
                            PcClassData classData = Player.Instance.GetPcClassDataByDbId(classDbId);

                            // 현재 선택되어있는 인덱스를 얻어옴
                            int findIndex = mPageView.DefenceClassDbIdList.FindIndex(x => x == classDbId);

                            Slots[i].SetClassByClassData(classData);
                            Slots[i].Key = classDbId;
                            Slots[i].SetSelect((findIndex >= 0));
                            Slots[i].SetDimmed(false);

                            // Only the first three positions in DefenceClassDbIdList get a
                            // position text. Position 0 uses OutputString, while positions 1 and 2
                            // use OutputStringFormat.
                            if (findIndex == 0)
                                Slots[i].SetCenterText(M2Util.OutputString(M2StrID.PARTY_SELECT_CLASS_0, StringType.UI));
                            else if (findIndex == 1)
                                Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_CLASS_1));
                            else if (findIndex == 2)
                                Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_CLASS_2));

                            GUIHelper.UpdateButtonEnable(Slots[i].GetComponent<UIEventListener>(), true);
                        }
                    }
                }
                else
                {
                    // Slots past the list end are hidden, reset and given key 0.
                    Slots[i].gameObject.SetActive(false);
                    Slots[i].ResetSlot();
                    Slots[i].Key = 0;
                    // 초기화 ( 숨김 )
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
    #endregion
}
