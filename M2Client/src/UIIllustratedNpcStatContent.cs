/*
 * Fills an illustrated NPC's stat panel: stats, combat power, and eight equipment slots with their
 * lock state. SetCharacterDataAndUpdateUI stores the player, class kind and id, then UpdateUI
 * reads the NPC's illustrate data for that id. It passes the same data on to the NpcClassData
 * child view. The slots come from the UI pool and are created lazily on first access to Slots.
 * Each pooled slot sits under the parent of its matching EquipLockRoots entry.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using EquipItem = M2Client.EquipItem;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UIIllustratedNpcStatContent : UseUIPool
{
    private UISlot[] mSlots;
    /// <summary>
    /// The first access builds the pool, so code that reads Slots never sees an empty array after
    /// setup.
    /// </summary>
    public UISlot[] Slots
    {	
        get
        {
            if (mSlots.IsEmpty())
            {
                SetPool();
            }
            return mSlots;
        }
    }

    public UIIllustratedNpcClassData NpcClassData;
    public UICombatPoint CombatPoint;
    public UIStatHelper Stat;
    public GameObject SubStatRoot;

    public UILabel[] EquipSlotDescs;
    public UISprite[] EquipSlotIcons;
    public GameObject[] EquipLockRoots; 
    public UILabel[] EquipLockRequire;

    private BasePlayer mPlayerData;
    private BaseClassEnum mClassEnum;
    private M2.M2Int mId;

    public override void SetPool()
    {
        // Eight slots, one per equip position. EquipLockRoots needs at least eight entries,
        // because slot i is parented beside lock root i.
        int count = 8;

        Transform[] parents = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            parents[i] = EquipLockRoots[i].transform.parent;
        }

        UIMgr.Instance.SetPools(ref mSlots, this, parents, SetSlotsPostProcess);
    }

    /// <summary>
    /// Runs for each slot as the pool creates it, so the index is the equip position.
    /// </summary>
    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        ClassEquipSlot equipSlot = (ClassEquipSlot)index;

        slot.SetDimmedColor(0, 0, 0, 160);

        // 슬롯에 아이콘 설정
        GItemHelper.UpdateEquipSlot(EquipSlotDescs[index], EquipSlotIcons[index], equipSlot);
    }

    public override void FreePool()
    {
        UIMgr.FreePools(ref mSlots, null);
    }

    /// <summary>
    /// The fields are set before UpdateUI because UpdateStat and UpdateEquipSlot read mPlayerData
    /// and mId.
    /// </summary>
    public void SetCharacterDataAndUpdateUI(BasePlayer playerData, BaseClassEnum classEnum, int id)
    {
        mPlayerData = playerData;
        mClassEnum = classEnum;
        mId = (M2.M2Int)id;
        UpdateUI();

        NpcClassData.SetCharacterData(playerData, classEnum, id, true);
    }

    private void UpdateUI()
    {
        UpdateStat();
        UpdateEquipSlot();
    }

    /// <summary>
    /// Stats are computed from a NpcStatCharacter built on the illustrate data. The main stat types
    /// come from its table id, and the combat power shown is the value stored on the illustrate
    /// data.
    /// </summary>
    private void UpdateStat()
    {
        UnitStat realStat = null;
        UnitStat displayStat = null;
        NpcIllustrateData illuCData = mPlayerData.GetNpcIllustrateData((int)mId);
        NpcStatCharacter statCharacerter = new NpcStatCharacter(illuCData, null);

        statCharacerter.GetCharacterStat(out realStat, out displayStat);
        StatType[] displayStatTypes = GClassHelper.GetNpcClassMainStatTypes(statCharacerter.TableId);

        Stat.SetData(realStat, displayStat, displayStatTypes);
        CombatPoint.SetCombat((int)illuCData.CombatPower);
    }

    private void UpdateEquipSlot()
    {
        NpcIllustrateData charClassData = mPlayerData.GetNpcIllustrateData((int)mId);
        M2.M2Int64[] equipDbIds = new M2.M2Int64[]
        {
            (M2.M2Int64)0L, (M2.M2Int64)0L, (M2.M2Int64)0L, (M2.M2Int64)0L,
            (M2.M2Int64)0L, (M2.M2Int64)0L, (M2.M2Int64)0L, (M2.M2Int64)0L
        };

        bool[] availableSlots = new bool[8];
        int[] levelSlots = new int[8];
        for (int i = 0; i < 8; i++)
        {
            // The value is negated, so availableSlots[i] is true when the slot is not yet open at
            // the NPC's grade and level. True means locked.
            availableSlots[i] = !GItemHelper.IsNpcAvailableEquipSlot((ClassEquipSlot)i, (int)charClassData.BaseGrade, (short)charClassData.Level);
            // The level at which the slot opens for this grade. It is shown on the lock label.
            levelSlots[i] = GItemHelper.GetNpcAvailableEquipSlotLevel((ClassEquipSlot)i, (int)charClassData.BaseGrade);
        }

        // The loop runs to EquipSlotDescs.Length, so that array must not be longer than the
        // eight-entry arrays built above.
        for (int i = 0; i < EquipSlotDescs.Length; ++i)
        {
            // An id of zero means no item. The slot is cleared and the placeholder icon and
            // description stay visible.
            if ((long)equipDbIds[i] == 0L)
            {
                Slots[i].ResetSlot();

                EquipSlotIcons[i].gameObject.SetActive(true);
                EquipSlotDescs[i].gameObject.SetActive(true);
            }
            else
            {
                long equipDbId = equipDbIds[i];
                EquipItem equipData = mPlayerData.Equips[(M2.M2Int64)equipDbId];

                Slots[i].SetItemByEquipDbData(equipData);
                Slots[i].SetProtect(equipData.Lock);
                Slots[i].SetIndicator(IndicatorMgr.Instance.IsCharEquipItemDevelop(equipDbId));

                EquipSlotIcons[i].gameObject.SetActive(false);
                EquipSlotDescs[i].gameObject.SetActive(false);
            }

            // Locked slots are dimmed with the colour set in SetSlotsPostProcess.
            Slots[i].SetDimmed(availableSlots[i]);

            // A locked slot shows its lock root with the opening level, formatted through
            // COMMON_TEXT_LV_CUR. An open slot hides the lock root.
            if (availableSlots[i])
            {
                EquipLockRoots[i].SetActive(true);

                if (levelSlots == null)
                {
                    EquipLockRequire[i].text = string.Empty;
                }
                else
                {
                    EquipLockRequire[i].text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, levelSlots[i]);
                }
            }
            else
            {
                EquipLockRoots[i].SetActive(false);
            }
        }
    }
    private bool IsHigherCombatPowerEquipList(BaseClassData classData, EquipItem[] equipDatas, List<long, byte> equipList)
    {
        EquipItem[] tempEquips = new EquipItem[equipDatas.Length];
        for (int i = 0; i < equipList.Count; ++i)
        {
            tempEquips[equipList[i].Value] = mPlayerData.GetEquipDataByEquipItemDbId(equipList[i].Key);
        }

        for (int j = 0; j < equipDatas.Length; ++j)
        {
            if (tempEquips[j] == null && equipDatas[j] != null)
            {
                if (j == 1 && tempEquips[0] != null)
                {
                    if (GItemHelper.IsCorrectPair(classData.ClassId, tempEquips[0].ItemTableId, equipDatas[j].ItemTableId, classData.ClassEnum != BaseClassEnum.PCCLASS)
                        == false)
                    {
                        continue;
                    }
                }
                tempEquips[j] = equipDatas[j];
            }
        }

        int tempCombatPower = 0;

        if (classData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            GStatHelper.GetPcClassCombatPower(classData, tempEquips, StageType.INVALID_WORLD, out tempCombatPower);
        }
        else if (classData.ClassEnum == BaseClassEnum.NPC)
        {
            GStatHelper.GetNpcCombatPower(classData as NpcClassData, tempEquips, StageType.INVALID_WORLD, out tempCombatPower);
        }

        return tempCombatPower > classData.CombatPower;
    }

    private void SetEquipList(EquipItem equip, ClassEquipSlot slot, EquipOwnerType type, long equipOwner, List<long, byte> list)
    {
        if (equip == null)
        {
            return;
        }

        if (equip.IsEqualEquippedSlot(type, equipOwner, slot))
        {
            return;
        }

        if (mClassEnum == BaseClassEnum.NPC)
        {
            NpcClassData npcData = mPlayerData.GetNpcClassData((int)mId);
            if (GItemHelper.IsNpcAvailableEquipSlot(slot, (int)npcData.BaseGrade, (short)npcData.Level))
            {
                list.Add(equip.EquipItemDbId, (byte)slot);
            }
        }
        else
        {
            list.Add(equip.EquipItemDbId, (byte)slot);
        }
    }
}
