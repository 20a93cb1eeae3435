/*
 * Assigns integer codes to reward kinds. NONE through HONOR_TITLE take 0 to 9, and MAX, placed
 * right after them, is 10, one past the last of that group. Later kinds start at 11, and some
 * names are aliases that share an earlier value.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 보상 타입.
    /// </summary>
    public enum RewardType
    {
         /// <summary>
         /// MAX comes after HONOR_TITLE, so it equals 10, one past the last kind.
         /// </summary>
         NONE            = 0 // 전공간.
        ,ITEM            = 1
        ,EQUIPMENT       = 2
        ,NPC             = 3
        ,LAND            = 4
        ,EQUIPMENT_DETAIL= 5
		,GODDESS		 = 6
		,SOULSTONE		 = 7
        ,NPC_INVEN       = 8
		,HONOR_TITLE	 = 9
        ,MAX,
         /// <summary>
         /// Starts at 11 because 10 already belongs to MAX.
         /// </summary>
         ETERNAL_ITEM = 11,
         ITEM_INCREASE_COMBATPOWER = 12,
         GOLD = 13,
         MONEY = 14,
         DETAIL_EQUIP = 15,
         /// <summary>
         /// EQUIPMENT_DETAIL 5, DETAIL_EQUIP 15 and EQUIP_DETAIL 16 are three different codes.
         /// </summary>
         EQUIP_DETAIL = 16,
         EQUIPMENT_DEDUP = 17,
         DEFAULT = 18,
         NPC_CLASS = 19,
         MiscEquip = 20,
         /// <summary>
         /// An alias of ITEM, value 1; for a value shared by several names, which name ToString
         /// returns is not defined.
         /// </summary>
         Item = ITEM,
         GemStone = 21,
         Cube = 22,
         TownLand = 23,
         ClassStorage = 24,
         ASSETTYPE_NPC = 25,
         CHARACTER_NPC = 26,
         CASH_ITEM = 27,
         STORAGE = 28,
         EQUIPMENTREF = 29,
         ITEMREF = 30,
         FREEJOB_EQUIPMENT = 31,
         EQUIP = 32,
         EQUIP_MAGIC_SMELT = 33,
         CLASS = 34,
         Npc = NPC,
         Equip = EQUIP,
         Land = LAND,
         INVENSLOT = 36,
         NPC_CARD = 37,
         NPC_ITEM = 38,
         COSTUME = 39,
         StyleGacha = 40,
         Equipment = EQUIPMENT,
         CUBE = Cube,
         WEAPON = 42,
         ARMOR = 43,
    }
//<GENERATED>
    //<USER_MAKING>
    //<USER_MAKING>
}
