/*
 * Answers item questions for the client from M2TableDB rows, the shared config and the player:
 * category checks, sell price, and the mappings from equip type to slot, filter group and combat
 * style. Stat totals are built in layers: a base value by grade, plus level, break-limit or
 * power-up parts. They are then formatted by value type, and the Update methods write them into
 * labels and develop slots. Auto-equip picks one item per slot, MAIN before SUB, and drops slots
 * that are unchanged or not yet open. The result is scored by combat-power gain before a page is
 * pushed. Sell, feed and summon checks push pages or dialogs when they fail. The empty-slot set
 * and two caches keep state between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SytaVia;
using M2Client;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using M2;
using NpcClassData = M2Client.NpcClassData;

/// <summary>
/// Item 정보 얻는 Helper
/// </summary>
public static class GItemHelper
{
    /// <summary>
    /// This set is shared by every call to GetEmptyEquipSlot, which clears it and returns it. A
    /// caller must copy the result before calling again.
    /// </summary>
    static HashSet<ClassEquipSlot> mList = new HashSet<ClassEquipSlot>(new ClassEquipSlotComparer());
    /// <summary>
    /// Shared builder used only by GetClassNameList. That method clears it before and after
    /// building each cached string, so nothing is left in it between calls.
    /// </summary>
    static StringBuilder mStringBuilder = new StringBuilder();
    /// <summary>
    /// Compares the row's CATEGORY string with the enum name EQUIPMENT. The match is exact and
    /// case-sensitive, unlike the case-insensitive parse used by IsSellable.
    /// </summary>
    public static bool IsEquip(int itemTableId)
    {
        Item_Data itemTable = M2TableDB.Item.GetDataByID(itemTableId);
        return itemTable.CATEGORY == ItemCategory.EQUIPMENT.ToString();
    }
    /// <summary>
    /// Checks only that the EQUIP_TYPE string begins with LOOK. Any look type written in the table
    /// passes here, while the enum overload below accepts just LOOK_BODY and LOOK_UNIQUE.
    /// </summary>
    public static bool IsLookEquip(int itemTableId)
    {
        Item_Data itemTable = M2TableDB.Item.GetDataByID(itemTableId);
        return itemTable.EQUIP_TYPE.StartsWith("LOOK");
    }
    public static bool IsLookEquip(ItemEquipType equipType)
    {
        switch (equipType)
        {
            case ItemEquipType.LOOK_BODY:
            case ItemEquipType.LOOK_UNIQUE:
                return true;
        }
        return false;
    }
    /// <summary>
    /// 판매가능한 아이템인지 체크한다.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsSellable(EquipItem data)
    {
        // Delegates by table id, so the instance's own grade, level or stats play no part in
        // whether it can be sold.
        return IsSellable((int)data.ItemTableId);
    }
    /// <summary>
    /// 판매가능한 아이템인지 체크한다.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsSellable(int itemTableId)
    {
        // The row overload reads only CATEGORY and SELL_PRICE from this row.
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        return IsSellable(itemData);
    }

    /// <summary>
    /// 판매가능한 아이템인지 체크한다.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsSellable(Item_Data data)
    {
        // The case-insensitive parse throws on a category string that is not in the enum.
        ItemCategory category = (ItemCategory)Enum.Parse(typeof(ItemCategory), data.CATEGORY, true);
        switch(category)
        {
            // Equipment is always sellable, whatever its SELL_PRICE.
            case ItemCategory.EQUIPMENT:
                return true;
        }

        // 판매가격이 0이면 판매불가능
        if ((int)data.SELL_PRICE == 0)
        {
            return false;
        }

        // Any non-equipment row whose SELL_PRICE is not exactly 0 counts as sellable, whatever its
        // sign.
        return true;
    }

    /// <summary>
    /// 큐브 아이템인지 체크 한다
    /// </summary>
    /// <param name="itemTableId"></param>
    /// <returns></returns>
    public static bool IsCubeItem(int itemTableId)
    {
        // Like IsEquip, this is an exact string comparison of CATEGORY with the enum name, here
        // CUBE.
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        if (itemData.CATEGORY == ItemCategory.CUBE.ToString())
            return true;
    
        return false;
    }

    /// <summary>
    /// A fragment is a cube item whose cube row, found through the item's NAME, has UI_CATEGORY
    /// FRAGMENT. IsEnoughCountForSummonCube applies the same FRAGMENT test to decide whether to
    /// show its shortage dialog.
    /// </summary>
    public static bool IsFragmentItem(int itemTableId)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        if (itemData.CATEGORY == ItemCategory.CUBE.ToString())
        {
            // The cube table is keyed by the same NAME as the item table, so the two rows are
            // linked by name, not by id.
            Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemData.NAME);
            // Only cubes whose UI_CATEGORY is FRAGMENT count as fragments.
            if (cubeData.UI_CATEGORY == "FRAGMENT")
                return true;
        
            return false;
        }
        return false;
    }

    /// <summary>
    /// Follows three tables in turn. The item id gives the item NAME, the NAME gives the cube row,
    /// and the cube's SOULSTONE_REWARD class string gives the NPC class row, whose ID is returned.
    /// SetItemIcon uses this to find the NPC icon for a soul stone.
    /// </summary>
    public static M2Int ConvertNpcSoulStoneItmeIdToClassId(int itemId)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemId);
        Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemData.NAME);

        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByCLASS(cubeData.SOULSTONE_REWARD);

        return npcClassData.ID;
    }
	/// <summary>
	/// Runs the soul stone chain backwards. The class ID gives the CLASS string, that string
	/// selects every cube whose SOULSTONE_REWARD equals it, and the first cube's NAME gives the
	/// item row.
	/// </summary>
	public static M2Int ConvertNpcSoulStoneClassIdToItmeId(int classId)
	{
		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classId);
		List<Cube_Data> cubeList = M2TableDB.Cube.SelectBySOULSTONE_REWARD(npcClassData.CLASS);
		// If no cube gives this class, the error is logged and 0 is returned.
		if (cubeList.Count == 0)
		{
			Debug.LogErrorFormat("CubeTable에 CLASS값이 존재하지 않습니다. - Table : Cube_Table, FindKey : {0}", npcClassData.CLASS);
			return 0;
		}

		// Only the first matching cube is used.
		Item_Data itemData = M2TableDB.Item.GetDataByNAME(cubeList[0].NAME);
		// The item row is found by the cube's NAME, the same link the forward conversion uses.
		return itemData.ID;
	}
	/// <summary>
	/// 장비 판매 가격을 구하는 수식
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static int GetEquipSellPrice(EquipItem data)
    {
        // All equipment shares the one Price row named EQUIPMENT. Only the grade index into its
        // SELL_PRICE_G array changes from item to item.
        Price_Data priceData = M2TableDB.Price.GetDataByNAME("EQUIPMENT");
        // Grade is 1-based. Grade 1 reads index 0 of SELL_PRICE_G.
        float sellPriceGCT = (int)priceData.SELL_PRICE_G[(int)data.Grade - 1];
        // Items outside a set keep 100, so the set factor leaves the price unchanged.
        float sellRateRaritySet = 100.0f;
        // A set id of 0 or less means the item is not in a set, so the set rate stays at 100 and
        // leaves the price unchanged.
        if (0 < (int)data.ItemSetTableId)
        {
            // 세트 장비의 판매 비율
            sellRateRaritySet = (int)M2TableDB.Item_Set.GetDataByID((int)data.ItemSetTableId).SELL_RATE;
        }
        
        // Rarity is a zero-based index into the shared config's SELL_RATE_ITEM_RARITY list, and
        // the next check keeps it inside that list.
        int itemRarity = (int)data.Rarity;
        // A rarity outside the configured rate list gives a price of 0 instead of an index error.
        if (itemRarity < 0 || M2SharedConfig.Instance.SELL_RATE_ITEM_RARITY.Count <= itemRarity)
        {
            return 0;
        }

        // GCTG * 장비 등급 판매 비율
        float sellRateRarityItem = (int)M2SharedConfig.Instance.SELL_RATE_ITEM_RARITY[itemRarity];
        // Sell price = grade price × set rate / 100 × rarity rate / 100, truncated to int at the
        // end. For example, a grade price of 1000, a non-set item (100) and a rarity rate of 150
        // give 1000 × 100 / 100 = 1000, then 1000 × 150 / 100 = 1500.
        float result = sellPriceGCT * sellRateRaritySet / 100.0f;
        result = result * sellRateRarityItem / 100.0f;

        // The final cast truncates toward zero. For example, a grade price of 333, no set and a
        // rarity rate of 150 give 333 × 150 / 100 = 499.5, which returns 499.
        return (int)result;
    }

    /// <summary>
    /// Gives the buy-price percentage for a rarity from BUY_RATE_ITEM_RARITY, using the same bounds
    /// check as the sell price. A rarity outside the list gives 0 percent instead of an index
    /// error.
    /// </summary>
    public static int GetEquipRarityBuyPricePercent(ItemRarity rarity)
    {
        int itemRarity = (int)rarity;
        if (itemRarity < 0 || M2SharedConfig.Instance.BUY_RATE_ITEM_RARITY.Count <= itemRarity)
        {
            return 0;
        }

        return (int)M2SharedConfig.Instance.BUY_RATE_ITEM_RARITY[itemRarity];
    }

    /// <summary>
    /// 아이템템 장비유형을 얻어온다.
    /// </summary>
    /// <param name="itemTableId"></param>
    /// <returns></returns>
    public static ItemEquipType GetEquipType(int itemTableId)
    {
        // Looks the row up and defers to the row overload, which turns a null row into -1.
        var itemData = M2TableDB.Item.GetDataByID(itemTableId);
        return GetEquipType(itemData);
    }
    public static ItemEquipType GetEquipType(Item_Data itemTableData)
    {
        if (itemTableData == null)
        {
            // -1 is the sentinel for "no equip type" when the table row is null.
            return (ItemEquipType)(-1);
        }
        // Turning the EQUIP_TYPE string into the enum is left to M2Util.GetItemEquipType.
        return M2Util.GetItemEquipType(itemTableData.EQUIP_TYPE);
    }

    /// <summary>
    /// 아이템 등록 가능한 슬롯 타입을 체크해서 리턴
    /// </summary>
    /// <param name="itemTableId"></param>
    /// <param name="isSub"></param>
    /// <returns></returns>
    public static ClassEquipSlot GetEquipableSlot(int itemTableId, bool isSub = false)
    {
        // ClassEquipSlot_MAX does two jobs: it is the loop bound for slot scans elsewhere in this
        // class, and here it is the "no slot" result.
        ClassEquipSlot result = ClassEquipSlot.ClassEquipSlot_MAX;

        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);

        string equipType = itemData.EQUIP_TYPE;

        // A missing or zero equip type leaves ClassEquipSlot_MAX, meaning the item has no slot.
        if (!StringExt.IsNullOrEmtpyOrZero(equipType))
        {
            ItemEquipType itemEquipType = GetEquipType(itemData);
            // isSub is forwarded unchanged. With this method's default of false, a sword maps to
            // MAIN unless the caller asks for SUB.
            result = ConvertItemEquipTypeToClassEquipSlot(itemEquipType, isSub);
        }

        return result;
    }

    /// <summary>
    /// The default here is isSub = true, so a sword maps to SUB unless the caller passes false.
    /// GetEquipableSlot passes false by default.
    /// </summary>
    public static ClassEquipSlot ConvertItemEquipTypeToClassEquipSlot(ItemEquipType type, bool isSub = true)
    {
        // Equip types not listed below, COLLECT_HOLY among them, leave the result at
        // ClassEquipSlot_MAX, so such items have no slot.
        ClassEquipSlot result = ClassEquipSlot.ClassEquipSlot_MAX;

        switch (type)
        {
            // A sword is the only type that can go in either hand, so this is the only case that
            // reads isSub.
            case ItemEquipType.WEAPON_SWORD:
                {
                    if (isSub)
                        result = ClassEquipSlot.SUB;
                    else
                        result = ClassEquipSlot.MAIN;
                }
                break;

            // These weapons only fit the main hand. A class cannot hold them in the sub slot
            // through this mapping.
            case ItemEquipType.WEAPON_BOW:
            case ItemEquipType.WEAPON_STAFF:
            case ItemEquipType.WEAPON_STICK:
            case ItemEquipType.WEAPON_METEORBLADE:
                {
                    result = ClassEquipSlot.MAIN;
                }
                break;

            // Shields and the three band types only fit the sub hand.
            case ItemEquipType.WEAPON_SHIELD:
            case ItemEquipType.WEAPON_BAND0:
            case ItemEquipType.WEAPON_BAND1:
            case ItemEquipType.WEAPON_BAND2:
                {
                    result = ClassEquipSlot.SUB;
                }
                break;

            // ARMOR_ROBE maps to the armor slot here, so a robe shares the slot with cloaks and
            // body armor.
            case ItemEquipType.ARMOR_CLOAK:
            case ItemEquipType.ARMOR_MALE:
            case ItemEquipType.ARMOR_FEMALE:
            case ItemEquipType.ARMOR_TAIL:
            case ItemEquipType.ARMOR_ROBE:
                {
                    result = ClassEquipSlot.ARMOR;
                }
                break;

            case ItemEquipType.ACCESSORY_NECKLACE:
                {
                    result = ClassEquipSlot.NECKLACE;
                }
                break;

            case ItemEquipType.ACCESSORY_EAR_RING:
                {
                    result = ClassEquipSlot.EARRING;
                }
                break;

            case ItemEquipType.ACCESSORY_RING:
                {
                    result = ClassEquipSlot.RING;
                }
                break;

            // Four COLLECT types share the harvest slot. COLLECT_HOLY is not among them.
            case ItemEquipType.COLLECT_DETERMINAL:
            case ItemEquipType.COLLECT_WATER:
            case ItemEquipType.COLLECT_FIRE:
            case ItemEquipType.COLLECT_GRASS:
                {
                    result = ClassEquipSlot.HARVEST;
                }
                break;

            case ItemEquipType.ACCESSORY_BELT:
                {
                    result = ClassEquipSlot.BELT;
                }
                break;

            // The two look types get their own slots, ARMOR2 and WING, apart from the real armor
            // slot, so a look item never displaces worn armor.
            case ItemEquipType.LOOK_BODY:
                {
                    result = ClassEquipSlot.ARMOR2;
                }
                break;

            case ItemEquipType.LOOK_UNIQUE:
                {
                    result = ClassEquipSlot.WING;
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Sorts equip types into the four inventory filter groups WEAPON, ARMOR, LOOK and ACCESSORY.
    /// Unlike the slot mapping, the sub-hand shield and bands count as weapons here.
    /// </summary>
    public static FilterItemType ConvertItemEquipTypeToFilterItemEquipType(ItemEquipType type)
    {
        switch (type)
        {
            case ItemEquipType.WEAPON_SWORD:
            case ItemEquipType.WEAPON_BOW:
            case ItemEquipType.WEAPON_STAFF:
            case ItemEquipType.WEAPON_SHIELD:
            case ItemEquipType.WEAPON_STICK:
            case ItemEquipType.WEAPON_METEORBLADE:
            case ItemEquipType.WEAPON_BAND0:
            case ItemEquipType.WEAPON_BAND1:
            case ItemEquipType.WEAPON_BAND2:
                {
                    return FilterItemType.WEAPON;
                }

            case ItemEquipType.ARMOR_CLOAK:
            case ItemEquipType.ARMOR_MALE:
            case ItemEquipType.ARMOR_FEMALE:
            case ItemEquipType.ARMOR_TAIL:
                {
                    return FilterItemType.ARMOR;
                }
            
            case ItemEquipType.LOOK_BODY:
            case ItemEquipType.LOOK_UNIQUE:
                {
                    return FilterItemType.LOOK;
                }
        }

        // Every type not listed, including COLLECT types and ARMOR_ROBE, falls into ACCESSORY.
        return FilterItemType.ACCESSORY;
    }

    /// <summary>
    /// 장비 개발의 타겟이 될수 있는 슬롯
    /// </summary>
    /// <param name="equipItem"></param>
    /// <returns></returns>
    public static bool IsEquipItemDevelopTargetEnable(EquipItem equipItem)
    {
        // No isSub argument is passed, so the default true applies and a sword maps to SUB. The
        // outcome is the same either way, because only WING, ARMOR2 and HARVEST are refused.
        ClassEquipSlot type = ConvertItemEquipTypeToClassEquipSlot(equipItem.EquipType);
        switch (type)
        {
            case ClassEquipSlot.WING:
            case ClassEquipSlot.ARMOR2:
            // Look slots and the harvest slot cannot be development targets. Types with no slot
            // mapping pass through as allowed.
            case ClassEquipSlot.HARVEST:
            {
                return false;
            }
        }

        return true;
    }
    
    /// <summary>
    /// 현재 NPC 레벨로 장비 장착 가능여부
    /// </summary>
    /// <returns></returns>
    public static bool IsNpcAvailableEquipSlot(ClassEquipSlot slot, int npcBaseGrade, int npcLevel)
    {
        // The NPC grade base row for the NPC's base grade holds one unlock level per slot. A slot
        // is open once the NPC's level reaches that level, inclusive. For example, a MAIN value of
        // 10 opens MAIN at level 10, but not at 9.
        NPC_Grade_Base_Data npcGradeBaseData = M2TableDB.NPC_Grade_Base.GetDataByGRADE(npcBaseGrade);
        if (slot == ClassEquipSlot.MAIN)
        {
            return npcGradeBaseData.MAIN <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.SUB)
        {
            return npcGradeBaseData.SUB <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.ARMOR)
        {
            return npcGradeBaseData.ARMOR <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.NECKLACE)
        {
            return npcGradeBaseData.NECKLACE <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.BELT)
        {
            return npcGradeBaseData.BELT <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.RING)
        {
            return npcGradeBaseData.RING <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.EARRING)
        {
            return npcGradeBaseData.EARRING <= npcLevel ? true : false;
        }
        else if (slot == ClassEquipSlot.HARVEST)
        {
            return npcGradeBaseData.HARVEST <= npcLevel ? true : false;
        }

        // Slots without a level column, such as WING and ARMOR2, are never available to NPCs.
        return false;
    }

    /// <summary>
    /// Lists the slots that unlock when an NPC goes from one level to a higher one. The list is
    /// empty when the level did not rise, including when both levels are equal.
    /// </summary>
    public static List<ClassEquipSlot> GetNpcNewAvailableEquipSlotList(int npcBaseGrade, int beforeNpcLevel, int afterNpcLevel)
    {
        List<ClassEquipSlot> newSlots = new List<ClassEquipSlot>();
        if (beforeNpcLevel < afterNpcLevel)
        {
            // Every slot value below ClassEquipSlot_MAX is tried, including WING and ARMOR2, for
            // which GetNpcAvailableEquipSlotLevel returns 0.
            for (int i = 0; i < (int)ClassEquipSlot.ClassEquipSlot_MAX; i++)
            {
                ClassEquipSlot type = (ClassEquipSlot)i;
                int level = GetNpcAvailableEquipSlotLevel(type, npcBaseGrade);
                // The range is exclusive of the old level and inclusive of the new one. For
                // example, going from 10 to 15 includes a slot opening at 15 but not one at 10.
                if (beforeNpcLevel < level && level <= afterNpcLevel)
                {
                    newSlots.Add(type);
                }
            }
        }

        return newSlots;
    }

    public static int GetNpcAvailableEquipSlotLevel(ClassEquipSlot slot, int npcBaseGrade)
    {
        // Returns the same columns that IsNpcAvailableEquipSlot compares against, so the two
        // methods agree on when each slot opens.
        NPC_Grade_Base_Data npcGradeBaseData = M2TableDB.NPC_Grade_Base.GetDataByGRADE(npcBaseGrade);
        switch (slot)
        {
            case ClassEquipSlot.MAIN: return (int)npcGradeBaseData.MAIN;
            case ClassEquipSlot.SUB: return (int)npcGradeBaseData.SUB;
            case ClassEquipSlot.ARMOR: return (int)npcGradeBaseData.ARMOR;
            case ClassEquipSlot.NECKLACE: return (int)npcGradeBaseData.NECKLACE;
            case ClassEquipSlot.EARRING: return (int)npcGradeBaseData.EARRING;
            case ClassEquipSlot.RING: return (int)npcGradeBaseData.RING;
            case ClassEquipSlot.BELT: return (int)npcGradeBaseData.BELT;
            case ClassEquipSlot.HARVEST: return (int)npcGradeBaseData.HARVEST;
        }

        // Slots without a level column return 0, so they count as new only when beforeNpcLevel is
        // negative.
        return 0;
    }

    /// <summary>
    /// Answers whether an item of the given equip type may sit in the given slot. It is the reverse
    /// of ConvertItemEquipTypeToClassEquipSlot, and a sword passes for both MAIN and SUB.
    /// </summary>
    public static bool IsCorrectType(ClassEquipSlot slotType, ItemEquipType equipType)
    {
        switch (slotType)
        {
            case ClassEquipSlot.MAIN:
                {
                    switch (equipType)
                    {
                        case ItemEquipType.WEAPON_SWORD:
                        case ItemEquipType.WEAPON_STAFF:
                        case ItemEquipType.WEAPON_BOW:
                        case ItemEquipType.WEAPON_STICK:
                        case ItemEquipType.WEAPON_METEORBLADE:
                            return true;
                    }
                }
                break;

            case ClassEquipSlot.SUB:
                {
                    switch (equipType)
                    {
                        case ItemEquipType.WEAPON_SHIELD:
                        case ItemEquipType.WEAPON_BAND0:
                        case ItemEquipType.WEAPON_BAND1:
                        case ItemEquipType.WEAPON_BAND2:
                        case ItemEquipType.WEAPON_SWORD:
                            return true;
                    }
                }
                break;

            case ClassEquipSlot.ARMOR:
                {
                    switch (equipType)
                    {
                        case ItemEquipType.ARMOR_CLOAK:
                        case ItemEquipType.ARMOR_ROBE:
                        case ItemEquipType.ARMOR_MALE:
                        case ItemEquipType.ARMOR_TAIL:
                        case ItemEquipType.ARMOR_FEMALE:
                            return true;
                    }
                }
                break;

            case ClassEquipSlot.NECKLACE:
                if (equipType == ItemEquipType.ACCESSORY_NECKLACE)
                    return true;
                break;

            case ClassEquipSlot.EARRING:
                if (equipType == ItemEquipType.ACCESSORY_EAR_RING)
                    return true;
                break;

            case ClassEquipSlot.RING:
                if (equipType == ItemEquipType.ACCESSORY_RING)
                    return true;
                break;

            case ClassEquipSlot.HARVEST:
                // HARVEST accepts all five COLLECT types, COLLECT_HOLY included.
                if (equipType == ItemEquipType.COLLECT_DETERMINAL ||
                    equipType == ItemEquipType.COLLECT_WATER ||
                    equipType == ItemEquipType.COLLECT_FIRE ||
                    equipType == ItemEquipType.COLLECT_GRASS ||
                    equipType == ItemEquipType.COLLECT_HOLY)
                    return true;
                break;

            case ClassEquipSlot.BELT:
                if (equipType == ItemEquipType.ACCESSORY_BELT)
                    return true;
                break;
			case ClassEquipSlot.WING:
                if (equipType == ItemEquipType.LOOK_UNIQUE)
                    return true;
                break;
			case ClassEquipSlot.ARMOR2:
				if (equipType == ItemEquipType.LOOK_BODY)
					return true;
				break;
        }

        return false;
    }

    /// <summary>
    /// The five COLLECT types are the ones barred from equipment development. The level-up and
    /// break-limit feed checks call this to refuse gathering gear as feed material.
    /// </summary>
    public static bool IsNotEquipItemDevelopItemType(ItemEquipType type)
    {
        switch (type)
        {
            case ItemEquipType.COLLECT_DETERMINAL:
            case ItemEquipType.COLLECT_WATER:
            case ItemEquipType.COLLECT_FIRE:
            case ItemEquipType.COLLECT_GRASS:
            case ItemEquipType.COLLECT_HOLY:
                {
                    return true;
                }
            
        }

        return false;
    }
    
    /// <summary>
    /// Lists the weapon, armor and accessory types that development accepts. ARMOR_CLOAK,
    /// ARMOR_ROBE, the look types and the COLLECT types are not listed, so they return false.
    /// </summary>
    public static bool IsEquipItemDevelopItemType(ItemEquipType type)
    {
        switch (type)
        {
            // 무기
            case ItemEquipType.WEAPON_SWORD:
            case ItemEquipType.WEAPON_BOW:
            case ItemEquipType.WEAPON_STAFF:
            case ItemEquipType.WEAPON_SHIELD:
            case ItemEquipType.WEAPON_STICK:
            case ItemEquipType.WEAPON_METEORBLADE:
            case ItemEquipType.WEAPON_BAND0:
            case ItemEquipType.WEAPON_BAND1:
            case ItemEquipType.WEAPON_BAND2:
            {
                return true;
            }

            // 방어구
            case ItemEquipType.ARMOR_MALE:
            case ItemEquipType.ARMOR_FEMALE:
            case ItemEquipType.ARMOR_TAIL:
                {
                    return true;
                }

            // 액세서리
            case ItemEquipType.ACCESSORY_RING:
            case ItemEquipType.ACCESSORY_NECKLACE:
            case ItemEquipType.ACCESSORY_BELT:
            case ItemEquipType.ACCESSORY_EAR_RING:
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The three band variants are sub-hand weapons. GetEquipWeaponsDataByEquipItemData leaves a
    /// band out of the secondary weapon data.
    /// </summary>
    public static bool IsBand(ItemEquipType type)
    {
        switch (type)
        {
            case ItemEquipType.WEAPON_BAND0:
            case ItemEquipType.WEAPON_BAND1:
            case ItemEquipType.WEAPON_BAND2:
                return true;
        }

        return false;
    }

	/// <summary>
	/// Looks up both item rows by id, turns their EQUIP_TYPE strings into enums, and checks the
	/// pair against the class's EQUIP row name. isNpc picks whether classId indexes the NPC class
	/// table or the PC class table; both rows carry an EQUIP name.
	/// </summary>
	public static bool IsCorrectPair(int classId, int mainTableId, int subTableId, bool isNpc = false)
    {
        Item_Data mainItemData = M2TableDB.Item.GetDataByID(mainTableId);
        Item_Data subItemData = M2TableDB.Item.GetDataByID(subTableId);
        // An unknown EQUIP_TYPE becomes -1 and matches only a pair entry that also parses to -1.
        ItemEquipType mainType = M2EnumHelper.ToEnumFast<ItemEquipType>(mainItemData.EQUIP_TYPE, (ItemEquipType) (-1));
        ItemEquipType subType = M2EnumHelper.ToEnumFast<ItemEquipType>(subItemData.EQUIP_TYPE, (ItemEquipType) (-1));

        // GetHigherCombatPowerEquipList passes isNpc as "not a PC", so any non-PC class kind takes
        // the NPC branch.
        if (isNpc)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classId);
            return IsCorrectPair(npcClassData.EQUIP, mainType, subType);
        }
        else
        {
            PC_Class_Data npcClassData = M2TableDB.PC_Class.GetDataByID(classId);
            return IsCorrectPair(npcClassData.EQUIP, mainType, subType);
        }
    }

    /// <summary>
    /// A pair is valid when some index has MAIN_ and SUB_ equal to the given main and sub types.
    /// For example, with MAIN_ = {SWORD, STAFF} and SUB_ = {SHIELD, BAND0}, a sword with a band
    /// fails, because the sword's entry pairs it with a shield.
    /// </summary>
    public static bool IsCorrectPair(string equip, ItemEquipType mainType, ItemEquipType subType)
    {
        var equipData = M2TableDB.Class_Equip.GetDataByNAME(equip);
        // MAIN_ and SUB_ are read as parallel arrays, so SUB_ needs at least as many entries as
        // MAIN_.
        for (int i = 0; i < equipData.MAIN_.Length; ++i)
        {
            // A table entry that does not parse becomes -1, the same value IsCorrectPair gives an
            // unknown item type.
            var chkMainType = M2EnumHelper.ToEnumFast<ItemEquipType>(equipData.MAIN_[i], (ItemEquipType) (-1));
            var chkSubType = M2EnumHelper.ToEnumFast<ItemEquipType>(equipData.SUB_[i], (ItemEquipType) (-1));
            if (mainType == chkMainType && subType == chkSubType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 중복으로 장착불가능한 슬롯에 비어있는 슬롯을 리턴
    /// </summary>
    /// <param name="equipItems"></param>
    /// <param name="restrictSlots">중복으로 장착불가능한 슬롯정보들</param>
    /// <returns></returns>
    public static HashSet<ClassEquipSlot> GetEmptyEquipSlot(
        EquipItem[] equipItems,
        params ClassEquipSlot[] restrictSlots)
    {
        // 장착이 가능하면서 비어있는 슬롯
        mList.Clear();

        // equipItems is indexed by slot value, so it needs at least ClassEquipSlot_MAX entries.
        for (int i = 0; i < (int)ClassEquipSlot.ClassEquipSlot_MAX; i++)
        {
            // 장비가 있으면 넘어간다.
            if (equipItems[i] != null)
            {
                continue;
            }

            ClassEquipSlot slot = (ClassEquipSlot)i;
            // isMatch is reset for each empty slot and set when that slot appears anywhere in
            // restrictSlots. A slot listed twice in restrictSlots has no extra effect.
            bool isMatch = false;

            // 중복으로 장착불가능한 슬롯에 해당하는지를 체크
            for (int restrictSlotIndex = 0; restrictSlotIndex < restrictSlots.Length; restrictSlotIndex++)
            {
                if (slot == restrictSlots[restrictSlotIndex])
                {
                    isMatch = true;
                    break;
                }
            }

            // 중복으로 장착불가능한 슬롯이라면 넘어간다.
            if (isMatch)
            {
                continue;
            }

            // Only empty, unrestricted slots reach this point. For example, with MAIN and RING
            // empty and RING restricted, the set ends up holding just MAIN.
            mList.Add(slot);
        }

        return mList;
    }

    /// <summary>
    /// grade is one-based and indexes the per-grade break-limit arrays. isMainStat2 picks the MAIN2
    /// column over MAIN1.
    /// </summary>
    public static int GetMainStatBreakLimitValue(Item_Stat_Data statData, int grade, int breakLimitCount, bool isMainStat2)
    {
        // The break-limit bonus is linear: the per-grade value times the break count. For example,
        // 20 × 3 = 60.
        int statValue = !isMainStat2 ?
                                 (int)statData.MAIN1_BREAK_LIMIT_G[grade - 1] * breakLimitCount :
                                 (int)statData.MAIN2_BREAK_LIMIT_G[grade - 1] * breakLimitCount;
    
        return statValue;
    }

    /// <summary>
    /// Uses the same indexing as the break-limit part: grade 1 reads index 0 of MAIN_LV_G or
    /// MAIN2_LV_G.
    /// </summary>
    public static int GetMainStatLevelValue(Item_Stat_Data statData, int grade, int level, bool isMainStat2)
    {
        // The level bonus is linear in level. Level 0 adds nothing.
        int statValue = !isMainStat2 ?
                                 (int)statData.MAIN_LV_G[grade - 1] * level :
                                 (int)statData.MAIN2_LV_G[grade - 1] * level;
        
        return statValue;
    }

    /// <summary>
    /// The base value at a grade, with no level or break bonus. For example, MAIN_G = {100, 150}
    /// gives 150 at grade 2.
    /// </summary>
    public static int GetMainStatValue(Item_Stat_Data statData, int grade, bool isMainStat2)
    {
        int statValue = (int)(!isMainStat2 ? statData.MAIN_G[grade - 1] : statData.MAIN2_G[grade - 1]);
        
        return statValue;
    }

    /// <summary>
    /// The defaults (grade 0, level -1, break count -1) mean "use the item's own values". The
    /// develop previews pass explicit numbers to show what the stat would become.
    /// </summary>
    public static int GetMainStatAllValue(EquipItem data, bool isMainStat2, int grade = 0, int level = -1, int breakLimitCount = -1)
    {
        // Both main stats live in the one row named by MainStatTableId, in the MAIN and MAIN2
        // columns.
        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

        // A grade of 0 or less and a negative level or break count fall back to the item's own
        // values. The total is base + level bonus + break bonus. For example, with base 100, 10
        // per level at level 5, and 20 per break at 2 breaks, the total is 100 + 50 + 40 = 190.
        int statValue = GetMainStatValue(statData, grade <= 0 ? (int)data.Grade : grade, isMainStat2);
        statValue += GetMainStatLevelValue(statData, grade <= 0 ? (int)data.Grade : grade, level < 0 ? (int)data.Level : level, isMainStat2);
        statValue += GetMainStatBreakLimitValue(statData, grade <= 0 ? (int)data.Grade : grade, breakLimitCount < 0 ? (int)data.BreakLimitCount : breakLimitCount, isMainStat2);

        return statValue;
    }

    /// <summary>
    /// Computes the same total as GetMainStatAllValue, then formats it using the stat name and
    /// value type from the chosen column.
    /// </summary>
    public static string GetMainStatAllValueString(EquipItem data, bool isMainStat2, int grade = 0, int level = -1, int breakLimitCount = -1)
    {
        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

        // STAT and VALUE_TYPE describe the first main stat, and STAT2 and VALUE_TYPE2 the second.
        // The chosen pair decides how the number is formatted.
        string stat = !isMainStat2 ? statData.STAT : statData.STAT2;
        string valueType = !isMainStat2 ? statData.VALUE_TYPE : statData.VALUE_TYPE2;


        int statValue = GetMainStatAllValue(data, isMainStat2, grade, level, breakLimitCount);
        
        return GetMainStatValueString(stat, valueType, statValue);
    }

    /// <summary>
    /// A stat string that does not parse is treated as HP, and a value type that does not parse is
    /// treated as POINT.
    /// </summary>
    public static string GetMainStatValueString(string stat, string valueType, int value)
    {
        StatType statType = M2EnumHelper.ToEnumFast<StatType>(stat, StatType.HP);
        // The stat-type exceptions are checked before the table value type, so they win even when
        // VALUE_TYPE says RATE.
        if (GStatHelper.IsExceptPercentageStat(statType))
        {
            // n0 adds group separators and drops decimals. For example, 12345 becomes 12,345 under
            // a culture that groups with commas.
            return value.ToString("n0");
        }
        else if (GStatHelper.IsExceptPointStat(statType))
        {
            // For these stats the raw value is already a whole percent, so it is not scaled by
            // 0.1.
            return string.Format("{0}%", value);
        }
        else if (M2EnumHelper.ToEnumFast<StatValueType>(valueType, StatValueType.POINT) == StatValueType.RATE)
        {
            // RATE values are stored in tenths of a percent. For example, 125 is shown as "12.5%",
            // and 120 as "12%" because of the 0.# format.
            return string.Format("{0:0.#}%", value * 0.1f);
        }
        else
        {
            // POINT values, and any value type other than RATE, are shown as whole numbers with
            // group separators.
            return value.ToString("n0");
        }
    }

    /// <summary>
    /// Follows the same formatting rules as GetMainStatValueString, in the same order, but takes
    /// the stat name and value type from the sub stat's own row.
    /// </summary>
    public static string GetSubStatValueString(Item_Stat_Data data, int baseValueInt)
    {
        StatType statType = M2EnumHelper.ToEnumFast<StatType>(data.STAT, StatType.HP);
        if (GStatHelper.IsExceptPercentageStat(statType))
        {
            return baseValueInt.ToString("n0");
        }
        else if (GStatHelper.IsExceptPointStat(statType))
        {
            return string.Format("{0}%", baseValueInt);
        }
        else if (M2EnumHelper.ToEnumFast<StatValueType>(data.VALUE_TYPE, StatValueType.POINT) == StatValueType.RATE)
        {
            return string.Format("{0:0.#}%", baseValueInt * 0.1f);
        }
        else
        {
            return baseValueInt.ToString("n0");
        }
    }

    /// <summary>
    /// On invalid data the labels are blanked before false is returned, so callers can return at
    /// once without clearing them.
    /// </summary>
    private static bool CheckValidForUpdateStatLabel(EquipItem data, bool isMainStat2, params UILabel[] labels)
    {
        if (CheckValidEquipItemData(data, isMainStat2) == false)
        {
            InitStatLabel(labels);
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// An item is valid when it has a positive grade, a non-negative level and a positive main stat
    /// id. For the second main stat, STAT2 must also be set.
    /// </summary>
    private static bool CheckValidEquipItemData(EquipItem data, bool isMainStat2)
    {
        if (data == null)
        {
            return false;
        }

        // Grade must be at least 1 because the stat getters index their per-grade arrays with
        // grade - 1.
        if ((int)data.Grade <= 0 || (int)data.Level < 0 || (int)data.MainStatTableId <= 0)
        {
            return false;
        }

        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);
        if (isMainStat2 && StringExt.IsNullOrEmtpyOrZero(statData.STAT2))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Null labels are skipped, so callers may pass labels they do not always have.
    /// </summary>
    private static void InitStatLabel(params UILabel[] labels)
    {
        for (int i = 0; i < labels.Length; i++)
        {
            if (labels[i] == null)
            {
                continue;
            }

            labels[i].text = string.Empty;
        }
    }

    /// <summary>
    /// Writes the main stat name and total into two labels, both wrapped in the main-stat colour
    /// code from the string table.
    /// </summary>
    public static void UpdateMainStatLabel(EquipItem data, UILabel typeLabel, UILabel valueLabel, bool isMainStat2 = false)
    {
        if (CheckValidForUpdateStatLabel(data, isMainStat2, typeLabel, valueLabel) == false)
        {
            return;
        }

        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

        string statTypeString = GStatHelper.GetStatTypeString(statData, isMainStat2);
        string statValueString = GetMainStatAllValueString(data, isMainStat2);

        string color = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_MAIN, StringType.UI);
        // [-] closes the colour opened by the code at the start of the label.
        typeLabel.text = string.Format("{0}{1}[-]", color, statTypeString);
        valueLabel.text = string.Format("{0}{1}[-]", color, statValueString);
    }

    /// <summary>
    /// Shows current and previewed main stats in up to two slots: index 0 is the first main stat,
    /// and every later index uses the second. The preview adds the plus arguments to the item's
    /// grade, level and break count.
    /// </summary>
    public static void UpdateMainStatLabelForItemDevelop(EquipItem data, UIItemDevelopStatSlot[] statSlot, int plusGradeUp = 0, int plusLevelUp = 0, int plusBreakLimitCount = 0)
    {
        // Every slot is reset first, so slots after a failed check stay blank.
        int i;
        for (i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }
        bool isMainStat2 = false;

        for (i = 0; i < statSlot.Length; i++)
        {
            // 0: MAIN STAT, 1: MAIN STAT2
            if (i > 0)
            {
                isMainStat2 = true;
            }

            // A failed check ends the loop, so when the first main stat is invalid the second is
            // not shown either.
            if (CheckValidEquipItemData(data, isMainStat2) == false)
            {
                break;
            }

            Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

            string statTypeString = GStatHelper.GetStatTypeString(statData, isMainStat2);
            string statValueString = GetMainStatAllValueString(data, isMainStat2);
            // The preview passes an explicit grade, level and break count, each the current value
            // plus its increase. With all increases 0 the preview string equals the current one,
            // and no arrow is shown.
            string statValueString_Result = GetMainStatAllValueString(data, isMainStat2, (int)data.GetGrade() + plusGradeUp, (int)data.Level + plusLevelUp, (int)data.BreakLimitCount + plusBreakLimitCount);

            statSlot[i].StatType.text = statTypeString;
            statSlot[i].StatValue.text = statValueString;
            if (statSlot[i].StatResultArrow != null)
            {
                // The arrow is shown only when a preview exists and differs from the current
                // value.
                statSlot[i].StatResultArrow.text = !StringExt.IsNullOrEmtpyOrZero(statValueString_Result) && (statValueString_Result != statValueString) ? GUIString.ARROW : string.Empty;
            }

            if (statSlot[i].StatResultValue != null)
            {
                statSlot[i].StatResultValue.text = !StringExt.IsNullOrEmtpyOrZero(statValueString_Result) && (statValueString_Result != statValueString) ? statValueString_Result : string.Empty;
            }
        }
    }

    /// <summary>
    /// Like the develop preview, but only a grade increase is previewed, and the level falls back
    /// to 0 in that preview.
    /// </summary>
    public static void UpdateMainStatLabelForGradeUp(EquipItem data, UIItemDevelopStatSlot[] statSlot, int plusGradeUp = 0)
    {
        int i;
        for (i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }
        bool isMainStat2 = false;

        for (i = 0; i < statSlot.Length; i++)
        {
            // 0: MAIN STAT, 1: MAIN STAT2
            if (i > 0)
            {
                isMainStat2 = true;
            }

            if (CheckValidEquipItemData(data, isMainStat2) == false)
            {
                break;
            }

            Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

            string statTypeString = GStatHelper.GetStatTypeString(statData, isMainStat2);
            string statValueString = GetMainStatAllValueString(data, isMainStat2);
            // Starts empty. Each branch below then fills it, so the comparison after it always has
            // a value.
            string statValueString_Result = String.Empty;
            if (plusGradeUp > 0)
            {
                // The grade-up preview passes level 0, so the level resets, while the break count
                // stays the same.
                statValueString_Result = GetMainStatAllValueString(data, isMainStat2, (int)data.GetGrade() + plusGradeUp, 0, -1);
            }
            else
            {
                // Without a grade increase, the preview matches the current value, so the arrow
                // stays hidden.
                statValueString_Result = GetMainStatAllValueString(data, isMainStat2, 0, -1, -1);
            }

            statSlot[i].StatType.text = statTypeString;
            statSlot[i].StatValue.text = statValueString;
            if (statSlot[i].StatResultArrow != null)
            {
                statSlot[i].StatResultArrow.text = !StringExt.IsNullOrEmtpyOrZero(statValueString_Result) && (statValueString_Result != statValueString) ? GUIString.ARROW : string.Empty;
            }

            if (statSlot[i].StatResultValue != null)
            {
                statSlot[i].StatResultValue.text = !StringExt.IsNullOrEmtpyOrZero(statValueString_Result) && (statValueString_Result != statValueString) ? statValueString_Result : string.Empty;
            }
        }
    }

    /// <summary>
    /// Compares an item's main stat with the target's, the item currently worn, and sets an up or
    /// down arrow. Equal totals of the same stat leave the arrow empty.
    /// </summary>
    public static void UpdateMainStatLabelForCompare(EquipItem data, EquipItem target, UILabel typeLabel, UILabel valueLabel, UILabel arrowLabel, bool isMainStat2 = false)
    {
        if (CheckValidForUpdateStatLabel(data, isMainStat2, typeLabel, valueLabel) == false)
        {
            return;
        }

        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID((int)data.MainStatTableId);

        string statTypeString = GStatHelper.GetStatTypeString(statData, isMainStat2);
        string statValueString = GetMainStatAllValueString(data, isMainStat2);
        string arrowString = string.Empty;

        string color = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_MAIN, StringType.UI);

        // 장착 아이템이 없으면 무조건 상승
        if (target == null)
        {
            string colorUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_UP, StringType.UI);
            arrowString = string.Format("{0}{1}[-]", colorUp, GUIString.ARROW_DROP_UP);
        }
        else
        {
            // Both totals use each item's own grade, level and break count.
            int statValue = GetMainStatAllValue(data, isMainStat2);
            Item_Stat_Data targetStatData = M2TableDB.Item_Stat.GetDataByID((int)target.MainStatTableId);
            int targetStatValue = GetMainStatAllValue(target, isMainStat2);

            // 스탯타입이 동일하고 스택값이 다를때
            if (statData.STAT.Equals(targetStatData.STAT) && statData.VALUE_TYPE.Equals(targetStatData.VALUE_TYPE))
            {
                if (statValue > targetStatValue)
                {
                    string colorUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_UP, StringType.UI);
                    arrowString = string.Format("{0}{1}[-]", colorUp, GUIString.ARROW_DROP_UP);
                }
                else if (statValue < targetStatValue)
                {
                    string colorDown = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_DOWN, StringType.UI);
                    arrowString = string.Format("{0}{1}[-]", colorDown, GUIString.ARROW_DROP_DOWN);
                }
            }
            else
            {
                // A different stat or value type cannot be compared number to number, so it is
                // shown as an increase.
                string colorUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_UP, StringType.UI);
                arrowString = string.Format("{0}{1}[-]", colorUp, GUIString.ARROW_DROP_UP);
            }
        }

        typeLabel.text = string.Format("{0}{1}[-]", color, statTypeString);
        valueLabel.text = string.Format("{0}{1}[-]", color, statValueString);
        arrowLabel.text = arrowString;
    }

    /// <summary>
    /// Writes all sub stats into two multi-line labels, names in one and values in the other. Both
    /// labels are cleared first, so a null item leaves them empty.
    /// </summary>
    public static void UpdateSubStatLabel(EquipItem data, UILabel typeLabel, UILabel valueLabel, bool forceShow = false )
    {
        typeLabel.text = string.Empty;
        valueLabel.text = string.Empty;

        if (data == null)
        {
            return;
        }

        string colorSub = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_SUB, StringType.UI);

        // The sub colour opens the name label once. It is repeated before each value because the
        // value lines are built separately.
        StringBuilder typeNameSB = new StringBuilder(colorSub);
        StringBuilder valueSB = new StringBuilder();

        for (int i = 0; i < data.ItemSubStatInfoList.Count; i++)
        {
            // 데이터가 없으면 건너뜀
            int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
            // grade 0 and level -1 mean the item's own grade and level.
            int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data, 0, -1);
            // Rows with no table id or no positive value are skipped.
            if (statTableId <= 0 || statValueInt <= 0)
            {
                continue;
            }

            // 스탯들 사이에 여백 생성
            if (i > 0)
            {
                typeNameSB.AppendLine();
                valueSB.AppendLine();
            }

            // The sub stat row gives the STAT name for the label and the value type that
            // GetSubStatValueString formats with.
            Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

            // 스탯 이름 생성
            typeNameSB.Append(GStatHelper.GetStatTypeString(itemStatData.STAT));

            // 스탯 값들 생성
            valueSB.Append(colorSub);
            valueSB.Append(GetSubStatValueString(itemStatData, statValueInt));
        }

        typeLabel.text = typeNameSB.ToString();
        valueLabel.text = valueSB.ToString();
    }

    /// <summary>
    /// Shows each sub stat's current value next to its value after adding plusGrade and plusLevel.
    /// Only grade and level feed the preview, because the sub stat total has no break-limit part.
    /// </summary>
    public static void UpdateSubStatLabelForItemDevelop(EquipItem data, UIItemDevelopStatSlot[] statSlot, int plusGrade = 0, int plusLevel = 0, int plusBreakLimitCount = 0, bool setLockColor = false)
    {
        for (int i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }

        if (data == null)
            return;

        for (int i = 0; i < statSlot.Length; i++)
        {
            // 데이터가 없으면 건너뜀
            if (data.ItemSubStatInfoList.Count <= i)
            {
                break;
            }

            int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
            // The current value uses the item's own grade and level through the defaults.
            int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data);
            // For example, an item at grade 2 and level 5 with plusLevel 10 is previewed at grade
            // 2, level 15. If SUB_STAT_UP_LV is 10, level 15 crosses one more step than level 5,
            // so the value rises by one SUB_LV_G.
            int statValueInt_Change = GetSubStatAllValue(data.ItemSubStatInfoList[i], data, (int)data.Grade + plusGrade, (int)data.Level + plusLevel);

            Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

            // 스탯 이름 생성
            statSlot[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
            statSlot[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);

            // The arrow and preview value appear only when the previewed value differs from the
            // current one.
            bool resultEquals = (statValueInt_Change == statValueInt);
            if (statSlot[i].StatResultArrow != null)
            {
                statSlot[i].StatResultArrow.text = resultEquals ? string.Empty : GUIString.ARROW;
            }

            if (statSlot[i].StatResultValue != null)
            {
                statSlot[i].StatResultValue.text = resultEquals ? string.Empty : GetSubStatValueString(itemStatData, statValueInt_Change);
            }
        }
    }

    /// <summary>
    /// Same layout as the develop preview, but the grade-up preview resets the level to 0, so a
    /// grade-up can show a sub stat losing its level part.
    /// </summary>
    public static void UpdateSubStatLabelForItemGradeUp(EquipItem data, UIItemDevelopStatSlot[] statSlot, int plusGrade = 0, int plusLevel = 0, int plusBreakLimitCount = 0)
    {
        for (int i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }

        if (data == null)
            return;

        for (int i = 0; i < statSlot.Length; i++)
        {
            // 데이터가 없으면 건너뜀
            if (data.ItemSubStatInfoList.Count <= i)
            {
                break;
            }

            int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
            int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data);
            // The preview assumes level 0 after the grade change.
            int statValueInt_Change = GetSubStatAllValue(data.ItemSubStatInfoList[i], data, (int)data.Grade + plusGrade, 0);

            Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

            // 스탯 이름 생성
            statSlot[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
            statSlot[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);

            bool resultEquals = (statValueInt_Change == statValueInt);
            if (statSlot[i].StatResultArrow != null)
            {
                // The arrow and preview appear only for a real grade increase.
                statSlot[i].StatResultArrow.text = !resultEquals && plusGrade > 0 ? GUIString.ARROW : string.Empty;
            }

            if (statSlot[i].StatResultValue != null)
            {
                statSlot[i].StatResultValue.text = !resultEquals && plusGrade > 0 ? GetSubStatValueString(itemStatData, statValueInt_Change) : string.Empty;
            }
        }
    }

    /// <summary>
    /// Displays the sub stats after a rarity change, all in the unlock colour, and turns on one
    /// sprite for each sub stat.
    /// </summary>
    public static void UpdateSubStatLabelForChangeRarityResult(EquipItem targetData, UISprite[] spriteList, UIItemDevelopStatSlot[] statSlot)
    {
        for (int i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }

        // Every sprite is hidden first, so sprites for indices the item has no sub stat for stay
        // hidden.
        for (int i = 0; i < spriteList.Length; i++)
        {
            spriteList[i].SafeSetActive(false);
        }

        // A null list leaves every slot reset and every sprite hidden.
        if (targetData.ItemSubStatInfoList == null)
        {
            return;
        }

        if (targetData.ItemSubStatInfoList.Count > 0)
        {
            for (int i = 0; i < targetData.ItemSubStatInfoList.Count; i++)
            {
                int statTableId = targetData.ItemSubStatInfoList[i].SubStatTableId;
                int statValueInt = GetSubStatAllValue(targetData.ItemSubStatInfoList[i], targetData);

                // Sprites are shown for every sub stat present, even beyond the number of stat
                // slots.
                if (spriteList.Length > i)
                {
                    spriteList[i].SafeSetActive(true);
                }

                if (statSlot.Length <= i)
                {
                    break;
                }

                Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

                // Colours are set on every filled slot because ResetSlot runs first.
                statSlot[i].StatType.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;
                statSlot[i].StatValue.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;

                statSlot[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
                statSlot[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);
            }
        }
    }

    /// <summary>
    /// Shows current sub stats before a power-up. Each stat's result column reads ??? or stays
    /// blank, depending on its IsLock value.
    /// </summary>
    public static void UpdateSubStatLabelForPowerUp(EquipItem data, UIItemDevelopStatSlot[] statSlot)
    {
        for (int i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }

        if (data == null)
            return;

        for (int i = 0; i < statSlot.Length; i++)
        {
            // 데이터가 없으면 건너뜀
            if (data.ItemSubStatInfoList.Count <= i)
            {
                break;
            }

            int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
            int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data);

            Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

            string statPowerUp = "";
            // IsLock 0 is unlocked. Unlocked stats show "???" as their power-up result, while
            // locked ones get an empty result and the lock colour.
            if (data.ItemSubStatInfoList[i].IsLock == 0)
            {
                statPowerUp = string.Format("???");
            }
            else
            {
                statPowerUp = string.Empty;
            }

            // 스탯 이름 생성
            statSlot[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
            statSlot[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);
            // The empty-string test tells the two IsLock cases apart, since only the IsLock 0
            // branch set a non-empty result.
            if (StringExt.IsNullOrEmtpyOrZero(statPowerUp) == true)
            {
                statSlot[i].StatResultArrow.text = string.Empty;
                statSlot[i].StatResultValue.text = statPowerUp;
                statSlot[i].StatType.color = GUIColor.ITEM_LOCK_LABEL_COLOR;
                statSlot[i].StatValue.color = GUIColor.ITEM_LOCK_LABEL_COLOR;
            }
            else
            {
                statSlot[i].StatResultArrow.text = GUIString.ARROW;
                statSlot[i].StatResultValue.text = statPowerUp;
                statSlot[i].StatType.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;
                statSlot[i].StatValue.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;
            }
        }
    }

    /// <summary>
    /// Shows sub stats after a power-up, with a lock icon for each stat chosen from its IsLock
    /// value.
    /// </summary>
    public static void UpdateSubStatLabelForPowerUpResult(EquipItem targetData, UISprite[] spriteList, UISprite[] lockSpriteList, UIItemDevelopStatSlot[] statSlot)
    {
        for (int i = 0; i < statSlot.Length; i++)
        {
            statSlot[i].ResetSlot();
        }

        for (int i = 0; i < spriteList.Length; i++)
        {
            spriteList[i].SafeSetActive(false);
        }

        // Lock sprites are hidden first and shown again only for indices that have a sub stat.
        for (int i = 0; i < lockSpriteList.Length; i++)
        {
            lockSpriteList[i].SafeSetActive(false);
        }

        if (targetData.ItemSubStatInfoList == null)
        {
            return;
        }

        if (targetData.ItemSubStatInfoList.Count > 0)
        {
            for (int i = 0; i < targetData.ItemSubStatInfoList.Count; i++)
            {
                int statTableId = targetData.ItemSubStatInfoList[i].SubStatTableId;
                int statValueInt = GetSubStatAllValue(targetData.ItemSubStatInfoList[i], targetData);

                if (spriteList.Length > i)
                {
                    spriteList[i].SafeSetActive(true);
                }

                if (lockSpriteList.Length > i)
                {
                    lockSpriteList[i].SafeSetActive(true);
                }

                if (statSlot.Length <= i)
                {
                    break;
                }

                Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

                // 스탯 이름 생성
                statSlot[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
                statSlot[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);
                // IsLock 0 is unlocked, so it gets the open lock icon and the unlock colour.
                if (targetData.ItemSubStatInfoList[i].IsLock == 0)
                {
                    lockSpriteList[i].spriteName = "ICON_LOCK_03";
                    statSlot[i].StatType.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;
                    statSlot[i].StatValue.color = GUIColor.ITEM_UNLOCK_LABEL_COLOR;
                }
                else
                {
                    lockSpriteList[i].spriteName = "ICON_LOCK_04";
                    statSlot[i].StatType.color = GUIColor.ITEM_LOCK_LABEL_COLOR;
                    statSlot[i].StatValue.color = GUIColor.ITEM_LOCK_LABEL_COLOR;
                }
            }
        }
    }

    /// <summary>
    /// Fills the sub-stat lock selection slots. A slot with data is shown with its stat, lock icon
    /// and Lock flag, and a slot without data is hidden. A null item leaves the slots as they were.
    /// </summary>
    public static void UpdateSubStatLabelForSubStatLock(EquipItem data, UISubStatLockSlot[] statLock)
    {
        if (data == null)
        {
            return;
        }

        for (int i = 0; i < statLock.Length; i++)
        {
            // Labels are cleared first so slots without data show nothing.
            InitStatLabel(statLock[i].StatType, statLock[i].StatValue);

            // 데이터가 없으면 건너뜀
            if (data.ItemSubStatInfoList.Count > i)
            {
                statLock[i].SafeSetActive(true);
                int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
                int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data);

                Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

                statLock[i].StatType.text = GStatHelper.GetStatTypeString(itemStatData.STAT);
                statLock[i].StatValue.text = GetSubStatValueString(itemStatData, statValueInt);

                // The check mark starts hidden on every refresh.
                statLock[i].Check.SafeSetActive(false);
                // The Lock flag and icon follow IsLock, where 0 is unlocked.
                if (data.ItemSubStatInfoList[i].IsLock == 0)
                {
                    // Both branches use the same background sprite. Only the icon and the Lock
                    // flag differ.
                    statLock[i].BackGround.spriteName = "BG_LIST_001";
                    statLock[i].LockIcon.spriteName = "ICON_LOCK_03";
                    statLock[i].Lock = false;
                }
                else
                {
                    statLock[i].BackGround.spriteName = "BG_LIST_001";
                    statLock[i].LockIcon.spriteName = "ICON_LOCK_04";
                    statLock[i].Lock = true;
                }
            }
            else
            {
                statLock[i].SafeSetActive(false);
            }
        }

        
    }
    /// <summary>
    /// Shows a lock marker object for each sub stat whose IsLock is not 0. Markers for unlocked
    /// stats and for indices with no sub stat are hidden.
    /// </summary>
    public static void UpdateShowSubLockState(EquipItem data, GameObject[] statLock)
    {
        if (data == null)
        {
            return;
        }

        for (int i = 0; i < statLock.Length; i++)
        {
            // 데이터가 없으면 건너뜀
            if (data.ItemSubStatInfoList.Count > i)
            {
                if (data.ItemSubStatInfoList[i].IsLock == 0)
                {
                    statLock[i].SafeSetActive(false);
                }
                else
                {
                    statLock[i].SafeSetActive(true);
                }
            }
            else
            {
                statLock[i].SafeSetActive(false);
            }
        }
    }
    /// <summary>
    /// Works like UpdateSubStatLabel, with a third label holding one arrow line per stat that
    /// compares this item against the target.
    /// </summary>
    public static void UpdateSubStatLabelForCompare(EquipItem data, EquipItem target, UILabel typeLabel, UILabel valueLabel, UILabel arrowLabel)
    {
        typeLabel.text = string.Empty;
        valueLabel.text = string.Empty;
        arrowLabel.text = string.Empty;

        if (data == null)
        {
            return;
        }

        // Comparison uses per-stat totals, so duplicate sub stats of one type are summed first.
        Dictionary<string, int> subStatDataDic = GetSubStatTotalValueDic(data);
        Dictionary<string, int> targetSubStatDataDic = target == null ? null : GetSubStatTotalValueDic(target);

        string colorSub = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_SUB, StringType.UI);

        StringBuilder typeNameSB = new StringBuilder(colorSub);
        StringBuilder valueSB = new StringBuilder();
        StringBuilder arrowSB = new StringBuilder();

        for (int i = 0; i < data.ItemSubStatInfoList.Count; i++)
        {
            // 데이터가 없으면 건너뜀
            int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
            int statValueInt = GetSubStatAllValue(data.ItemSubStatInfoList[i], data);
            // Rows with no table id or no positive value are skipped.
            if (statTableId <= 0 || statValueInt <= 0)
            {
                continue;
            }

            // 스탯들 사이에 여백 생성
            if (i > 0)
            {
                typeNameSB.AppendLine();
                valueSB.AppendLine();
                arrowSB.AppendLine();
            }

            Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);

            // 스탯 이름 생성
            typeNameSB.Append(GStatHelper.GetStatTypeString(itemStatData.STAT));

            // 스탯 값들 생성
            valueSB.Append(colorSub);
            valueSB.Append(GetSubStatValueString(itemStatData, statValueInt));


            // Without a target item, no arrows are written for this stat.
            if (targetSubStatDataDic == null)
            {
                continue;
            }

            string statType = itemStatData.STAT;
            // For example, totals of 30 against 20 for the same STAT give an up arrow, 20 against
            // 30 a down arrow, and equal totals no arrow. A stat the target lacks is shown as an
            // increase.
            if (targetSubStatDataDic.ContainsKey(statType))
            {
                if (subStatDataDic[statType] > targetSubStatDataDic[statType])
                {
                    string colorUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_UP, StringType.UI);
                    arrowSB.AppendFormat("{0}{1}[-]", colorUp, GUIString.ARROW_DROP_UP);
                }
                else if (subStatDataDic[statType] < targetSubStatDataDic[statType])
                {
                    string colorDown = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_DOWN, StringType.UI);
                    arrowSB.AppendFormat("{0}{1}[-]", colorDown, GUIString.ARROW_DROP_DOWN);
                }
            }
            else
            {
                string colorUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_UP, StringType.UI);
                arrowSB.AppendFormat("{0}{1}[-]", colorUp, GUIString.ARROW_DROP_UP);
            }
        }

        typeLabel.text = typeNameSB.ToString();
        valueLabel.text = valueSB.ToString();
        arrowLabel.text = arrowSB.ToString();
    }

    /// <summary>
    /// Sets each mark to the RARITY of the matching sub stat row. A null item resets every mark to
    /// 0.
    /// </summary>
    public static void UpdateSubStatGradeMark(EquipItem data, params UISubStatGradeMark[] marks)
    {
        if (data == null)
        {
            for (int i = 0; i < marks.Length; i++)
            {
                marks[i].SetSubStatGrade(0);
            }

        }
        else
        {
            for (int i = 0; i < marks.Length; i++)
            {
                // Marks beyond the sub stat count are reset to grade 0.
                if (i < data.ItemSubStatInfoList.Count)
                {
                    int statTableId = data.ItemSubStatInfoList[i].SubStatTableId;
                    Item_Stat_Data itemStatData = M2TableDB.Item_Stat.GetDataByID(statTableId);
                    // The mark shows the sub stat row's own RARITY, not the item's rarity.
                    marks[i].SetSubStatGrade((int)itemStatData.RARITY);
                }
                else
                {
                    marks[i].SetSubStatGrade(0);
                }
            }
        }
    }

    /// <summary>
    /// Appends the power-up bonus in the power-up colour, as +N or +N%, closed by [-]. A bonus of 0
    /// or less is left out unless forceShow is set.
    /// </summary>
    private static void AppendSubStatPowerUpValue(ItemSubStatInfo subStatInfo, EquipItem equipItemData, StringBuilder sb, bool forceShow = false, bool isPercentage = false)
    {
        string colorPowerUp = M2Util.OutputString(M2StrID.EQUIPMENT_STAT_COLOR_POWERUP, StringType.UI);

        // This overload reads the bonus at the item's own grade.
        int statPowerUp = GetSubStatPowerUpValue(subStatInfo, equipItemData);
        if (forceShow || statPowerUp > 0)
        {
            sb.Append(colorPowerUp);
            if (isPercentage)
            {
                sb.AppendFormat("+{0:n0}%[-]", statPowerUp);
            }
            else
            {
                sb.AppendFormat("+{0:n0}[-]", statPowerUp);
            }
            
        }
    }

    /// <summary>
    /// Reads the count for the item's rarity from the stat-up-count row for its grade. For example,
    /// a MAGIC item reads MAX_COUNT_MAGIC. Rarities other than the four listed give 0.
    /// </summary>
    public static int GetMaxStatUpCountByEquipItemData(EquipItem equipData)
    {
        Item_Stat_Up_Count_Data statUpCountData = M2TableDB.Item_Stat_Up_Count.GetDataByGRADE((int)equipData.Grade);
        
        ItemRarity rarity = equipData.Rarity;
        if (rarity == ItemRarity.RARE)
        {
            return (int)statUpCountData.MAX_COUNT_RARE;
        }
        else if (rarity == ItemRarity.MAGIC)
        {
            return (int)statUpCountData.MAX_COUNT_MAGIC;
        }
        else if (rarity == ItemRarity.LEGEND)
        {
            return (int)statUpCountData.MAX_COUNT_LEGEND;
        }
        else if (rarity == ItemRarity.UNIQUE)
        {
            return (int)statUpCountData.MAX_COUNT_UNIQUE;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// SUB_G holds one base value per grade, indexed by grade - 1.
    /// </summary>
    public static int GetSubStatBaseValue(ItemSubStatInfo subStatInfo, int grade = 0)
    {
        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID(subStatInfo.SubStatTableId);
        // The stat table must have an entry for the requested grade. Otherwise the base value is
        // 0.
        if (statData == null || statData.SUB_G.Length < grade)
        {
            return 0;
        }

        return (int)statData.SUB_G[grade - 1];
    }

    /// <summary>
    /// The level part grows in whole steps of SUB_STAT_UP_LV levels, taken from the grade's row in
    /// the grade table, and each step adds SUB_LV_G for the grade.
    /// </summary>
    public static int GetSubStatLevelValue(ItemSubStatInfo subStatInfo, int grade, int level = 0)
    {
        // The maximum item level for the grade comes from GM2DefineValue.
        int maxItemLevel = GM2DefineValue.GetMaxItemLevel(grade);
        // Levels above the grade's maximum are clamped before the step count is taken.
        if (maxItemLevel <= level)
        {
            level = maxItemLevel;
        }

        var itemGradeCurrentData = M2TableDB.Item_Grade_Current.GetDataByGRADE(grade);
        Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID(subStatInfo.SubStatTableId);
        if (statData == null || statData.SUB_LV_G.Length < grade)
        {
            return 0;
        }

        int levelForUpgrade = (int)itemGradeCurrentData.SUB_STAT_UP_LV;
        // A missing or non-positive step size is replaced by the level itself, so the step count
        // becomes 1.
        if (levelForUpgrade <= 0)
        {
            levelForUpgrade = Mathf.Max(level, 1);
        }

        // Integer division counts only the completed upgrade steps. For example, with SUB_LV_G 5,
        // level 23 and SUB_STAT_UP_LV 10, the value is 5 × (23 / 10) = 5 × 2 = 10.
        int statValue = (int)statData.SUB_LV_G[grade - 1] * (level / levelForUpgrade);

        return statValue;
    }

    /// <summary>
    /// Reads the power-up bonus at the item's own grade. The int overload below does the same at
    /// any grade, and it is the one GetSubStatAllValue calls.
    /// </summary>
    public static int GetSubStatPowerUpValue(ItemSubStatInfo subStatInfo, EquipItem equipItemData)
    {
        // A power-up id of 0 or less means the sub stat was never powered up.
        if (subStatInfo.PowerUpSubStatTableId <= 0)
        {
            return 0;
        }

        Item_Stat_Up_Data statPowerUpData = M2TableDB.Item_Stat_Up.GetDataByID(subStatInfo.PowerUpSubStatTableId);
        // The power-up table must cover the item's grade. Otherwise no bonus is added.
        if (statPowerUpData.STAT_G.Length < (int)equipItemData.Grade)
        {
            return 0;
        }

        // For example, STAT_G = {5, 8, 12} at grade 2 gives 8.
        return (int)statPowerUpData.STAT_G[(int)equipItemData.Grade - 1];
    }

    public static int GetSubStatPowerUpValue(ItemSubStatInfo subStatInfo, int grade)
    {
        if (subStatInfo.PowerUpSubStatTableId <= 0)
        {
            return 0;
        }

        Item_Stat_Up_Data statPowerUpData = M2TableDB.Item_Stat_Up.GetDataByID(subStatInfo.PowerUpSubStatTableId);
        if (statPowerUpData.STAT_G.Length < grade)
        {
            return 0;
        }

        return (int)statPowerUpData.STAT_G[grade - 1];
    }

    /// <summary>
    /// For example, a base of 40, a level part of 10 and a power-up of 8 give 58.
    /// </summary>
    public static int GetSubStatAllValue(ItemSubStatInfo subStatInfo, EquipItem equipItemData, int grade = 0, int level = -1)
    {
        // A grade of 0 or less uses the item's own grade, and a negative level uses the item's own
        // level. Base, level and power-up parts are added together.
        int statValue = GetSubStatBaseValue(subStatInfo, grade <= 0 ? (int)equipItemData.Grade : grade);
        statValue += GetSubStatLevelValue(subStatInfo, grade <= 0 ? (int)equipItemData.Grade : grade, level < 0 ? (int)equipItemData.Level : level);
        // The power-up bonus follows the chosen grade, so a grade-up preview also raises it.
        statValue += GetSubStatPowerUpValue(subStatInfo, grade <= 0 ? (int)equipItemData.Grade : grade);

        return statValue;
    }
    /// <summary>
    /// This is the same sum as GetSubStatAllValue, but without the power-up part.
    /// </summary>
    public static int GetSubStatValueExcludePowerUp(ItemSubStatInfo subStatInfo, EquipItem equipItemData, int grade = 0, int level = -1)
    {
        // Takes the same grade and level defaults as GetSubStatAllValue, so both totals agree
        // apart from the power-up part.
        int statValue = GetSubStatBaseValue(subStatInfo, grade <= 0 ? (int)equipItemData.Grade : grade);
        statValue += GetSubStatLevelValue(subStatInfo, grade <= 0 ? (int)equipItemData.Grade : grade, level < 0 ? (int)equipItemData.Level : level);

        return statValue;
    }
    /// <summary>
    /// 서브스탯의 전체 합을 각 스탯 타입별로 구한다.
    /// </summary>
    /// <param name="equipItemData"></param>
    /// <returns>Key = 스탯 명칭, Value = 스탯 값의 합</returns>
    public static Dictionary<string, int> GetSubStatTotalValueDic(EquipItem equipItemData)
    {
        // Keys are the raw STAT strings from the stat rows. For example, two rows of the same STAT
        // worth 10 and 15 become one entry of 25.
        Dictionary<string, int> statDic = new Dictionary<string, int>();

        List<ItemSubStatInfo> statInfos = equipItemData.ItemSubStatInfoList;
        for (int i = 0; i < statInfos.Count; i++)
        {
            ItemSubStatInfo info = statInfos[i];
            Item_Stat_Data statData = M2TableDB.Item_Stat.GetDataByID(info.SubStatTableId);
            string statType = statData.STAT;
            // The grade passed is the item's own, so each value matches the default call.
            int statValue = GetSubStatAllValue(statInfos[i], equipItemData, grade: (int)equipItemData.Grade);

            // 이미 추가 된 스탯 이라면 값을 증가시킨다.
            if (statDic.ContainsKey(statType))
            {
                statDic[statType] += statValue;
            }
            else
            {
                statDic.Add(statType, statValue);
            }
        }

        return statDic;
    }

    public static string GetSetEffectRequireString(int setItemTableId)
    {
        // Looks up the set row by id and fills the localized require text with its REQUIRE_PARTS.
        Item_Set_Data setItemData = M2TableDB.Item_Set.GetDataByID(setItemTableId);
        return GetSetEffectRequireString(setItemData);
    }

    public static string GetSetEffectRequireString(Item_Set_Data setItemData)
    {
        return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SET_REQUIRE, setItemData.REQUIRE_PARTS);
    }

    public static string GetSetEffectEquipRequireString(Item_Set_Data setItemData, int equipCount)
    {
        // Fills the equip-require text with the equipped count first and the required count
        // second. For example, 2 and 4 read as two of four parts.
        return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SET_EQUIP_REQUIRE, equipCount, setItemData.REQUIRE_PARTS);
    }

    public static void UpdateSetEffectLabel(EquipItem data, UILabel nameLabel, UILabel descLabel)
    {
        UpdateSetEffectLabel((int)data.ItemSetTableId, nameLabel, descLabel);
    }

    public static void UpdateSetEffectLabel(int setTableId, UILabel nameLabel, UILabel descLabel)
    {
        // Only 0 means "no set" here. Any other id goes to the table, and the row overload clears
        // both labels if the row is null.
        if (setTableId == 0)
        {
            nameLabel.text = string.Empty;
            descLabel.text = string.Empty;
        }
        else
        {
            Item_Set_Data setData = M2TableDB.Item_Set.GetDataByID(setTableId);
            UpdateSetEffectLabel(setData, nameLabel, descLabel);
        }

    }

    public static void UpdateSetEffectLabel(Item_Set_Data data, UILabel nameLabel, UILabel descLabel)
    {
        if (data == null)
        {
            nameLabel.text = string.Empty;
            descLabel.text = string.Empty;
        }
        else
        {
            nameLabel.text = M2Util.OutputString(data.STRING, StringType.ITEM);
            // The description is the set skill's text at level 1.
            descLabel.text = GetSetEffectDescString(data, 1);
        }
    }

    /// <summary>
    /// Gives the same result as GetSetEffectDescString at its default level of 1.
    /// </summary>
    public static string GetSetEffectDefalutDescString(Item_Set_Data setItemData)
    {
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(setItemData.SKILL);
        // A skill row with ID 0 means the set has no skill, so the description is empty.
        if ((int)skillData.ID == 0)
        {
            return string.Empty;
        }

        SkillData skill = new SkillData(skillData, 1, 0);
        return GSkillHelper.GetSkillDesc(skill);
    }

    public static string GetSetEffectDescString(Item_Set_Data setItemData, int level = 1)
    {
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(setItemData.SKILL);
        if ((int)skillData.ID == 0)
        {
            return string.Empty;
        }

        SkillData skill = new SkillData(skillData, level, 0);
        return GSkillHelper.GetSkillDesc(skill);
    }

    /// <summary>
    /// Counts how many parts of one set a class is wearing. GStatHelper.GetSetTableIdDic turns the
    /// class's equipped db ids into a map from set id to count, and the count for this set is
    /// returned.
    /// </summary>
    public static int GetSetEffectEquipCount(int setTableId, BasePlayer playerData, BaseClassEnum classEnum, M2Int64 id)
    {
        if (setTableId <= 0)
        {
            return 0;
        }

        Item_Set_Data setData = M2TableDB.Item_Set.GetDataByID(setTableId);
        if (setData == null)
        {
            return 0;
        }

        // Class kinds other than PCCLASS and NPC leave this map empty, so the count is 0.
        Dictionary<int, int> setInfoDic = new Dictionary<int, int>();
        switch (classEnum)
        {
            case BaseClassEnum.PCCLASS:
                {
                    // PC equipment is looked up by class id and NPC equipment by db id.
                    setInfoDic = GStatHelper.GetSetTableIdDic(playerData, playerData.GetPcClassEquipDbIds((int)(long)id));
                }
                break;
            case BaseClassEnum.NPC:
                {
                    setInfoDic = GStatHelper.GetSetTableIdDic(playerData, playerData.GetNpcEquipDbIds((long)id));
                }
                break;
        }

        int equipCount = 0;
        var setInfoEnumerator = setInfoDic.GetEnumerator();
        while(setInfoEnumerator.MoveNext())
        {
            // Only the entry for this set's id is counted.
            if (setInfoEnumerator.Current.Key == (int)setData.ID)
            {
                equipCount += setInfoEnumerator.Current.Value;
            }
        }
        
        return equipCount;
    }
    
    /// <summary>
    /// Resolves the table rows for the main and sub weapons. Optional item names are used when a
    /// hand has no weapon row. Both outputs are null when neither equipment nor a fallback name is
    /// given.
    /// </summary>
    public static void GetEquipWeaponsDataByEquipItemData(out Item_Data primaryItemData, out Item_Data secondaryItemData,
        EquipItem primaryEquipData, EquipItem secondaryEquipData,
        string primaryFallbackItem = null, string secondaryFallbackItem = null)
    {
        primaryItemData = null;
        secondaryItemData = null;

        bool hasEquip = (primaryEquipData != null || secondaryEquipData != null);
        if (hasEquip)
        {
            if (primaryEquipData != null)
            {
                primaryItemData = M2TableDB.Item.GetDataByID((int)primaryEquipData.ItemTableId);
            }
            // Band sub items are not loaded as weapon data, so the secondary fallback item may be
            // used instead.
            if (secondaryEquipData != null && !GItemHelper.IsBand(secondaryEquipData.EquipType))
            {
                secondaryItemData = M2TableDB.Item.GetDataByID((int)secondaryEquipData.ItemTableId);
            }
        }

        // The fallback names are used only when no item data was found for that hand.
        if (primaryItemData == null && !StringExt.IsNullOrEmtpyOrZero(primaryFallbackItem))
        {
            primaryItemData = M2TableDB.Item.GetDataByNAME(primaryFallbackItem);
        }
        if (secondaryItemData == null && !StringExt.IsNullOrEmtpyOrZero(secondaryFallbackItem))
        {
            secondaryItemData = M2TableDB.Item.GetDataByNAME(secondaryFallbackItem);
        }
    }

    /// <summary>
    /// 전투스타일(ex) 로브캐스터, 망토워리어, 더블워리어...)을 가져옴
    /// </summary>
    /// <param name="primaryItemData"></param>
    /// <param name="secondaryItemData"></param>
    /// <returns></returns>
    public static CombatType GetCombatType(Item_Data primaryItemData, Item_Data secondaryItemData)
    {
        // A missing main weapon or a row with ID 0 gives ALL.
        if (primaryItemData == null || (int)primaryItemData.ID == 0)
        {
            return CombatType.ALL;
        }

        // An EQUIP_TYPE that does not parse becomes -1, which is also what a missing sub weapon is
        // given.
        ItemEquipType mainType = M2EnumHelper.ToEnumFast<ItemEquipType>(primaryItemData.EQUIP_TYPE, (ItemEquipType) (-1));
        ItemEquipType subType = secondaryItemData == null ? (ItemEquipType) (-1) : M2EnumHelper.ToEnumFast<ItemEquipType>(secondaryItemData.EQUIP_TYPE, (ItemEquipType) (-1));

        // The combat style itself is decided by SytaVia.Util.GetCombatType from the two equip
        // types.
        return SytaVia.Util.GetCombatType(mainType, subType);
    }

    /// <summary>
    /// Lists the distinct combat styles a class equip row allows, one per MAIN_/SUB_ pair, in the
    /// order first seen.
    /// </summary>
    public static CombatType[] GetCombatType(Class_Equip_Data classEquipData)
    {
        List<CombatType> list = new List<CombatType>();
        for (int i = 0; i < classEquipData.MAIN_.Length; i++)
        {
            ItemEquipType mainType = M2EnumHelper.ToEnumFast<ItemEquipType>(classEquipData.MAIN_[i], (ItemEquipType) (-1));
            ItemEquipType subType = M2EnumHelper.ToEnumFast<ItemEquipType>(classEquipData.SUB_[i], (ItemEquipType) (-1));

            CombatType combatType = CombatType.ALL;
            // A sword or BAND1 in the sub hand marks the pair as DUAL, whatever the main weapon
            // is.
            switch (subType)
            {
                case ItemEquipType.WEAPON_SWORD:
                case ItemEquipType.WEAPON_BAND1:
                    {
                        combatType = CombatType.DUAL;
                    }
                    break;
            }
            if (combatType == CombatType.ALL)
            {
                // For example, a staff with a shield gives SPELLCASTER, while a staff with a BAND1
                // gives DUAL, because the sub-hand check runs first.
                switch (mainType)
                {
                    case ItemEquipType.WEAPON_SWORD:
                        combatType = CombatType.WARRIOR;
                        break;
                    case ItemEquipType.WEAPON_STAFF:
                        combatType = CombatType.SPELLCASTER;
                        break;
                    case ItemEquipType.WEAPON_STICK:
                        combatType = CombatType.MARTIALARTS;
                        break;
                    case ItemEquipType.WEAPON_BOW:
                        combatType = CombatType.RANGER;
                        break;
                    case ItemEquipType.WEAPON_METEORBLADE:
                        combatType = CombatType.ASSASSIN;
                        break;
                }
            }

            // ALL and ONE_SLOT are not reported, and each combat type is listed once.
            if ((combatType != CombatType.ALL) && (combatType != CombatType.ONE_SLOT) && 
                !list.Contains(combatType))
            {
                list.Add(combatType);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// Looks the set up by id and returns its localized name. The row overload reads STRING with
    /// the ITEM string type.
    /// </summary>
    public static string GetSetName(int setTableId)
    {
        Item_Set_Data itemSetData = M2TableDB.Item_Set.GetDataByID(setTableId);
        return GetSetName(itemSetData);
    }

    public static string GetSetName(Item_Set_Data data)
    {
        return M2Util.OutputString(data.STRING, StringType.ITEM);
    }

    /// <summary>
    /// 제작에 필요한 아이템 테이블 아이디로 해당 데이터를 가져온다.
    /// </summary>
    public static string GetName(int itemTableId)
    {
        // Ids of 0 or less return an empty name without a table lookup.
        if (itemTableId <= 0)
        {
            return string.Empty;
        }

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);

        return GetName(itemTableData);
    }

    /// <summary>
    /// The name source depends on the category. NPC class items are named through their class, land
    /// items through the land table, and everything else through the item's own STRING key. A
    /// category that does not parse falls into the default branch.
    /// </summary>
    public static string GetName(Item_Data data)
    {
        if (data == null)
        {
            return string.Empty;
        }
        string itemName = string.Empty;

        ItemCategory itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(data.CATEGORY, (ItemCategory)(-1));
        switch(itemCategory)
        {
            case ItemCategory.NPC_CLASS:
            {
                if (!String.IsNullOrEmpty(data.NAME))
                {
                    itemName = GClassHelper.GetNpcClassName(data.NAME);
                }
                break;
            }

            case ItemCategory.LAND:
            {
                if (!String.IsNullOrEmpty(data.NAME))
                {
                    var landData = M2TableDB.Land.GetDataByNAME(data.NAME);
                    itemName = M2Util.OutputString(landData.STRING, StringType.NORMAL);
                }
                break;
            }

            default:
            {
                if (!String.IsNullOrEmpty(data.STRING))
                {
                    itemName = M2Util.OutputString(data.STRING, StringType.ITEM);
                }
                break;
            }
        }

        return itemName;
    }

    public static string GetName(EquipItem equipItemData)
    {
        if (equipItemData == null)
        {
            return string.Empty;
        }

        if (equipItemData.ItemSubStatInfoList.Count > 0)
        {
            return GetName((int)equipItemData.ItemTableId, (int)equipItemData.ItemSetTableId, equipItemData.ItemSubStatInfoList[0].SubStatTableId);
        }

        return GetName((int)equipItemData.ItemTableId, (int)equipItemData.ItemSetTableId, -1);
    }

    /// <summary>
    /// Takes the SytaVia item type and casts it to SimpleEquipItem to read the set id. A null sub
    /// stat list is allowed here.
    /// </summary>
    public static string GetName(int itemTableId, SytaVia.EquipItem equipItemData)
    {
        if (equipItemData == null)
        {
            return string.Empty;
        }

        if (equipItemData.ItemSubStatInfoList != null && equipItemData.ItemSubStatInfoList.Count > 0)
        {
            // The base item is read through SimpleEquipItem to get its set id.
            return GetName(itemTableId, ((SimpleEquipItem)equipItemData).ItemSetTableId, equipItemData.ItemSubStatInfoList[0].SubStatTableId);
        }

        return GetName(itemTableId, ((SimpleEquipItem)equipItemData).ItemSetTableId, -1);
    }

    /// <summary>
    /// 이름을 가져온다.
    /// </summary>
    public static string GetName(int itemTableId, int itemSetTableId, int itemSubStatTableId)
    {
        // The set and sub stat ids do not change the name. Only the item table id is used.
        return GetName(itemTableId);
    }

    /// <summary>
    /// 보상 타입을 가져온다.
    /// </summary>
    public static RewardType GetRewardType(string name)
    {
        // Classifies a reward name as an item, an NPC class or a land. A name that matches none
        // stays DEFAULT.
        RewardType type = RewardType.DEFAULT;

        int id = 0;
        // When the name is not numeric, id stays 0 for the land lookup.
        int.TryParse(name, out id);

        // Lookups run in order: item name first, then NPC class, then land id. The first match
        // wins.
        if (M2TableDB.Item.rowsByNAME.ContainsKey(name))
        {
            type = RewardType.ITEM;
        }
        else if (M2TableDB.NPC_Class.rowsByCLASS.ContainsKey(name))
        {
            type = RewardType.NPC_CLASS;
        }
        else if (M2TableDB.Land.rowsByID.ContainsKey(id))
        {
            // For example, "12" that is neither an item NAME nor an NPC CLASS counts as LAND only
            // if land id 12 exists.
            type = RewardType.LAND;
        }

        return type;
    }

    /// <summary>
    /// 장착가능한 직업 이름 리스트를 가져온다.
    /// </summary>
    public static List<EquipLimitType, string> GetEquipableClassNameList(int itemTableId)
    {
        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);

        return GetEquipableClassNameList(itemTableData);
    }

    /// <summary>
    /// 장착가능한 직업 이름 리스트를 가져온다.
    /// </summary>
    public static List<EquipLimitType, string> GetEquipableClassNameList(Item_Data itemTableData)
    {
        // Each entry pairs the item's limit type with a class string, so a caller can tell whether
        // the names are NPC classes or class names from the item's CLASS field.
        List<EquipLimitType, string> classNameList = new List<EquipLimitType, string>();

        EquipLimitType equipLimitType = M2EnumHelper.ToEnumFast<EquipLimitType>(itemTableData.EQUIP_LIMIT_TYPE, EquipLimitType.ALL);
        if (equipLimitType == EquipLimitType.NPC)
        {
            // An empty group string splits into a single empty entry, and that entry is still
            // looked up.
            string[] npcGroup = itemTableData.EQUIP_LIMIT_NPC_GROUP.Split(',');
            if (npcGroup.Length > 0)
            {
                for (int i = 0; i < npcGroup.Length; i++)
                {
                    List<NPC_Class_Data> list = M2TableDB.NPC_Class.SelectByEQUIP_LIMIT_NPC_GROUP(npcGroup[i]);
                    // Each NPC group contributes only the CLASS of the first NPC class found in
                    // it.
                    if (list != null && list.Count > 0)
                    {
                        classNameList.Add(equipLimitType, list[0].CLASS);
                    }
                }
            }
            else
            {
                return classNameList;
            }
        }
        else
        {
            // The CLASS values are split on commas with no trimming, so a space after a comma
            // stays part of the next name.
            string[] group = itemTableData.CLASS.Split(',');
            for (int i = 0; i < group.Length; i++)
            {
                classNameList.Add(equipLimitType, group[i]);
            }
        }

        return classNameList;
    }

    public static string GetEquipableClassItemName(EquipLimitType type)
    {
        // ALL needs no label, so it gives an empty string.
        if (type == EquipLimitType.ALL)
        {
            return string.Empty;
        }

        // The string key is built from the upper-case enum name. Each limit type needs a matching
        // key.
        return M2Util.OutputString(string.Format("CODE_COMMON_TEXT_EQUIPABLE_CLASS_ITEM_{0}", type.ToString().ToUpper()), StringType.UI);
    }

    /// <summary>
    /// Builds the string key from the upper-case rarity name. For example, rarity LEGEND reads
    /// CODE_COMMON_TEXT_ITEM_RARITY_LEGEND.
    /// </summary>
    public static string GetItemRarityName(ItemRarity rarity)
    {
        ItemRarity itemRarity = rarity;

        return M2Util.OutputString(string.Format("CODE_COMMON_TEXT_ITEM_RARITY_{0}", itemRarity.ToString().ToUpper()), StringType.UI);
    }

    public static bool IsEqualItemCategoryByItemTableId(int itemTableId, ItemCategory category)
    {
        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);
        // A row whose ID is 0 or less counts as not found and never matches a category.
        if ((int)itemTableData.ID <= 0)
        {
            return false;
        }

        return M2EnumHelper.ToEnumFast<ItemCategory>(itemTableData.CATEGORY, (ItemCategory) (-1)) == category;
    }

    /// <summary>
    /// This cache is filled lazily by GetFirstItemTableDataByCategory. It is never cleared in this
    /// class.
    /// </summary>
    static Dictionary<ItemCategory, Item_Data> mFirstItemTableDataDic = new Dictionary<ItemCategory, Item_Data>(new ItemCategoryComparer());
    /// <summary>
    /// Returns the id of the first item in a category, or 0 when the category has no items.
    /// </summary>
    public static int GetFirstItemTableIdByCategory(ItemCategory category)
    {
        // Values at or above this threshold are category values themselves, not table ids. They
        // are returned unchanged.
        if ((int)category >= 2147473647)
        {
            return (int)category;
        }

        Item_Data itemData = GetFirstItemTableDataByCategory(category);
        if (itemData == null)
        {
            return 0;
        }

        return (int)itemData.ID;
    }

    /// <summary>
    /// Categories at or above the threshold get null and are not cached.
    /// </summary>
    public static Item_Data GetFirstItemTableDataByCategory(ItemCategory category)
    {
        if ((int)category >= 2147473647)
        {
            return null;
        }

        Item_Data itemData = null;
        // A null result is cached too, so a category with no items is not queried again.
        if (!mFirstItemTableDataDic.TryGetValue(category, out itemData))
        {
            // The category enum name is the key for the table's CATEGORY selection.
            List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY(category.ToString());
            // The first item of the category in table order is cached as its representative.
            if (itemList != null && itemList.Count > 0)
            {
                itemData = itemList[0];
            }
            mFirstItemTableDataDic.Add(category, itemData);
        }

        return itemData;
    }

    /// <summary>
    /// Reports false with category -1 for a null row or a CATEGORY string that does not parse.
    /// Otherwise it reports true with the parsed category.
    /// </summary>
    public static bool TryGetItemTableCategory(Item_Data itemData, out ItemCategory itemCategory)
    {
        if (itemData == null)
        {
            itemCategory = (ItemCategory) (-1);
            return false;
        }

        itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(itemData.CATEGORY, (ItemCategory) (-1));
        return itemCategory != (ItemCategory) (-1);
    }

    /// <summary>
    /// Null, empty or zero names fail before any table lookup.
    /// </summary>
    public static bool TryGetItemTableCategoryByItemTableName(string itemName, out ItemCategory itemCategory)
    {
        if (StringExt.IsNullOrEmtpyOrZero(itemName))
        {
            itemCategory = (ItemCategory) (-1);
            return false;
        }

        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
        return GItemHelper.TryGetItemTableCategory(itemData, out itemCategory);
    }

    public static bool TryGetItemTableCategoryByItemTableId(int itemTableId, out ItemCategory itemCategory)
    {
        if (itemTableId <= 0)
        {
            itemCategory = (ItemCategory) (-1);
            return false;
        }

        // An id at or above the threshold is handed back as the category, but the method still
        // reports false.
        if (itemTableId >= 2147473647)
        {
            itemCategory = (ItemCategory) itemTableId;
            return false;
        }

        // Ids below the threshold are read as table ids, and the category comes from the row.
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        return GItemHelper.TryGetItemTableCategory(itemData, out itemCategory);
    }
    
    public static bool TryGetItemCategoryById(int itemId, out ItemCategory itemCategory)
    {
        // Unlike TryGetItemTableCategoryByItemTableId, this method reports true for ids at or
        // above the threshold.
        if (itemId >= 2147473647)
        {
            itemCategory = (ItemCategory)itemId;
            return true;
        }
        
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemId);
        return TryGetItemTableCategory(itemData, out itemCategory);
    }

    /// <summary>
    /// Both outputs are cleared first, so a slot without a case below leaves them empty. ARMOR2
    /// shares the armor icon and text.
    /// </summary>
    public static void UpdateEquipSlot(UILabel label, UISprite icon, ClassEquipSlot slot)
    {
        if (icon != null)
        {
            icon.spriteName = string.Empty;
        }
        if (label != null)
        {
            label.text = string.Empty;
        }

        switch (slot)
        {
            case ClassEquipSlot.MAIN:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_WEAPON_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_MAIN, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.SUB:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_WEAPON_02";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_SUB, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.ARMOR:
            case ClassEquipSlot.ARMOR2:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_ARMOR_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_ARMOR, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.NECKLACE:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_NECKLACE_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_NECKLACE, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.EARRING:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_EARRING_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_EARRING, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.RING:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_RING_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_RING, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.HARVEST:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_COLLECT_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_HARVEST, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.BELT:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_BELT_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_BELT, StringType.UI);
                    }
                }
                break;

            case ClassEquipSlot.WING:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "ICON_CH_WING_01";
                    }
                    if (label != null)
                    {
                        label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_WING, StringType.UI);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Uses the same text keys as UpdateEquipSlot. Slots without a case, such as
    /// ClassEquipSlot_MAX, give an empty string.
    /// </summary>
    public static string GetEquipSlotDesc(ClassEquipSlot slot)
    {
        switch (slot)
        {
            case ClassEquipSlot.MAIN:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_MAIN, StringType.UI);
                }

            case ClassEquipSlot.SUB:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_SUB, StringType.UI);
                }

            case ClassEquipSlot.ARMOR:
            case ClassEquipSlot.ARMOR2:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_ARMOR, StringType.UI);
                }

            case ClassEquipSlot.NECKLACE:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_NECKLACE, StringType.UI);
                }

            case ClassEquipSlot.EARRING:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_EARRING, StringType.UI);
                }

            case ClassEquipSlot.RING:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_RING, StringType.UI);
                }

            case ClassEquipSlot.HARVEST:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_HARVEST, StringType.UI);
                }

            case ClassEquipSlot.BELT:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_BELT, StringType.UI);
                }

            case ClassEquipSlot.WING:
                {
                    return M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_WING, StringType.UI);
                }
        }

        return string.Empty;
    }

    public static bool IsGradeUpEquip(ItemEquipType type)
    {
        // Only COLLECT_HOLY equipment can be graded up.
        return (type == ItemEquipType.COLLECT_HOLY) ? true : false;
    }

    public static bool IsNeedCheckEquipLevel(EquipItem equipData)
    {
        // The thresholds are inclusive. An item exactly at the minimum level triggers the warning.
        return ((int)equipData.Level >= (int)M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL);
    }

    public static bool IsNeedCheckEquipGrade(EquipItem equipData)
    {
        // For example, with CHECK_SELL_EQUIPMENT_MIN_GRADE at 4, grade 4 and grade 5 items both
        // warn, and grade 3 does not.
        return ((int)equipData.Grade >= (int)M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_GRADE);
    }

    public static bool IsNeedCheckEquipPowerUp(EquipItem equipData)
    {
        // Any sub stat that has been powered up triggers the warning.
        return equipData.ItemSubStatInfoList.Exists(x => x.PowerUpSubStatTableId > 0);
    }
    
    public static bool IsNeedCheckEquipBreakLimit(EquipItem equipData)
    {
        // Any break at all, even a single one, triggers the warning.
        return (int)equipData.BreakLimitCount > 0;
    }
    
    /// <summary>
    /// Loads the icon texture into a UITexture: the NPC class icon for soul stones and NPC class
    /// items, and the item's own icon otherwise. A row whose category does not parse leaves the
    /// texture unchanged.
    /// </summary>
    public static void SetItemIcon(Item_Data itemData, UITexture icon)
    {
        if (icon == null)
        {
            return;
        }

        ItemCategory category;
        if (GItemHelper.TryGetItemTableCategory(itemData, out category))
        {
            // Soul stones and NPC-class items use the NPC class icon instead of the item icon.
            if (category == ItemCategory.SOULSTONE || category == ItemCategory.NPC_CLASS)
            {
                NPC_Class_Data npcClassData = null;
                if (category == ItemCategory.NPC_CLASS)
                {
                    npcClassData = M2TableDB.NPC_Class.GetDataByCLASS(itemData.NAME);
                }
                else if (category == ItemCategory.SOULSTONE)
                {
                    // A soul stone is mapped to its NPC class through its cube's SOULSTONE_REWARD.
                    int classId = (int)GItemHelper.ConvertNpcSoulStoneItmeIdToClassId((int)itemData.ID);
                    npcClassData = M2TableDB.NPC_Class.GetDataByID(classId);
                }

                if (npcClassData == null)
                {
                    return;
                }

                icon.mainTexture = ResourceMgr.LoadTexture(npcClassData.ICON, false, false, false);
            }
            else
            {
                icon.mainTexture = ResourceMgr.LoadTexture(itemData.GetIconName(), false, false, false);
            }
        }
    }
    
    public static void SetItemIcon(int itemTableId, UITexture icon)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        GItemHelper.SetItemIcon(itemData, icon);
    }
    
    /// <summary>
    /// Looks the item up by NAME and returns its icon name.
    /// </summary>
    public static string GetTextureNameByIconName(string itemName)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
        return itemData.GetIconName();
    }
    
    /// <summary>
    /// Uses the cached first item of the category. A category with no items gives an empty string.
    /// </summary>
    public static string GetTextureName(ItemCategory type)
    {
        Item_Data itemData = GetFirstItemTableDataByCategory(type);
        if (itemData == null)
        {
            return string.Empty;
        }

        return itemData.GetIconName();
    }

    /// <summary>
    /// 장비개발 보조 재료로 사용될 아이템의 경험치 플러스 값을 구함
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static float GetEquipItemExpValue(EquipItem item)
    {
        if (item == null)
        {
            return 0;
        }

        // The grade row gives REQUIRE_EXP, the exp needed for one level at the item's grade.
        Item_Grade_Current_Data itemGradeData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)item.Grade);
        if (itemGradeData == null)
        {
            return 0;
        }

        // Items with no exp give 0 without dividing.
        if ((int)item.Exp == 0)
        {
            return 0;
        }

        // This is the fraction of one level's required exp the item holds. For example, 50 / 200 =
        // 0.25.
        float feedValue = (float) (int)item.Exp / (float)(int)itemGradeData.REQUIRE_EXP;
        return feedValue;
    }

    /// <summary>
    /// Reads GRADE from the item's table row, not from the instance, and gives 0 when no row is
    /// found.
    /// </summary>
    public static int GetEquipItemDataBaseGrade(SytaVia.EquipItem item)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(((SimpleEquipItem)item).ItemTableId);
        if (itemData == null)
        {
            return 0;
        }

        return (int)itemData.GRADE;
    }

    /// <summary>
    /// Scans a batch for the four sell warnings. If any apply, it pushes one confirmation page that
    /// lists each warning kind once.
    /// </summary>
    public static bool IsAllNeedCheckEquipItem(List<EquipItem> equipItemList, System.Action confirmAction, PageNpcCheckCondition.CONDITION_TYPE type = PageNpcCheckCondition.CONDITION_TYPE.ITEM_SELL)
    {
        StringBuilder stringBuilder = new StringBuilder();
        bool desc_GradeType = false;
        bool desc_LevelType = false;
        bool desc_PowerType = false;
        bool desc_BreakType = false;

        for (int i = 0; i < equipItemList.Count; i++)
        {
            // Each flag is set once. The loop stops early once all four warning kinds have been
            // found.
            if (GItemHelper.IsNeedCheckEquipGrade(equipItemList[i]) && desc_GradeType == false)
            {
                desc_GradeType = true;
            }

            if (GItemHelper.IsNeedCheckEquipLevel(equipItemList[i]) && desc_LevelType == false)
            {
                desc_LevelType = true;
            }

            if (GItemHelper.IsNeedCheckEquipPowerUp(equipItemList[i]) && desc_PowerType == false)
            {
                desc_PowerType = true;
            }

            if (GItemHelper.IsNeedCheckEquipBreakLimit(equipItemList[i]) && desc_BreakType == false)
            {
                desc_BreakType = true;
            }

            if (desc_GradeType == true && desc_LevelType == true && desc_PowerType == true && desc_BreakType == true)
            {
                break;
            }
        }

        // Warnings are listed in a fixed order: grade, level, power-up, break limit.
        if (desc_GradeType)
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_GRADE_TYPE, M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_GRADE));
        }

        if (desc_LevelType)
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_LEVEL_TYPE, M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL));
        }

        if (desc_PowerType)
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_POWER_TYPE));
        }

        if (desc_BreakType)
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_BREAK_TYPE));
        }

        // On false, the check page was pushed with confirmAction. The caller should go on only
        // when true is returned.
        if (desc_GradeType || desc_LevelType || desc_PowerType || desc_BreakType)
        {
            PageNpcCheckCondition.PageData data = new PageNpcCheckCondition.PageData(stringBuilder.ToString(), confirmAction, type);

            M2.UI.PushAdditivePage(UIPageKind.Page_Npc_CheckCondition, data);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The single-item form of the check above. It builds the same lines in the same order, then
    /// adds a gathering-equipment line.
    /// </summary>
    public static bool IsNeedCheckEquipItem(EquipItem equipItem, System.Action confirmAction, PageNpcCheckCondition.CONDITION_TYPE type = PageNpcCheckCondition.CONDITION_TYPE.ITEM_SELL)
    {
        StringBuilder stringBuilder = new StringBuilder();
        bool desc = false;

        if (GItemHelper.IsNeedCheckEquipGrade(equipItem))
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_GRADE_TYPE, M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_GRADE));
            desc = true;
        }

        if (GItemHelper.IsNeedCheckEquipLevel(equipItem))
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_LEVEL_TYPE, M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL));
            desc = true;
        }

        if (GItemHelper.IsNeedCheckEquipPowerUp(equipItem))
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_POWER_TYPE));
            desc = true;
        }
        
        if (GItemHelper.IsNeedCheckEquipBreakLimit(equipItem))
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_BREAK_TYPE));
            desc = true;
        }

        // Only the single-item check warns about gathering equipment.
        if(SytaVia.Util.CheckGatheringEquipment(equipItem.EquipType))
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_HAVERST_TYPE));
            desc = true;
        }

        if (desc)
        {
            PageNpcCheckCondition.PageData data = new PageNpcCheckCondition.PageData(stringBuilder.ToString(), confirmAction, type);

            M2.UI.PushAdditivePage(UIPageKind.Page_Npc_CheckCondition, data);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Looks up the Item_Break_Limit row by the grade the config names, and gives 0 when that row
    /// is missing.
    /// </summary>
    public static int GetEquipItemMaxBreakLimitCount(EquipItem equipItem)
    {
        int maxBreakLimitCount = 0;

        // The config picks whether the break-limit cap follows the base grade or the current
        // grade. Any other setting gives 0.
        if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.ITEM_BASE_GRADE_TABLE_DATA) // 기본등급
        {
            Item_Break_Limit_Data itemBreakLimitData = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)equipItem.BaseGrade);
            if (itemBreakLimitData == null)
            {
                return 0;
            }
            
            maxBreakLimitCount = (int)itemBreakLimitData.MAX_BREAK_LIMIT_COUNT;
        }
        else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.EQUIPITEM_GRADE)
        {
            Item_Break_Limit_Data itemBreakLimitData = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)equipItem.Grade);
            if (itemBreakLimitData == null)
            {
                return 0;
            }

            maxBreakLimitCount = (int)itemBreakLimitData.MAX_BREAK_LIMIT_COUNT;
        }

        return maxBreakLimitCount;
    }
    
    public static bool IsEquipItemLevelUpFeedEnable(EquipItem targetEquipItem, EquipItem feedEquipItem)
    {
        bool enable = false;

        // A level-up feed must be in the bag, unlocked, a different item from the target, and not
        // a gathering type.
        if (feedEquipItem.InvenType == ItemInventoryType.BAG && feedEquipItem.Lock == false && feedEquipItem.EquipItemDbId != targetEquipItem.EquipItemDbId && !GItemHelper.IsNotEquipItemDevelopItemType(feedEquipItem.EquipType))
        {
            enable = true;
        }


        return enable;
    }

    public static bool IsEquipItemBreakLimitFeedEnable(EquipItem targetEquipItem, EquipItem feedEquipItem, bool isPresetFeedEquip)
    {
        bool enable = false;

        // Both table rows are read only for their BREAK_LIMIT_GROUP values.
        Item_Data targetItemData = M2TableDB.Item.GetDataByID((int)targetEquipItem.ItemTableId);
        Item_Data feedItemData = M2TableDB.Item.GetDataByID((int)feedEquipItem.ItemTableId);

        // A break-limit feed must share the target's BREAK_LIMIT_GROUP. Targets in group "NONE"
        // accept no feed, and preset items are excluded.
        if (feedEquipItem.InvenType == ItemInventoryType.BAG && feedEquipItem.EquipItemDbId != targetEquipItem.EquipItemDbId && 
            !GItemHelper.IsNotEquipItemDevelopItemType(feedEquipItem.EquipType) && 
            targetItemData.BREAK_LIMIT_GROUP != "NONE" && feedItemData.BREAK_LIMIT_GROUP == targetItemData.BREAK_LIMIT_GROUP && !isPresetFeedEquip)
            
        {
            enable = true;
        }

        return enable;
    }
    
    /// <summary>
    /// A compose feed must be in the bag, a different item from the target, of the same grade, and
    /// already at the maximum level for its grade. Preset items are refused. For example, if grade
    /// 3 caps at level 30, a grade 3 feed at level 29 is refused.
    /// </summary>
    public static bool IsEquipItemComposeFeedEnable(EquipItem targetEquipItem, EquipItem feedEquipItem, bool isPresetFeedEquip)
    {
        bool enable = false;

        if (feedEquipItem.InvenType == ItemInventoryType.BAG && feedEquipItem.EquipItemDbId != targetEquipItem.EquipItemDbId &&
            feedEquipItem.GetGrade() == targetEquipItem.GetGrade() && (int)feedEquipItem.Level >= GM2DefineValue.GetMaxItemLevel((int)feedEquipItem.Grade) && !isPresetFeedEquip)
        {
            enable = true;
        }

        return enable;
    }

    public static bool IsEnoughCountForSummonCube(int itemTableId, int consecutionCount = 1, bool showDialog = true)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemData.NAME);

        // haveAmount comes from Player.Instance.GetAsset for the cube's item id.
        int haveAmount = Player.Instance.GetAsset(itemTableId);
        // The required amount scales with the number of consecutive summons. For example, a
        // USE_COUNT of 10 and 3 summons need 30.
        int needAmount = (int)cubeData.USE_COUNT * consecutionCount;
        
        // Only FRAGMENT cubes show the shortage dialog. Other cubes just fail.
        if(haveAmount < needAmount)
        {
            if(cubeData.UI_CATEGORY == "FRAGMENT")
            {
                if (showDialog)
                {
                    // 조각이 부족합니다
                    string text = M2Util.OutputStringFormat(M2StrID.ARTIFACT_NOT_ENOUGH_FRAGMENT_NORMAL, new object[] { haveAmount, needAmount });
                    SystemDialogData data = new SystemDialogData(text, DialogButtonType.ONE_BUTTON,
                                                   DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
                    NotifyMgr.Instance.AddNotifyData(data);
                }
                return false;
            }
            // Non-fragment cubes fail without a dialog, whatever showDialog says.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each comma-separated entry of the cube's INVEN_CHECK_TYPE names a store to check: EQUIP for
    /// the inventory, NPC for NPC storage, LAND for land slots.
    /// </summary>
    public static bool IsEnoughInventoryForSummonCube(int itemTableId, int consecutionCount = 1, bool showDialog = true)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemData.NAME);

        // Each listed check type must pass, and the first failure returns. Unknown type strings
        // are ignored.
        string[] cubeCheckTypes = cubeData.INVEN_CHECK_TYPE.Split(',');
        for (int i = 0; i < cubeCheckTypes.Length; i++)
        {
            // showDialog selects the Check* calls instead of the plain Is* queries.
            if (showDialog)
            {
                if (cubeCheckTypes[i] == "EQUIP")
                {
                    if (Player.Instance.CheckStorageCost(SytaVia.StorageType.INVENTORY) == false)
                        return false;
                }
                else if (cubeCheckTypes[i] == "NPC")
                {
                    if (Player.Instance.CheckStorageCost(SytaVia.StorageType.CLASS) == false)
                        return false;
                }
                else if (cubeCheckTypes[i] == "LAND")
                {
                    if (Player.Instance.CheckLandSlot() == false)
                        return false;
                }
            }
            else
            {
                if (cubeCheckTypes[i] == "EQUIP")
                {
                    if (Player.Instance.IsInventoryFull() == true)
                        return false;
                }
                else if (cubeCheckTypes[i] == "NPC")
                {
                    if (Player.Instance.IsNpcStorageFull() == true)
                        return false;
                }
                else if (cubeCheckTypes[i] == "LAND")
                {
                    if (Player.Instance.GetAvailableEmptyLandCount() == 0)
                        return false;
                }
            }
        }

        return true;
    }
    
    /// <summary>
    /// Applies one feed to an equipment item in place. The feed is either an item from the bag
    /// (ITEM) or another piece of equipment found by its db id (EQUIP_ITEM). Level-type feeds set
    /// the level directly, and every other feed adds exp that rolls over into levels.
    /// </summary>
    public static void AddEquipItemExp(EquipItem equipitem, long TargetKey, UISlot.UISlotType TargetType)
    {
        int needmaxexp = 0;
        int maxlevel = 0;
        int totalgainexp = 0;
        // REQUIRE_EXP and the maximum level come from the target item's grade, while the exp a
        // feed gives comes from the feed's own grade.
        needmaxexp = (int)M2TableDB.Item_Grade_Current.GetDataByGRADE((int)equipitem.Grade).REQUIRE_EXP;
        maxlevel = GM2DefineValue.GetMaxItemLevel((int)equipitem.Grade);
        if (TargetType == UISlot.UISlotType.ITEM)
        {
            ItemCategory category = (ItemCategory)(-1);
            // A TargetKey at or above the category threshold makes this call report false, so such
            // a feed adds nothing.
            if (GItemHelper.TryGetItemTableCategoryByItemTableId((int)TargetKey, out category))
            {
                if (category == ItemCategory.EQUIP_FEED_EXP_TYPE_LEVEL ||
                    category == ItemCategory.EQUIP_FEED_EXP_TYPE_NECROBOX || category == ItemCategory.EQUIP_FEED_EXP_TYPE_NECROBOX_TRAINING_ITEM)
                {
                    Item_Data itemdata = M2TableDB.Item.GetDataByID((int)TargetKey);
                    // Level-type feed items set the level directly to the item's POINT value and
                    // clear exp. They do not add exp, so totalgainexp stays 0 for this branch.
                    equipitem.Level = (byte)(int)itemdata.POINT;
                    equipitem.Exp = 0;
                }
                else
                {
                    Item_Data itemdata = M2TableDB.Item.GetDataByID((int)TargetKey);
                    Item_Grade_Current_Data ItemCurentTabel = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)itemdata.GRADE);
                    int gainExp = (int)ItemCurentTabel.FEED_EXP;
                    // The operation event can scale the base FEED_EXP. Only the value after the
                    // event is added.
                    int calculatedValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.EQUIP_EXP_INCREASE, gainExp, new IncreaseOperationEventParam(ItemCategory.EQUIP_DEVELOP_SUB_MATERIAL));
                    totalgainexp += calculatedValue;
                }
            }
        }
        else if (TargetType == UISlot.UISlotType.EQUIP_ITEM)
        {
            // An equipment feed gives FEED_EXP for its own grade, scaled by the same operation
            // event as item feeds.
            EquipItem itemdata = Player.Instance.GetEquipDataByEquipItemDbId(TargetKey);
            Item_Grade_Current_Data ItemCurentTabel = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)itemdata.Grade);
            int gainExp = (int)ItemCurentTabel.FEED_EXP;
            int calculatedValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.EQUIP_EXP_INCREASE, gainExp, new IncreaseOperationEventParam(ItemCategory.EQUIP_DEVELOP_SUB_MATERIAL));
            totalgainexp += calculatedValue;
        }

        if (totalgainexp != 0)
        {
            // Exp rolls over into levels by integer division, and the remainder stays as exp. For
            // example, with REQUIRE_EXP 100, current Exp 30 and a gain of 250, the item gains (280
            // / 100) = 2 levels and keeps 280 % 100 = 80 exp. The byte cast wraps above 255, and
            // the clamp below caps the level at the grade maximum.
            equipitem.Level = (byte)(((totalgainexp + (int)equipitem.Exp) / needmaxexp) + (int)equipitem.Level);
            equipitem.Exp = (totalgainexp + (int)equipitem.Exp) % needmaxexp;
        }

        // The maximum level for the grade caps the level, and exp resets to 0 at the cap. This
        // runs for every feed type, including level-setting feeds.
        if (maxlevel < (int)equipitem.Level)
        {
            equipitem.Level = (byte)maxlevel;
            equipitem.Exp = 0;
        }
    }

    public static bool IsEnableDevelopItem(EquipItem item, EquipItem targetItem = null)
    {
        // This is a reference check: the item cannot be developed with itself.
        if (targetItem != null && item == targetItem)
        {
            return false;
        }

        // Only items outside NPC inventories with a permanent period can be developed.
        if (item.InvenType != ItemInventoryType.NPC && item.PeriodType == ItemPeriodType.FOREVER)
        {
            return true;
        }

        return false;
    }

    public static bool IsSummonableCube(int itemTableId, int consecutionCount = 1, bool showDialog = true)
    {
        // Both checks always run, even when the first one fails.
        bool enableCube = GItemHelper.IsEnoughCountForSummonCube(itemTableId, consecutionCount, showDialog);
        bool enableInven = GItemHelper.IsEnoughInventoryForSummonCube(itemTableId, consecutionCount, showDialog);

        return enableCube && enableInven;
    }

    public static string GetWeaponFxName(Item_Data itemTableData, int breakLimitCount)
    {
        // Weapons without breaks get no effect name, and neither do items without WEAPON_FX.
        if (breakLimitCount <= 0)
        {
            return null;
        }

        if (StringExt.IsNullOrEmtpyOrZero(itemTableData.WEAPON_FX) == false)
        {
            var data = M2TableDB.Weapon_FX.GetDataByNAME(itemTableData.WEAPON_FX);
            // The break count is clamped to the table length. For example, 5 breaks with 3 entries
            // read index 2.
            int index = Mathf.Clamp(breakLimitCount, 1, data.BREAK_LIMIT_.Length) - 1;
            return data.BREAK_LIMIT_[index];
        }

        return null;
    }

    /// <summary>
    /// Gives the power an item would add over the one worn. For example, a new power of 500 against
    /// an old power of 450 gives 50.
    /// </summary>
    public static int GetEquipItemDiffPower(EquipItem currentEquipData, EquipItem newEquip)
    {
        int diffPower = 0;
        int oldEquipPower = GStatHelper.GetItemPower(currentEquipData);
        int oldItemGrade = (int)currentEquipData.Grade;
        int newEquipPower = GStatHelper.GetItemPower(newEquip);
        int newItemGrade = (int)newEquip.Grade;

        bool isHighGrade = (newEquipPower > oldEquipPower) ? true : false;
        // Equal power counts as better only with a higher grade. Any other case returns 0, even
        // when the new item is weaker.
        bool isSameGrade = (newEquipPower == oldEquipPower && newItemGrade > oldItemGrade) ? true : false;

        if (isHighGrade == true || isSameGrade == true)
        {
            diffPower = newEquipPower - oldEquipPower;
        }

        return diffPower;
    }
    
    /// <summary>
    /// Picks the best item for each slot from the candidate list and returns (equip db id, slot)
    /// pairs for slots whose choice differs from what is worn. MAIN is chosen first because the SUB
    /// choice depends on it.
    /// </summary>
    public static List<long, byte> GetAutoEquipItemList(BaseClassEnum classEnum, BasePlayer player, M2Int64 id, List<EquipItem> list)
    {
        bool isPc = (classEnum == BaseClassEnum.PCCLASS)? true : false;
        // NPCs are identified by their db id. PCs pass a class table id, which is converted here.
        long classDbId = !isPc ? (long)id : player.ConvertPcClassIdToClassDbId((int)(long)id);
        EquipOwnerType ownerType = isPc ? EquipOwnerType.PC_CLASS : EquipOwnerType.NPC;
        int pcClassTableId = !isPc ? 0 : (int)(long)id;

        // 슬롯별로 현재 장착할 수 있는 아이템 리스트를 넣을 그릇
        List<EquipItem>[] equipableSlotItems = new List<EquipItem>[(int)ClassEquipSlot.ARMOR2 + 1];
        for (int i = 0; i < equipableSlotItems.Length; ++i)
        {
            equipableSlotItems[i] = new List<EquipItem>();
        }
    
        // 현재 장착할 수 있는 아이템을 슬롯별로 구성함
        for (int i = 0; i < list.Count; i++)
        {
            // 전달된 리스트에 null이 있을 수 있기 때문에 체크
            if (list[i] == null)
            {
                continue;
            }

            // GetEquipableSlot uses isSub false, so a sword lands in MAIN here and reaches SUB
            // only through the dual check below.
            ClassEquipSlot slot = GItemHelper.GetEquipableSlot((int)list[i].ItemTableId);
            // The slot returned here indexes the array, which reaches ARMOR2, the highest slot
            // read below.
            equipableSlotItems[(int)slot].Add(list[i]);

            // 메인 장비는 서브 슬롯에도 이터레이션 돌려야함
            if (slot == ClassEquipSlot.MAIN)
            {
                // A main weapon also becomes a sub-slot candidate only when the class can
                // dual-wield it.
                bool isDualable = !isPc ? player.IsNpcDualable(classDbId, (int)list[i].ItemTableId) : player.IsPcDualable(pcClassTableId, (int)list[i].ItemTableId);
                if (isDualable)
                    equipableSlotItems[(int)ClassEquipSlot.SUB].Add(list[i]);
            }
        }


        EquipItem bestMainEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.MAIN]);

        // The chosen main weapon is removed from the sub candidates so one item is not picked for
        // both slots.
        if (bestMainEquip != null && equipableSlotItems[(int)ClassEquipSlot.SUB].Contains(bestMainEquip))
        {
            equipableSlotItems[(int)ClassEquipSlot.SUB].Remove(bestMainEquip);
        }


        EquipItem bestSubEquip = null;


        // With a main weapon chosen, only sub items that form a valid main/sub pair for the class
        // are considered.
        if (bestMainEquip != null)
        {
            // 일단 서브슬롯에 들어가도 무리 없는(슬롯타입) 아이템을 찾는다
            List<EquipItem> subEquipableSlotItems = equipableSlotItems[(int)ClassEquipSlot.SUB];
            // 이중에서도 최종적으로 메인아이템과 페어가 가능한 아이템을 찾아서 그중 가장좋은 녀석을 선정한다
            List<EquipItem> candidates = new List<EquipItem>();
            for (int i = 0; i < subEquipableSlotItems.Count; i++)
            {
                // NPC pair checks need the NPC class id. PC checks use the class table id instead.
                int classId = isPc ? 0 : player.GetNpcClassData(classDbId).ClassId;
                EquipItem subEquipItem = subEquipableSlotItems[i];
                // Each sub candidate is checked against the chosen main weapon. The PC branch uses
                // the class table id, and the NPC branch uses the NPC class id.
                bool isCorrectPair = !isPc ? IsCorrectPair(classId, (int)bestMainEquip.ItemTableId, (int)subEquipItem.ItemTableId, true) : IsCorrectPair(pcClassTableId, (int)bestMainEquip.ItemTableId, (int)subEquipItem.ItemTableId, false);
                if (isCorrectPair)
                {
                    candidates.Add(subEquipItem);
                }
            }
            // An empty candidate list gives null, so no sub item is chosen when nothing pairs with
            // the main weapon.
            bestSubEquip = GetBestEquipData(candidates);
        }
        else
        {
            // 메인아이템이 결정되지 않았다면 서브슬롯에 들어갈 수 있는 아이템을 다 가지고 있다가 제일 좋은걸로 장착함
            bestSubEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.SUB]);
        }


        EquipItem bestArmorEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.ARMOR]);
        EquipItem bestNecklaceEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.NECKLACE]);
        EquipItem bestEarringEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.EARRING]);
        EquipItem bestRingEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.RING]);
        EquipItem bestBeltEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.BELT]);
        EquipItem bestHarvestEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.HARVEST]);
        EquipItem bestArmor2Equip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.ARMOR2]);
		EquipItem bestWingEquip = GetBestEquipData(equipableSlotItems[(int)ClassEquipSlot.WING]);

		List<long, byte> autoEquipItemList = new List<long, byte>();

        // The order of these calls sets the order of entries in the result: MAIN, SUB, then the
        // remaining slots.
        SetEquipList(bestMainEquip, ClassEquipSlot.MAIN, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestSubEquip, ClassEquipSlot.SUB, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestArmorEquip, ClassEquipSlot.ARMOR, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestNecklaceEquip, ClassEquipSlot.NECKLACE, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestEarringEquip, ClassEquipSlot.EARRING, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestRingEquip, ClassEquipSlot.RING, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestBeltEquip, ClassEquipSlot.BELT, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestHarvestEquip, ClassEquipSlot.HARVEST, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestArmor2Equip, ClassEquipSlot.ARMOR2, ownerType, classDbId, autoEquipItemList, classEnum, player, id);
        SetEquipList(bestWingEquip, ClassEquipSlot.WING, ownerType, classDbId, autoEquipItemList, classEnum, player, id);

        return autoEquipItemList;
    }

    /// <summary>
    /// Higher item power wins. Equal power is broken by higher grade, and full ties keep the
    /// earlier item. An empty list gives null.
    /// </summary>
    static private EquipItem GetBestEquipData(List<EquipItem> list) 
    {
        EquipItem result = null;

        int maxEquipPower = 0;
        int equipGrade = 0;

        for (int i = 0; i < list.Count; i++) 
        {
            // The first item sets the starting power and grade, so one item on its own is always
            // the result.
            if (result == null)
            {
                result = list[i];
                maxEquipPower = GStatHelper.GetItemPower(result);
                equipGrade = (int)result.Grade;
            }
            else
            {
                EquipItem current = list[i];
                int compItemPower = GStatHelper.GetItemPower(current);
                int compItemGrade = (int)current.Grade;

                // 기존에 있자니 아이템과 비교해서 더 성능이 좋으면 해당 아이템으로 바꿔줌
                if (compItemPower > maxEquipPower || (compItemPower == maxEquipPower && compItemGrade > equipGrade))
                {
                    result = current;
                    maxEquipPower = compItemPower;
                    equipGrade = compItemGrade;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Adds one (db id, slot) entry unless there is no item, the item already sits in that slot for
    /// this owner, or, for an NPC, the slot is not yet open at its level.
    /// </summary>
    static private void SetEquipList(EquipItem equip, ClassEquipSlot slot, EquipOwnerType type, long equipOwner, List<long, byte> list, BaseClassEnum ClassEnum, BasePlayer playerData, M2Int64 mId)
    {
        if (equip == null)
        {
            return;
        }

        // 원래 입고 있던 아이템이라면 굳이 추가할 필요 없으므로 리턴
        if (equip.IsEqualEquippedSlot(type, equipOwner, slot))
        {
            return;
        }

        //npc 슬롯 오픈 레벨과 비교 처리 : 슬롯열리는 레벨 보다 npc 레벨이 낮을 경우 장착 할 수 없음
        if (ClassEnum == BaseClassEnum.NPC)
        {
            NpcClassData npcClassData = playerData.GetNpcClassData((long)mId);
            if (GItemHelper.IsNpcAvailableEquipSlot(slot, (int)npcClassData.BaseGrade, npcClassData.Level))
                list.Add((long)equip.EquipItemDbId, (byte)slot);
        }
        else
            list.Add((long)equip.EquipItemDbId, (byte)slot);
    }
    /// <summary>
    /// Keeps only the items the class can equip, adds what the class wears now, and runs the
    /// auto-equip pick. The picked set is offered on a page only if it raises combat power. The
    /// list passed in is changed in place.
    /// </summary>
    public static void CheckHigherEquipItemList(M2Client.BaseClassData classData, List<EquipItem> equipList)
    {
        if (equipList == null || equipList.Count <= 0)
        {
            return;
        }

        // Iterating backwards lets items be removed without skipping the next element.
        for (int idx = equipList.Count - 1; idx >= 0; --idx)
        {
            if (classData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                if (!Player.Instance.IsPcEquipable(classData.ClassId, (int)equipList[idx].ItemTableId))
                {
                    equipList.Remove(equipList[idx]);
                }
            }
            else if (classData.ClassEnum == BaseClassEnum.NPC)
            {
                if (!Player.Instance.IsNpcEquipable(classData.DbId, (int)equipList[idx].ItemTableId))
                {
                    equipList.Remove(equipList[idx]);
                }
            }
        }

        if (equipList.Count > 0)
        {
            EquipItem[] equipDatas = null;
            long id = 0;
            if (classData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                // PCs use their class id as the owner id, and NPCs use their db id.
                equipDatas = Player.Instance.GetPcClassEquipDatas(classData.ClassId);
                id = classData.ClassId;
            }
            else
            {
                equipDatas = Player.Instance.GetNpcEquipDatas(classData.DbId);
                id = classData.DbId;
            }
            // Currently worn items are added so they compete with the new items in the auto-equip
            // pick.
            equipList.AddRange(equipDatas);

            List<long, byte> autoEquipItemList = GetAutoEquipItemList(classData.ClassEnum, Player.Instance, id, equipList);
            if (autoEquipItemList.Count > 0)
            {
                int higherCombatPower = GetHigherCombatPowerEquipList(classData, equipDatas, autoEquipItemList, Player.Instance);

                // The page is shown only when the picked set raises combat power.
                if (higherCombatPower > 0)
                {
                    PageHigherEquipItemList.PageData data = new PageHigherEquipItemList.PageData(autoEquipItemList, higherCombatPower, classData);

                    M2.UI.PushAdditivePage(UIPageKind.Page_HigherEquipItemList, data);
                }
            }
        }
    }

    /// <summary>
    /// Builds the slot array the class would wear after auto-equip and returns the combat-power
    /// gain it gives. For example, a current power of 1200 and a computed power of 1350 return 150.
    /// </summary>
    public static int GetHigherCombatPowerEquipList(M2Client.BaseClassData classData, EquipItem[] equipDatas, List<long, byte> equipList, BasePlayer playerData)
    {
        // The slot array is built from the auto-equip list, where each entry's byte value is its
        // slot index.
        EquipItem[] calcEquipDatas = new EquipItem[equipDatas.Length];

        for (int i = 0; i < equipList.Count; i++)
        {
            KeyValuePair<long, byte> info = equipList[i];
            // info.Value is the slot byte written by SetEquipList.
            calcEquipDatas[info.Value] = playerData.GetEquipDataByEquipItemDbId(info.Key);
        }

        // Slots the auto-equip list leaves empty keep the item currently worn there.
        for (int i = 0; i < equipDatas.Length; i++)
        {
            if (calcEquipDatas[i] == null && equipDatas[i] != null)
            {
                // Index 0 is taken as the main slot. A worn sub item is kept only if it still
                // pairs with the new main weapon.
                if (i == (int)ClassEquipSlot.SUB && calcEquipDatas[0] != null)
                {
                    // 서브 슬롯에 대해서는 체크 해야함
                    if (GItemHelper.IsCorrectPair(classData.ClassId, (int)calcEquipDatas[0].ItemTableId, (int)equipDatas[i].ItemTableId, classData.ClassEnum != BaseClassEnum.PCCLASS))
                    {
                        calcEquipDatas[i] = equipDatas[i];
                    }
                }
                else
                {
                    // 나머지 슬롯은 그대로 적용
                    calcEquipDatas[i] = equipDatas[i];
                }
            }
        }

        int combatPower = 0;
        if (classData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            GStatHelper.GetPcClassCombatPower(classData, calcEquipDatas, (StageType)(-1), out combatPower);
        }
        else if (classData.ClassEnum == BaseClassEnum.NPC)
        {
            GStatHelper.GetNpcCombatPower(classData as NpcClassData, calcEquipDatas, (StageType)(-1), out combatPower);
        }

        // The result is the gain over the class's current combat power. Zero or less means no
        // gain.
        return combatPower - (int)classData.CombatPower;
    }

    /// <summary>
    /// Maps a raw CLASS or NPC group string to its display text. GetClassNameList fills it, and
    /// ClearClassNameList empties it.
    /// </summary>
    static Dictionary<string, string> mClassNameDic = new Dictionary<string, string>();
    public static void ClearClassNameList()
    {
        mClassNameDic.Clear();
    }

    /// <summary>
    /// Builds a comma-separated display list of the classes that can equip an item, caching the
    /// text by the raw class string.
    /// </summary>
    public static string GetClassNameList(Item_Data itemTableData)
    {
        EquipLimitType equipLimitType = M2EnumHelper.ToEnumFast<EquipLimitType>(itemTableData.EQUIP_LIMIT_TYPE, EquipLimitType.ALL);
        string checkString = string.Empty;
        if (equipLimitType == EquipLimitType.NPC)
        {
            checkString = itemTableData.EQUIP_LIMIT_NPC_GROUP;
        }
        else
        {
            checkString = itemTableData.CLASS;
        }

        // Class-name strings are cached by the raw CLASS or group string until ClearClassNameList
        // runs.
        if (!mClassNameDic.ContainsKey(checkString))
        {
            StringExt.Clear(mStringBuilder);
            string[] group = checkString.Split(',');
            if (group.Length <= 0)
            {
                mStringBuilder.Append(M2Util.OutputString(M2StrID.ITEM_USEABLECLASS_ALL, StringType.UI));
            }
            else
            {
                string outputString = string.Empty;
                for (int i = 0; i < group.Length; i++)
                {
                    if (i > 0)
                    {
                        mStringBuilder.Append(", ");
                    }

                    if (equipLimitType == EquipLimitType.NPC)
                    {
                        // For NPC groups, only the first NPC class of each group is named.
                        List<NPC_Class_Data> list = M2TableDB.NPC_Class.SelectByEQUIP_LIMIT_NPC_GROUP(group[i]);
                        if (list != null && list.Count > 0)
                        {
                            outputString = GClassHelper.GetNpcClassName(list[0]);
                            mStringBuilder.Append(outputString);
                        }
                    }
                    else
                    {
                        // PC class names come from the class row's STRING key with the NORMAL
                        // string type.
                        PC_Class_Data data = M2TableDB.PC_Class.GetDataByCLASS(group[i]);
                        outputString = M2Util.OutputString(data.STRING, StringType.NORMAL);
                        mStringBuilder.Append(outputString);
                    }
                }
            }
            // The shared builder is cleared before and after use, so it holds no text between
            // calls.
            mClassNameDic[checkString] = mStringBuilder.ToString();
            StringExt.Clear(mStringBuilder);
        }

        return mClassNameDic[checkString];
    }

    public static bool IsAllEquipExpireItem()
    {
        // An empty equip collection returns false.
        var data = Player.Instance.Equips.GetEnumerator();
        while (data.MoveNext())
        {
            // This returns true as soon as any equipped item is past its period.
            if (data.Current.Value.IsOverTimePeriodItem() == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the raw HONOR_TITLE name of the item, not its display text.
    /// </summary>
    public static string GetHonorTitleByItmeTable(int itemTableId)
    {
        if (itemTableId <= 0)
        {
            return string.Empty;
        }

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);

        return itemTableData.HONOR_TITLE;
    }

    /// <summary>
    /// Follows the item's HONOR_TITLE name into the title table and returns that title's ID, or 0
    /// when either row is missing.
    /// </summary>
    public static int ConvertHonorTitleIdToItmeTableId(int itemTableId)
    {
        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);
        if (itemTableData == null)
        {
            return 0;
        }
       
        var titleInfo = M2TableDB.Item_Title.GetDataByNAME(itemTableData.HONOR_TITLE);
        if (titleInfo == null)
        {
            return 0;
        }

        return (int)titleInfo.ID;
    }

    /// <summary>
    /// Returns the localized title text, or an empty string when the id, the item row, its
    /// HONOR_TITLE, the title row or its STRING is missing.
    /// </summary>
    public static string GetHonorTitleStringByItemTableId(int itemTableId)
    {
        if (itemTableId <= 0)
        {
            return string.Empty;
        }

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);
        if (itemTableData == null || StringExt.IsNullOrEmtpyOrZero(itemTableData.HONOR_TITLE))
        {
            return string.Empty;
        }

        Item_Title_Data honorInfo = M2TableDB.Item_Title.GetDataByNAME(itemTableData.HONOR_TITLE);
        if (honorInfo == null || StringExt.IsNullOrEmtpyOrZero(honorInfo.STRING))
        {
            return string.Empty;
        }

        return M2Util.OutputString(honorInfo.STRING, StringType.NORMAL);
    }

    /// <summary>
    /// Lists the categories shown in the general item inventory. EQUIPMENT, SOULSTONE and NPC_CLASS
    /// are not among them.
    /// </summary>
    public static bool IsNormalItemInventoryCategory(ItemCategory category)
    {
        switch (category)
        {
            case ItemCategory.BOX:
            case ItemCategory.CARBUNCLE:
            case ItemCategory.CARBUNCLE_ITEM:
            case ItemCategory.CARBUNCLE_LOTTERY:
            case ItemCategory.EQUIP_FEED_EXP_TYPE_EXP:
            case ItemCategory.EQUIP_FEED_EXP_TYPE_NECROBOX:
            case ItemCategory.EQUIP_FEED_EXP_TYPE_NECROBOX_TRAINING_ITEM:
            case ItemCategory.GEM_RESET_SCROLL:
            case ItemCategory.ETC_ITEM:
            case ItemCategory.ETC_ITEM2:
            case ItemCategory.QUEST:
            case ItemCategory.SOULSTONE_EXCHANGE_ITEM:
            case ItemCategory.TREASURE_BOX:
            case ItemCategory.CUBE:
            case ItemCategory.SUMMON_MATERIAL:
            case ItemCategory.REACTION:
            case ItemCategory.USE_ITEM:
            case ItemCategory.EXCHANGE_ITEM:
            case ItemCategory.TICKET:
            case ItemCategory.KEY:
            case ItemCategory.SELECT_BOX:
            case ItemCategory.RANDOM_BOX:
                {
                    return true;
                }
        }

        return false;
    }
    
    public static void ItemDropShortcut(ItemDropShortcutType type, string value, int intValue)
    {
        // STAGE passes value on as a stage name, and DIALOG passes it as a string key.
        switch(type)
        {
            case ItemDropShortcutType.STAGE:
                ItemDropShortcutStage(value);
                break;
            case ItemDropShortcutType.DIALOG:
                ItemDropShortcutDialog(value);
                break;
            default:
                // Shortcut types without a handler only log an error.
                Debug.LogErrorFormat("아이템드랍숏컷이 등록되지 않았습니다. Type : {0}", type);
                break;
        }
    }

    #region 아이템드랍숏컷 함수목록    
    public static void ItemDropShortcutStage(string stageName)
    {
        // The second argument to QuickMoveDropStage is left empty.
        GStageHelper.QuickMoveDropStage(stageName, string.Empty);
    }

    public static void ItemDropShortcutDialog(string normalString)
    {
        string outputString = M2Util.OutputString(normalString, StringType.NORMAL);
        // The text is shown in a one-button system dialog.
        SystemDialogData.Create(outputString, DialogButtonType.ONE_BUTTON).Show(false);
    }
    #endregion
}
