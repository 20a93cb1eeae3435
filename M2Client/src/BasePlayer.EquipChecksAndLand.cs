/*
 * Client-side checks and bookkeeping for a player's equipment, honor titles and land slots, all
 * reading static rows from M2TableDB and live state from Equips, Player.Instance and mPcData. The
 * equipment checks work out from grade, level, content locks, event-discounted costs and owned
 * feed items or stones whether an action can run; most of them stop at the first feed or stone
 * that qualifies. Honor titles are kept in mPcData.HonorTitleDic, keyed by the title table name
 * that GItemHelper derives from an item table ID. Land slots are kept in mPcData.LandDic by land
 * index, and a TableId above zero marks a slot as occupied. GetTotalLandMaxCount lazily fills
 * mLandMaxCount and mProbeLandSlotList, and GetProbeLevelOfLandSlot reads that list, so the first
 * must run before the second.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using LandData = M2Client.LandData;
using M2;
using EquipItem = M2Client.EquipItem;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public partial class BasePlayer
{
    #region Equip

    #region NPC equip + pair

    /// <summary>
    /// For the weapon and subweapon slots, the item must first pass EquipableItemTypeByNpc. Its
    /// EQUIP_TYPE must then match an entry in the class equip row's MAIN_ list (weapon) or SUB_
    /// list (subweapon). Every other slot is passed on to IsNpcEquipable.
    /// </summary>
    public bool IsNpcEquipableSlot(long npcDbId, int itemTableId, ClassEquipSlot slot)
    {
        if (slot == ClassEquipSlot.WEAPON_SLOT)
        {
            NpcClassData nd = GetNpcClassData(npcDbId);
            // The lookups chain from the NPC's class ID to its NPC_Class row. That row's EQUIP
            // name selects the Class_Equip row that holds the slot lists, and the same EQUIP name
            // is the class match used in EquipableItemTypeByNpc.
            NPC_Class_Data tableClass = M2TableDB.NPC_Class.GetDataByID(nd.ClassId);
            Class_Equip_Data equipData = M2TableDB.Class_Equip.GetDataByNAME(tableClass.EQUIP);
            Item_Data tableData = M2TableDB.Item.GetDataByID(itemTableId);

            bool isEquipable = EquipableItemTypeByNpc(tableData, tableClass);
            if (isEquipable)
            {
                // Replace removes every "LOOK_" occurrence, so a type written "LOOK_X" is compared
                // as "X" and matches the same list entries as its base type.
                string equipType = tableData.EQUIP_TYPE.Replace("LOOK_", string.Empty);
                for (int i = 0; i < equipData.MAIN_.Length; i++)
                {
                    if (equipType == equipData.MAIN_[i])
                        return true;
                }
            }
        }
        else if (slot == ClassEquipSlot.SUBWEAPON_SLOT)
        {
            // Same chain as the weapon branch, but the match below is checked against SUB_ instead
            // of MAIN_.
            NpcClassData nd = GetNpcClassData(npcDbId);
            NPC_Class_Data tableClass = M2TableDB.NPC_Class.GetDataByID(nd.ClassId);
            Class_Equip_Data equipData = M2TableDB.Class_Equip.GetDataByNAME(tableClass.EQUIP);
            Item_Data tableData = M2TableDB.Item.GetDataByID(itemTableId);

            bool isEquipable = EquipableItemTypeByNpc(tableData, tableClass);
            if (isEquipable)
            {
                string equipType = tableData.EQUIP_TYPE.Replace("LOOK_", string.Empty);
                for (int i = 0; i < equipData.SUB_.Length; i++)
                {
                    if (equipType == equipData.SUB_[i])
                        return true;
                }
            }
        }
        else
        {
            // Non-weapon slots skip the MAIN_/SUB_ lists entirely.
            return IsNpcEquipable(npcDbId, itemTableId);
        }

        // Reached when the type check fails or no list entry equals the stripped equip type.
        return false;
    }

    /// <summary>
    /// An item with limit type NOT_LIMIT is rejected outright. LIMIT_BY_NPC_GROUP requires the
    /// item's and the class's EQUIP_LIMIT_NPC_GROUP strings to be equal. Any other value, including
    /// the NONE fallback, goes to the CLASS column test.
    /// </summary>
    private bool EquipableItemTypeByNpc(Item_Data itemTableData, NPC_Class_Data classTableData)
    {
        // NONE is passed as the fallback value for the conversion.
        EquipLimitType t = M2EnumHelper.ToEnumFast<EquipLimitType>(itemTableData.EQUIP_LIMIT_TYPE, EquipLimitType.NONE);

        if (t == EquipLimitType.NOT_LIMIT)
            return false;

        bool isEquipable = false;

        if (t == EquipLimitType.LIMIT_BY_NPC_GROUP)
            isEquipable = itemTableData.EQUIP_LIMIT_NPC_GROUP.Equals(classTableData.EQUIP_LIMIT_NPC_GROUP);
        else
        {
            if (itemTableData.CLASS.Equals("ALL"))
                isEquipable = true;
            else
                isEquipable = itemTableData.CLASS.Contains(classTableData.EQUIP);
        }
        return isEquipable;
    }

    /// <summary>
    /// Checks the item against whatever the class currently holds in the opposite weapon slot.
    /// IsCorrectPair always receives the main item first and the sub item second. If the opposite
    /// slot is empty, or the slot is not a weapon slot, the pair counts as correct.
    /// </summary>
    public bool IsPcCorrectPair(int classId, int itemTableId, ClassEquipSlot slotType)
    {
        if (slotType == ClassEquipSlot.WEAPON_SLOT)
        {
            var sub = GetPcClassEquipDataByClassId(classId, ClassEquipSlot.SUBWEAPON_SLOT);
            if (sub == null) return true;

            return GItemHelper.IsCorrectPair(classId, itemTableId, (int)sub.ItemTableId);
        }
        else if (slotType == ClassEquipSlot.SUBWEAPON_SLOT)
        {
            var main = GetPcClassEquipDataByClassId(classId, ClassEquipSlot.WEAPON_SLOT);
            if (main == null) return true;

            return GItemHelper.IsCorrectPair(classId, (int)main.ItemTableId, itemTableId);
        }

        return true;
    }

    /// <summary>
    /// The NPC counterpart of IsPcCorrectPair. It reads the NPC's equipped items and passes true as
    /// the extra IsCorrectPair argument. The class data is fetched before the slot type is checked,
    /// so it is fetched for every slot.
    /// </summary>
    public bool IsNpcCorrectPair(long npcDbId, int itemTableId, ClassEquipSlot slotType)
    {
        NpcClassData nd = GetNpcClassData(npcDbId);
        int classId = nd.ClassId;

        if (slotType == ClassEquipSlot.WEAPON_SLOT)
        {
            var sub = GetNpcEquipData(npcDbId, ClassEquipSlot.SUBWEAPON_SLOT);
            if (sub == null) return true;

            return GItemHelper.IsCorrectPair(classId, itemTableId, (int)sub.ItemTableId, true);
        }
        else if (slotType == ClassEquipSlot.SUBWEAPON_SLOT)
        {
            var main = GetNpcEquipData(npcDbId, ClassEquipSlot.WEAPON_SLOT);
            if (main == null) return true;

            return GItemHelper.IsCorrectPair(classId, (int)main.ItemTableId, itemTableId, true);
        }

        return true;
    }

    #endregion

    #region Get Equipable

    /// <summary>
    /// An item counts as equipped when its OwnerType is anything other than NONE. An unknown DB ID
    /// returns false.
    /// </summary>
    public bool IsEquippedByItemDbId(long equipItemDbId)
    {
        EquipItem data = GetEquipDataByEquipItemDbId(equipItemDbId);
        if (data == null) return false;

        return (data.OwnerType != EquipOwnerType.NONE) ? true : false;
    }

    /// <summary>
    /// These three checks only test whether the weapon slot lookup returns a non-null item.
    /// </summary>
    public bool IsPcEquippedWeaponByClassId(int classId)
    {
        EquipItem data = GetPcClassEquipDataByClassId(classId, ClassEquipSlot.WEAPON_SLOT);
        return (data != null) ? true : false;
    }

    public bool IsPcEquippedWeaponByDbId(long dbId)
    {
        EquipItem data = GetPcClassEquipDataByDbId(dbId, ClassEquipSlot.WEAPON_SLOT);
        return (data != null) ? true : false;
    }

    public bool IsNpcEquippedWeapon(long npcDbId)
    {
        EquipItem data = GetNpcEquipData(npcDbId, ClassEquipSlot.WEAPON_SLOT);
        return (data != null) ? true : false;
    }

    #endregion

    /// <summary>
    /// Recalculates combat power for a single owner. The owner of the previous item is preferred
    /// when it is a PC or NPC; otherwise the owner of the new item is used. If lastData is null or
    /// has owner NONE, newData must be non-null.
    /// </summary>
    public void UpdateClassEquipData(EquipItem lastData, EquipItem newData)
    {
        BaseClassData cd = null;

        if (lastData != null && lastData.OwnerType == EquipOwnerType.PC)
            cd = GetPcClassDataByDbId(lastData.EquipOwner);
        else if (lastData != null && lastData.OwnerType == EquipOwnerType.NPC)
            cd = GetNpcClassData(lastData.EquipOwner);
        else
        {
            if (newData.OwnerType == EquipOwnerType.PC)
                cd = GetPcClassDataByDbId(newData.EquipOwner);
            else if (newData.OwnerType == EquipOwnerType.NPC)
                cd = GetNpcClassData(newData.EquipOwner);
        }

        if (cd != null)
            cd.UpdateCombatPower(false);
    }

    #endregion

    #region 장비

    /// <summary>
    /// All three checks run against Player.Instance before they are combined. The ternary evaluates
    /// to true when any of grade-up, break-limit or compose is enabled.
    /// </summary>
    public bool IsItemDevelopEnable(M2Int64 dbId)
    {
        bool totalEnable = false;
        bool isGradeUpEnable = Player.Instance.IsEquipItemGradeUpEnable(dbId);
        bool isBreakLimitEnable = Player.Instance.IsEquipItemBreakLimitEnable(dbId);
        bool isComposeEnable = Player.Instance.IsEquipItemComposeEnable(dbId);

        totalEnable = (isGradeUpEnable || isBreakLimitEnable) ? true : isComposeEnable;

        return totalEnable;
    }

    /// <summary>
    /// A single feed source must be enough by itself: the test is REQUIRE_EXP &lt;= FEED_EXP of the
    /// feed's grade + current Exp. For example, REQUIRE_EXP 100, Exp 70 and FEED_EXP 40 gives 100
    /// &lt;= 110, so the method returns true. Amounts from several feeds are never added together.
    /// </summary>
    public bool IsEquipItemLevelUpEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        Item_Grade_Current_Data gradeTableData = M2TableDB.Item_Grade_Current.GetDataByGRADE(data.Grade);
        if (gradeTableData == null) return false;

        int upgradeExp = gradeTableData.REQUIRE_EXP;

        // Equipped or owned items in Equips are tried first. GItemHelper decides whether each one
        // may be used as feed for this item.
        foreach (var item in Equips)
        {
            EquipItem feed = item.Value;
            if (GItemHelper.IsEquipItemLevelUpFeedEnable(data, feed) == false) continue;

            Item_Grade_Current_Data feedGradeTableData = M2TableDB.Item_Grade_Current.GetDataByGRADE(feed.Grade);
            if (feedGradeTableData == null) continue;

            if (upgradeExp <= feedGradeTableData.FEED_EXP + data.Exp)
            {
                isEnable = true;
                return isEnable;
            }
        }

        // EXP_STONE items are tried after the equipment. Owning at least one is enough, and each
        // stone's FEED_EXP comes from the grade row matching that stone's GRADE.
        var table = M2TableDB.Item.SelectByCATEGORY(ItemCategory.EXP_STONE.ToString());
        for (int i = 0; i < table.Count; i++)
        {
            if (Player.Instance.GetAsset(table[i].ID) > 0)
            {
                Item_Data itemTableData = M2TableDB.Item.GetDataByID(table[i].ID);

                Item_Grade_Current_Data feedGradeTableData = M2TableDB.Item_Grade_Current.GetDataByGRADE(itemTableData.GRADE);
                if (feedGradeTableData == null) continue;

                if (upgradeExp <= feedGradeTableData.FEED_EXP + data.Exp)
                {
                    isEnable = true;
                    return isEnable;
                }
            }
        }

        return isEnable;
    }

    /// <summary>
    /// The checks run in this order: below MaxGrade, at the maximum level for the current grade, a
    /// developable equip type, GRADE_UP unlocked, enough discounted currency, and finally enough
    /// grade-up stones. Every failure returns false immediately.
    /// </summary>
    public bool IsEquipItemGradeUpEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        if (data.MaxGrade <= data.Grade) return false;

        if (data.Level < GM2DefineValue.GetMaxItemLevel(data.Grade)) return false;

        // The equip type is converted to ItemEquipType, with -1 passed as the fallback value.
        ItemEquipType itemEquipType = M2EnumHelper.ToEnumFast<ItemEquipType>(data.EquipType.ToString(), (ItemEquipType)(-1));
        bool isDevelop = GItemHelper.IsEquipItemDevelopItemType(itemEquipType);
        if (isDevelop == false) return false;

        if (GContentLockHelper.GetContentsLockType(ContentsLock.GRADE_UP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) return false;

        Item_Grade_Up_Data itemTableData = M2TableDB.Item_Grade_Up.GetDataByEQUIP_TYPE(data.EquipType.ToString());
        // The per-grade arrays are indexed by Grade - 1, so Grade must be at least 1. For example,
        // Grade 3 reads index 2 of the stone-name, stone-count and cost arrays.
        Item_Data matItemData = M2TableDB.Item.GetDataByNAME(itemTableData.GRADE_UP_STONE_G[data.Grade - 1]);
        int matCount = itemTableData.GRADE_UP_STONE_COUNT_G[data.Grade - 1];
        int playerHasCount = Player.Instance.GetAsset(matItemData.ID);
        int userOperationCost = itemTableData.GRADE_UP_COST_G[data.Grade - 1];

        // The base cost first passes through the GRADE_UP_COINT operation-event reduction, and
        // only the reduced amount is compared against the SUBATTRIBUTE asset.
        int userOperationCost_Discount = Player.Instance.GetOperationEventCalculatedValue_Decrease_Common(OperationEventType.GRADE_UP_COINT, userOperationCost);
        bool isEnoughAsset = IsEnoughAsset(ItemCategory.SUBATTRIBUTE, userOperationCost_Discount);
        if (isEnoughAsset == false) return false;

        // For example, a stone count of 5 against 5 owned passes; 5 against 4 owned returns false.
        if (matCount <= playerHasCount)
        {
            isEnable = true;
            return isEnable;
        }

        return isEnable;
    }

    /// <summary>
    /// Requires Grade at or above the configured minimum and a BREAK_LIMIT_GROUP other than "NONE".
    /// The config setting then chooses which grade rows supply the maximum break count and the
    /// cost. Any config value other than the two handled types makes the method return false.
    /// </summary>
    public bool IsEquipItemBreakLimitEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        if (data.Grade < M2SharedConfig.Instance.MINIMUM_BRAKE_LIMIT_ITEM_GRADE) return false;

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(data.ItemTableId);
        if (itemTableData == null) return false;

        if (itemTableData.BREAK_LIMIT_GROUP == "NONE") return false;

        int maxUpgradeCount = 0;
        int userOperationCost = 0;
        if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.MIN_TABLE_GRADE)
        {
            // MIN_TABLE_GRADE takes both the maximum count and the cost from the BaseGrade row.
            Item_Break_Limit_Data breakLimitTable = M2TableDB.Item_Break_Limit.GetDataByGRADE(data.BaseGrade);
            if (breakLimitTable == null) return false;

            maxUpgradeCount = breakLimitTable.MAX_BREAK_LIMIT_COUNT;
            userOperationCost = breakLimitTable.BREAK_LIMIT_COST;
        }
        else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.CURRENT_TABLE_GRADE)
        {
            // CURRENT_TABLE_GRADE takes the maximum count from the current Grade row, while the
            // cost still comes from the BaseGrade row.
            Item_Break_Limit_Data breakLimitTable = M2TableDB.Item_Break_Limit.GetDataByGRADE(data.Grade);
            if (breakLimitTable == null) return false;

            maxUpgradeCount = breakLimitTable.MAX_BREAK_LIMIT_COUNT;

            Item_Break_Limit_Data baseItemBreakLimitTable = M2TableDB.Item_Break_Limit.GetDataByGRADE(data.BaseGrade);
            if (baseItemBreakLimitTable == null) return false;

            userOperationCost = baseItemBreakLimitTable.BREAK_LIMIT_COST;
        }
        else
        {
            return false;
        }

        // For example, a maximum of 3 with BreakLimitCount 3 returns false; at count 2 the checks
        // continue.
        if (data.BreakLimitCount >= maxUpgradeCount) return false;

        // The content gate checked here is ITEM_DISASSEMBLE.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_DISASSEMBLE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) return false;

        int userOperationCost_Discount = Player.Instance.GetOperationEventCalculatedValue_Decrease_Common(OperationEventType.ITEM_BREAK_LIMIT_COST, userOperationCost);
        bool isEnoughAsset = IsEnoughAsset(ItemCategory.SUBATTRIBUTE, userOperationCost_Discount);
        if (isEnoughAsset == false) return false;

        // One acceptable feed is enough. The helper is also told whether the candidate feed is
        // used in a PC equipment preset.
        foreach (var item in Equips)
        {
            EquipItem feed = item.Value;
            if (GItemHelper.IsEquipItemBreakLimitFeedEnable(data, feed, IsPresetEquipmentPcClassData(feed.EquipItemDbId)))
            {
                isEnable = true;
                return isEnable;
            }
        }

        return isEnable;
    }

    /// <summary>
    /// Returns true as soon as the player owns at least one item named by any Item_Rarity_Change
    /// row. Both FIXED_RARITY branches use a required count of 1. The target item is used only for
    /// the null check.
    /// </summary>
    public bool IsEquipItemChangeRarityEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        int hasItemCount = 0;
        int useItemCount = 0;

        M2StringColumn<Item_Rarity_Change_Data> table = M2TableDB.Item_Rarity_Change.rowsByNAME;
        foreach (var item in table)
        {
            // The Item row is found by the rarity row's NAME, and the rarity row is then fetched
            // again by that same name.
            Item_Data dbTableData = M2TableDB.Item.GetDataByNAME(item.Value.NAME);
            {
                Item_Rarity_Change_Data dtTableData = M2TableDB.Item_Rarity_Change.GetDataByNAME(dbTableData.NAME);

                if (dtTableData.FIXED_RARITY.Equals("NONE"))
                {
                    hasItemCount = Player.Instance.GetAsset(dbTableData.ID);
                    useItemCount = 1;
                }
                else
                {
                    hasItemCount = Player.Instance.GetAsset(dbTableData.ID);
                    useItemCount = 1;
                }

                if (hasItemCount >= useItemCount)
                {
                    isEnable = true;
                    return isEnable;
                }
            }
        }

        return isEnable;
    }

    /// <summary>
    /// Compares owned POWERSTONE against the current grade's STAT_UP_COST_POWERSTONE with no event
    /// discount applied. For example, a cost of 50 with 50 owned returns true.
    /// </summary>
    public bool IsEquipItemPowerUpEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        Item_Grade_Current_Data itemTableData = M2TableDB.Item_Grade_Current.GetDataByGRADE(data.Grade);
        if (itemTableData == null) return false;

        int playerHasValue = Player.Instance.GetAsset(ItemCategory.POWERSTONE);
        int userOperationCost = itemTableData.STAT_UP_COST_POWERSTONE;

        isEnable = userOperationCost <= playerHasValue;
        return isEnable;
    }


    /// <summary>
    /// True when the player owns at least one item named by any Item_Set_Change row, since the cost
    /// is 1 whatever the RANDOM column holds. isEnable is reassigned on every pass, and the break
    /// keeps the first true. An empty table returns false.
    /// </summary>
    public bool IsEquipItemChangeSetEffectEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        var table = M2TableDB.Item_Set_Change.rowsByNAME;

        foreach (var item in table)
        {
            int userOperationCost = 0;
            if (item.Value.RANDOM.Equals("TRUE"))
            {
                userOperationCost = 1;
            }
            else
            {
                userOperationCost = 1;
            }

            Item_Data dbTableData = M2TableDB.Item.GetDataByNAME(item.Value.NAME);
            {
                int playerHasCount = Player.Instance.GetAsset(dbTableData.ID);
                isEnable = userOperationCost <= playerHasCount;
                if (isEnable)
                    break;
            }
        }

        return isEnable;
    }

    /// <summary>
    /// Differs from the grade-up check in two ways: it stops only when Grade equals MaxGrade
    /// exactly, and it checks the ITEM_COMPOSE lock before the level cap. After the discounted
    /// COMPOSE_COST is paid from SUBATTRIBUTE, one acceptable feed in Equips is required.
    /// </summary>
    public bool IsEquipItemComposeEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        if (data.MaxGrade == data.Grade) return false;

        if (GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_COMPOSE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) return false;

        if (data.Level < GM2DefineValue.GetMaxItemLevel(data.Grade)) return false;

        Item_Grade_Current_Data itemTableData = M2TableDB.Item_Grade_Current.GetDataByGRADE(data.Grade);
        int userOperationCost = itemTableData.COMPOSE_COST;

        int userOperationCost_Discount = Player.Instance.GetOperationEventCalculatedValue_Decrease_Common(OperationEventType.ITEM_COMPOSE_COST, userOperationCost);
        bool isEnoughAsset = IsEnoughAsset(ItemCategory.SUBATTRIBUTE, userOperationCost_Discount);
        if (isEnoughAsset == false) return false;

        foreach (var item in Equips)
        {
            EquipItem feed = item.Value;
            if (GItemHelper.IsEquipItemComposeFeedEnable(data, feed, IsPresetEquipmentPcClassData(feed.EquipItemDbId)))
            {
                isEnable = true;
                break;
            }
        }

        return isEnable;
    }

    /// <summary>
    /// True when the player owns any EQUIP_LEVEL_GRADE or FIXED_GRADE item whose POINT is strictly
    /// above the item's Level. For example, at Level 20 an owned item with POINT 30 qualifies, but
    /// one with POINT 20 does not. The second loop still runs when the first has succeeded, but it
    /// can only set the result to true.
    /// </summary>
    public bool IsEquipItemDetermineLevelEnable(M2Int64 dbId)
    {
        bool isEnable = false;

        EquipItem data = GetEquipDataByEquipItemDbId(dbId);
        if (data == null) return false;

        var table = M2TableDB.Item.SelectByCATEGORY(ItemCategory.EQUIP_LEVEL_GRADE.ToString());
        for (int i = 0; i < table.Count; i++)
        {
            if (Player.Instance.GetAsset(table[i].ID) > 0 &&
                table[i].POINT > data.Level)
            {
                isEnable = true;
                break;
            }
        }

        var table2 = M2TableDB.Item.SelectByCATEGORY(ItemCategory.FIXED_GRADE.ToString());
        for (int i = 0; i < table2.Count; i++)
        {
            if (Player.Instance.GetAsset(table2[i].ID) > 0 &&
                table2[i].POINT > data.Level)
            {
                isEnable = true;
                break;
            }
        }

        return isEnable;
    }

    #endregion

    #region Equip / Slot 정보 관련

    /// <summary>
    /// The request packet carries no fields. The response is delivered to HandlePacket through
    /// GGameServer.Send.
    /// </summary>
    public void SendCheckExpireItemPacket(Action<RecvedPacketMessage> HandlePacket)
    {
        CGCheckPeriodItemReqPacket packet = new CGCheckPeriodItemReqPacket();
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// The expiry request is sent only when the helper's condition holds; otherwise the callback is
    /// never invoked.
    /// </summary>
    public void AllEquipExpireItemCheckAndSendPacket(Action<RecvedPacketMessage> HandlePacket)
    {
        if (GItemHelper.IsAllEquipExpireItem())
            SendCheckExpireItemPacket(HandlePacket);
    }

    /// <summary>
    /// Returns a new list in Equips enumeration order. Equipable items are always included. When
    /// isShowEquipItem is set, non-equipable items sitting in the TEMP or ADVENTURE_LOOT inventory
    /// are added as well.
    /// </summary>
    public List<EquipItem> GetEquipableItemList(bool isShowEquipItem)
    {
        List<EquipItem> equipAableItemList = new List<EquipItem>();
        foreach (var item in Equips)
        {
            EquipItem equip = item.Value;
            if (equip.IsEquipable())
            {
                equipAableItemList.Add(equip);
            }
            else if (isShowEquipItem)
            {
                if (equip.InvenType == ItemInventoryType.TEMP)
                    equipAableItemList.Add(equip);

                else if (equip.InvenType == ItemInventoryType.ADVENTURE_LOOT)
                    equipAableItemList.Add(equip);
            }
        }

        return equipAableItemList;
    }

    #endregion

    #region 도감

    public void UpdateLastBoastItemTime()
    {
        mPcData.UpdateLastBoastItemTime();
    }

    /// <summary>
    /// The comparison is strict, so a current time equal to LastBoastItemTime still blocks
    /// boasting.
    /// </summary>
    public bool CanBoastItem()
    {
        return TimeUtil.GetCurrentDateTime() > mPcData.LastBoastItemTime;
    }

    /// <summary>
    /// Clearing first means item table IDs from items no longer in Equips drop out of the
    /// directory.
    /// </summary>
    public void SetItemDirectory()
    {
        mItemDirectory.Clear();
        foreach (var item in Equips)
        {
            mItemDirectory.Add(item.Value.ItemTableId);
        }
    }

    public bool IsInItemDirectory(M2Int tableId)
    {
        return mItemDirectory.Contains(tableId);
    }

    #endregion

    #region 명예의 칭호

    /// <summary>
    /// An empty or zero equipped title means no title item matches. Otherwise the equipped title
    /// name is compared with the name mapped from the item table ID.
    /// </summary>
    public bool IsUseHonorTitleItemTableId(int itemTableId)
    {
        if (StringExt.IsNullOrEmtpyOrZero(mPcData.UseHonorTitle))
            return false;

        return mPcData.UseHonorTitle == GItemHelper.GetHonorTitleByItmeTable(itemTableId);
    }

    /// <summary>
    /// RemoveHonorTitle passes 0 here to clear the equipped title, and whatever name the helper
    /// maps 0 to is stored as-is.
    /// </summary>
    public void SetUseHonorTitleItemTableId(int itemTableId)
    {
        string honorTitleTableName = GItemHelper.GetHonorTitleByItmeTable(itemTableId);
        mPcData.UseHonorTitle = honorTitleTableName;
    }

    /// <summary>
    /// Item IDs of 0 or below are ignored. An unseen title name is added, and it is flagged as new
    /// for the character-select indicator unless initialize is set. For a title already held, a
    /// message is chosen and then the stored expire time is overwritten with the incoming one.
    /// </summary>
    public void AddHonorTitle(int itemTableId, DateTime expireTime, bool initialize)
    {
        if (itemTableId <= 0) return;

        string honorTitleTableName = GItemHelper.GetHonorTitleByItmeTable(itemTableId);
        if (mPcData.HonorTitleDic.ContainsKey(honorTitleTableName) == false)
        {
            HonorTitle newData = new HonorTitle(itemTableId, expireTime);
            mPcData.HonorTitleDic.Add(honorTitleTableName, newData);

            if (initialize == false)
                IndicatorMgr.Instance.AddCharSelect_New_HONOR_TITLE(newData.HonorTitleTableID);
        }
        else
        {
            HonorTitle currData = mPcData.HonorTitleDic[honorTitleTableName];
            Item_Title_Data tableData = M2TableDB.Item_Title.GetDataByNAME(honorTitleTableName);
            // The message depends on the state held before the update: CHANGE_HONOR_TITLE_2 if the
            // held title is already infinite, otherwise CHANGE_HONOR_TITLE_1 worded as infinite or
            // timed.
            if (currData.IsExpireTimeInfinite())
            {
                SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CHANGE_HONOR_TITLE_2, M2Util.OutputString(tableData.STRING, StringType.NORMAL, true)), SystemMessageType.NORMAL).Show();
            }
            else if (expireTime.Year == 9999)
            {
                SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CHANGE_HONOR_TITLE_1, M2Util.OutputString(tableData.STRING, StringType.NORMAL, true), M2Util.OutputString(M2StrID.CHANGE_HONOR_TITLE_INFINITE, StringType.UI, true)), SystemMessageType.NORMAL).Show();
            }
            else
            {
                SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CHANGE_HONOR_TITLE_1, M2Util.OutputString(tableData.STRING, StringType.NORMAL, true), M2Util.OutputString(M2StrID.CHANGE_HONOR_TITLE_TIME, StringType.UI, true)), SystemMessageType.NORMAL).Show();
            }
            currData.SetHonorTitleExpireTime(expireTime);
        }
    }

    /// <summary>
    /// If the title being removed is the equipped one, the selection is cleared first. The expiry
    /// message is then shown, and finally the dictionary entry is removed.
    /// </summary>
    public void RemoveHonorTitle(int itemTableId)
    {
        string honorTitleTableName = GItemHelper.GetHonorTitleByItmeTable(itemTableId);
        if (mPcData.UseHonorTitle == honorTitleTableName)
            SetUseHonorTitleItemTableId(0);

        Item_Title_Data tableData = M2TableDB.Item_Title.GetDataByNAME(honorTitleTableName);
        SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.HONOR_TITLE_EXPIRE_TIME, M2Util.OutputString(tableData.STRING, StringType.NORMAL, true)), SystemMessageType.NORMAL).Show();
        mPcData.HonorTitleDic.Remove(honorTitleTableName);


    }

    public void ClearHonorTitle()
    {
        mPcData.HonorTitleDic.Clear();
    }

    public HonorTitle GetHonorTitle(int itemTableId)
    {
        return GetHonorTitle(GItemHelper.GetHonorTitleByItmeTable(itemTableId));
    }

    /// <summary>
    /// Returns null instead of throwing when the title name is not held.
    /// </summary>
    public HonorTitle GetHonorTitle(string honorTitle)
    {
        if (mPcData.HonorTitleDic.ContainsKey(honorTitle) == false) return null;
        return mPcData.HonorTitleDic[honorTitle];
    }

    public bool HasHonorTitle(int itemTableId)
    {
        string honorTitleTableName = GItemHelper.GetHonorTitleByItmeTable(itemTableId);
        return mPcData.HonorTitleDic.ContainsKey(honorTitleTableName);
    }

    // 부여한 타이틀 스킬 리스트
    public List<int> GetHonorTitleSkillIdList()
    {
        // Each held title is mapped to its Item_Title row and then to the skill named in
        // REWARD_BUFF_01, and the skill IDs are collected. Titles without a row or a matching
        // skill are skipped.
        List<HonorTitle> honorTitleList = GetEnableHonorTitleList();
        List<int> honorTitleSkillIdList = new List<int>();
        for (int i = 0; i < honorTitleList.Count; i++)
        {
            HonorTitle honorTitle = honorTitleList[i];

            Item_Title_Data itemTitleData = M2TableDB.Item_Title.GetDataByID(honorTitle.HonorTitleTableID);
            if (itemTitleData == null)
                continue;

            Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(itemTitleData.REWARD_BUFF_01);
            if (skillData == null)
                continue;

            honorTitleSkillIdList.Add(skillData.ID);
        }
        return honorTitleSkillIdList;
    }

    public List<SkillData> GetHonorTitleSkillList()
    {
        // Same mapping as GetHonorTitleSkillIdList, but each skill row is wrapped in a SkillData
        // built with the arguments 1 and 0f.
        List<HonorTitle> honorTitleList = GetEnableHonorTitleList();
        List<SkillData> honorTitleSkillIdList = new List<SkillData>();
        for (int i = 0; i < honorTitleList.Count; i++)
        {
            HonorTitle honorTitle = honorTitleList[i];

            Item_Title_Data itemTitleData = M2TableDB.Item_Title.GetDataByID(honorTitle.HonorTitleTableID);
            if (itemTitleData == null)
                continue;

            Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(itemTitleData.REWARD_BUFF_01);
            if (skillData == null)
                continue;

            honorTitleSkillIdList.Add(new SkillData(skillData, 1, 0f));
        }
        return honorTitleSkillIdList;
    }

    /// <summary>
    /// Copies every HonorTitleDic value into a new list and does no filtering. Callers therefore
    /// get a snapshot that later dictionary changes do not alter.
    /// </summary>
    public List<HonorTitle> GetEnableHonorTitleList()
    {
        List<HonorTitle> removeList = new List<HonorTitle>();
        Dictionary<string, HonorTitle>.Enumerator iter = mPcData.HonorTitleDic.GetEnumerator();
        while (iter.MoveNext())
        {
            HonorTitle honorTitle = iter.Current.Value;
            removeList.Add(honorTitle);
        }

        return removeList;
    }

    #endregion

    #region Land

    /// <summary>
    /// Exposes the dictionary held by mPcData itself, so writes through LandDic change the player
    /// data directly. Every lookup in this region treats a TableId of 0 or below as an empty slot.
    /// </summary>
    public ListableDictionary<M2Int, LandData> LandDic { get { return mPcData.LandDic; } }

    /// <summary>
    /// Builds a new list of the occupied slots only, in LandDic.List order.
    /// </summary>
    public List<LandData> GetAvailableLandList()
    {
        List<LandData> result = new List<LandData>();
        List<LandData> list = mPcData.LandDic.List;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].TableId > 0)
            {
                result.Add(list[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns null both for a missing index and for a slot that exists but is empty.
    /// </summary>
    public LandData GetLandData(int landIndex)
    {
        LandData data = null;
        if (LandDic.TryGetValue(landIndex, out data) && data.TableId > 0) return data;
        return null;
    }

    /// <summary>
    /// A linear search over every slot, empty ones included, matching on Dbid.
    /// </summary>
    public LandData GetLandData(M2Int64 landDbid)
    {
        var list = LandDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Dbid == (long)landDbid)
            {
                return list[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the event of the first occupied slot, in list order, that has a non-null event.
    /// </summary>
    public LandEventData GetLandEventData()
    {
        List<LandData> list = LandDic.List;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            LandData data = list[i];
            if (data.TableId > 0)
            {
                LandEventData eventData = data.GetLandEventData();
                if (eventData != null)
                {
                    return eventData;
                }
            }
        }
        return null;
    }

    public LandEventData GetLandEventData(int landIndex)
    {
        LandData data = null;
        if (LandDic.TryGetValue(landIndex, out data) && data.TableId > 0)
        {
            return data.GetLandEventData();
        }

        return null;
    }

    /// <summary>
    /// Sets the flag on every slot, empty ones included. Called without an argument, it clears the
    /// flag.
    /// </summary>
    public void ClearIsCanHelpAsk(bool enable = false)
    {
        List<LandData> list = LandDic.List;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            LandData data = list[i];
            data.IsCanAskHelp = enable;
        }
    }



    /// <summary>
    /// Rebuilds the filtered list on every call just to count it.
    /// </summary>
    public int GetLandCount()
    {
        return GetAvailableLandList().Count;
    }

    /// <summary>
    /// The result is cached in mLandMaxCount, which stays 0 until the first call. On that call one
    /// zero is added to mProbeLandSlotList for each PROBE level row, and each row's
    /// LAND_SLOT_INCREASE value is then written at index LEVEL - 1 while the highest value is
    /// tracked. For example, levels 1 to 3 with values 2, 4 and 6 give the list [2,4,6] and a
    /// maximum of 6.
    /// </summary>
    public int GetTotalLandMaxCount()
    {
        if (mLandMaxCount == 0)
        {
            var table = M2TableDB.Building_Level.SelectByBUILDING(BuildingCategory.PROBE.ToString());
            for (int i = 0; i < table.Count; i++)
            {
                mProbeLandSlotList.Add(0);
            }

            for (int i = 0; i < table.Count; i++)
            {
                Building_Function_Data func = GBuildingHelper.GetBuildingFuncTableData(table[i], BuildingFunctionKind.LAND_SLOT_INCREASE);
                if (func == null) continue;

                // LEVEL must fall between 1 and the number of rows, because the list was sized to
                // the row count.
                mProbeLandSlotList[table[i].LEVEL - 1] = (int)func.VALUE_[0];
                if (mLandMaxCount < func.VALUE_[0])
                {
                    mLandMaxCount = (int)func.VALUE_[0];
                }
            }

            // If no row has a slot function with a positive value, the configured default is used
            // as the total.
            if (mLandMaxCount == 0)
            {
                mLandMaxCount = M2SharedConfig.Instance.DEFAULT_MAX_LAND;
            }
        }

        return mLandMaxCount;
    }

    /// <summary>
    /// Returns the first probe level whose slot count is greater than the land index. With the list
    /// [2,4,6], indexes 0 and 1 give level 1, index 2 gives level 2, index 5 gives level 3, and
    /// index 6 or above falls through. If GetTotalLandMaxCount has not run, the list is empty and
    /// every index falls through.
    /// </summary>
    public int GetProbeLevelOfLandSlot(int LandIndex)
    {
        for (int i = 0; i < mProbeLandSlotList.Count; i++)
        {
            if (mProbeLandSlotList[i] > LandIndex)
            {
                return i + 1;
            }
        }

        // When no level covers the index, an error is logged and level 1 is returned.
        Debug.LogError("probe building table data error - Land Slot Count");
        return 1;
    }

    /// <summary>
    /// Uses the current PROBE building's own slot value rather than the highest across all levels.
    /// Both a missing building and a zero value fall back to DEFAULT_MAX_LAND.
    /// </summary>
    public int GetAvailableLandMaxCount()
    {
        if (HasBuilding(BuildingCategory.PROBE) == false)
            return M2SharedConfig.Instance.DEFAULT_MAX_LAND;

        BuildingData bd = GetBuildingData(BuildingCategory.PROBE);
        Building_Function_Data func = bd.GetFunctionTableData(BuildingFunctionKind.LAND_SLOT_INCREASE);
        int landMaxCount = (int)func.VALUE_[0];
        if (landMaxCount == 0)
        {
            landMaxCount = M2SharedConfig.Instance.DEFAULT_MAX_LAND;
        }
        return landMaxCount;
    }

    /// <summary>
    /// Subtracts occupied slots from the capacity at the highest probe level, while
    /// GetAvailableEmptyLandCount subtracts them from the current building's capacity.
    /// </summary>
    public int GetTotalEmptyLandCount()
    {
        return GetTotalLandMaxCount() - GetLandCount();
    }

    public int GetAvailableEmptyLandCount()
    {
        return GetAvailableLandMaxCount() - GetLandCount();
    }

    /// <summary>
    /// The server land record is converted into a client LandData, which is stored at its index and
    /// replaces anything already there.
    /// </summary>
    public void SetCreateLandData(SytaVia.LandData data)
    {
        LandDic[data.LandIndex] = new M2Client.LandData(data);
    }

    /// <summary>
    /// The key is kept and a fresh LandData built from only the index is stored in its place, so
    /// the slot stays present in the dictionary and its list.
    /// </summary>
    public void DeleteLandData(int landIndex)
    {
        LandDic[landIndex] = new LandData(landIndex);
    }

    /// <summary>
    /// The index taken from the packet must already exist in LandDic. The existing entry is updated
    /// in place by SetServerData instead of being replaced.
    /// </summary>
    public void UpdateLand(GCLandUpdatePacket packet)
    {
        int index = packet.LandData.LandIndex;
        LandDic[index].SetServerData(packet.LandData);
    }

    public void TakeLandProduct(GCTakeLandProductAnsPacket packet)
    {
        // Packets for an empty or unknown slot are ignored.
        if (HasLand(packet.Index))
        {
            var data = LandDic[packet.Index];
            data.RemainProduce = packet.CurrProduce;
            data.ProduceCompleteTime = packet.ProduceCompleteTime;
        }
    }

    /// <summary>
    /// The slot must have a key and also a positive TableId to count as held.
    /// </summary>
    public bool HasLand(int landIndex)
    {
        LandData data = null;
        if (LandDic.ContainsKey(landIndex) == false) return false;
        LandDic.TryGetValue(landIndex, out data);
        if (data.TableId > 0) return true;
        return false;
    }

    /// <summary>
    /// Clears the event on every slot, then queues one MAIN indicator refresh.
    /// </summary>
    public void ClearAllLandEvent()
    {
        List<LandData> list = LandDic.List;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            LandData land = list[i];
            land.ClearLandEvent();
        }
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    #endregion
}
