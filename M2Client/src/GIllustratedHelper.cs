/*
 * Item helpers: format a main stat from its table row and grade, check whether a class can equip
 * an item, and sort equip slots by whether they affect the character's look or its stats.
 */
using UnityEngine;
using System;
using SytaVia;

public static class GIllustratedHelper
{
    /// <summary>
    /// 제련레벨과 Character Data 정보(grade)로 스탯 값을 문자열로 출력
    /// 혼돈에서만 사용 중.
    /// </summary>
    public static string GetMainStatValueString(Item_Stat_Data tableData, bool isMainStat2, int grade)
    {
        //혼돈의 장비중에는 반지나 목걸이는 없고, 전신과 투구만 제련 레벨이 0리벨임에도 데이터가 존재한다.
        //따라서 이 두개를 체크하기 위한 로직
         if (grade <= 0)
        {
            // Returned before any table field is read, so tableData is never touched for a grade
            // of zero or below.
            return string.Empty;
        }

        //기본 1스탯 슬롯 체크
        var stat = isMainStat2 ? tableData.STAT2 : tableData.STAT;
        var valueType = isMainStat2 ? tableData.VALUE_TYPE2 : tableData.VALUE_TYPE;
        int value = GItemHelper.GetMainStatValue(tableData, grade, isMainStat2);

        return GItemHelper.GetMainStatValueString(stat, valueType, value);
    }

    /// <summary>
    /// 주어진 무기로 입을 수 있는 캐릭터 인지 체크
    ///  //true 입을 수 있음.
    /// </summary>
    public static bool IsClassEquipable(int classID, int itemTableId)
    {
        var itemData = M2TableDB.Item.GetDataByID(itemTableId);
        var pcClassTable = M2TableDB.PC_Class.GetDataByID(classID);
        // The exact text "ALL" opens the item to every class. Otherwise the class name only needs
        // to appear somewhere inside the item's CLASS text.
        if (itemData.CLASS.Equals("ALL"))
            return true;

        return itemData.CLASS.Contains(pcClassTable.CLASS);
    }

    public static bool IsInvolvedInLook(ItemEquipType type)
    {
        // Cloak, battle fashion and ear accessories count here but not in IsInvolvedInStat.
        switch (type)
        {
            case ItemEquipType.WEAPON:
            case ItemEquipType.CHEST:
            case ItemEquipType.HAND:
            case ItemEquipType.SHOULDER:
            case ItemEquipType.PANTS:
            case ItemEquipType.HEAD:
            case ItemEquipType.SHOES:
            case ItemEquipType.CLOAK:
            case ItemEquipType.FASHION_BATTLE:
            case ItemEquipType.ACCESSORY_HAT:
            case ItemEquipType.ACCESSORY_FACE:
            case ItemEquipType.ACCESSORY_BACK:
            case ItemEquipType.ACCESSORY_EAR:
                return true;
        }
        return false;
    }

    public static bool IsInvolvedInStat(ItemEquipType type)
    {
        // Necklace, ring, bracelet, belt, ornament and hand accessories count only for stats, not
        // for the look.
        switch (type)
        {
            case ItemEquipType.WEAPON:
            case ItemEquipType.CHEST:
            case ItemEquipType.HAND:
            case ItemEquipType.SHOULDER:
            case ItemEquipType.PANTS:
            case ItemEquipType.HEAD:
            case ItemEquipType.NECKLACE:
            case ItemEquipType.RING:
            case ItemEquipType.BRACELET:
            case ItemEquipType.BELT:
            case ItemEquipType.SHOES:
            case ItemEquipType.ACCESSORY_ORNAMENT:
            case ItemEquipType.ACCESSORY_HAT:
            case ItemEquipType.ACCESSORY_FACE:
            case ItemEquipType.ACCESSORY_BACK:
            case ItemEquipType.ACCESSORY_RIGHT_HAND:
            case ItemEquipType.ACCESSORY_LEFT_HAND:
                return true;
        }
        return false;
    }
}
