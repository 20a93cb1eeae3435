/*
 * Gives each shop function type a fixed integer code. FREE is 0 and the implicit members run in
 * order to SHOW_COND_CHECK at 34. Explicit values then carry on from 35 to 96, one step each, with
 * no gaps and no two names sharing a value.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ShopFunctionType
    {
         /// <summary>
         /// Every value is implicit, and the blank lines do not change the numbering. Adding a
         /// member anywhere except the end renumbers stored function types.
         /// </summary>
         FREE
        ,MAX_KEY
        ,PROVIDE_RULE
        ,WEEKLY_BONUS
        ,PURCHASE_TYPE
        ,PAYMENT_COUNT
        ,FIRST_PAYMENT_MAGICSTONE
        ,ADD_BONUS

        ,GUILD_RANKING
        ,GUILD_LEVEL

        ,COND_LEVEL_GROWTH
        ,COND_TOWN_GROWTH
        ,COND_CHECK_REPETITION 
        ,COND_CHECK_ACCUMULATE
        ,CHANGE_COST

        ,RETURN_USER_CHECK

        ,PC_LEVEL
        ,PROVIDE_RULE_COUNT
        ,ITEM_VISIBLE
        ,ITEM_INVISIBLE

        ,COND_FACTION_PACKAGE   // 파벌 조건 체크

        ,CHAIN_ITEM				// 각 상점간 체인 아이템 연동

        ,NEW_USER_CHECK			// 유저 생성일 체크

        ,COND_BUY_ITEM_COUNT    // 상품 구매수에 따른 발동 체크

		,PURCHASE_RECORD		// 구매 상태 기록용. 리니어 구매상품에서 사용.

		,PURCHASE_COUNT			// 구매 개수 기록용. !리니어! 구매상품에서 사용.훈련소 같은곳에 사용하지 말것.
        ,PROVIDE_RULE_LINK
        
        ,PACKAGE_GODDESS_TYPE
        ,SHOW_FIRST_PURCHASE
        ,ADD_BONUS_COUNT
        ,PURCHASE_PCLEVEL_LIMIT
        ,PURCHASE_LIMIT_BUY_GOODS

        ,VISIBLE_VIP
        ,PACKAGE_MEMBERSHIP_TYPE

        ,SHOW_COND_CHECK,
         /// <summary>
         /// Continues directly from SHOW_COND_CHECK at 34, so the explicit block joins the implicit
         /// one without a gap. Inserting an implicit member above would give SHOW_COND_CHECK the
         /// value 35, a silent duplicate of this member.
         /// </summary>
         STAGE_LIMIT_BEGIN_BUY_GOODS = 35,
         STAGE_LIMIT_END_BUY_GOODS = 36,
         SHOW_FACTION_GOODS = 37,
         SOLDOUT_BY_ACCOUNT = 38,
         BUY_ITEM_COUNT = 39,
         VIP_LIMIT_PURCHASE = 40,
         ON_SALE_BY_TIME_FREE = 41,
         PACKAGE_ITEM_COND_CHECK = 42,
         /// <summary>
         /// FIRST_PAYMENT 43 is a separate code from FIRST_PAYMENT_MAGICSTONE 6,
         /// FIRST_PAYMENT_COUNT_BONUS 64 and FIRST_BUY 76.
         /// </summary>
         FIRST_PAYMENT = 43,
         /// <summary>
         /// VIP_PURCHASE_COUNT 44 differs from PAYMENT_COUNT 5 and PURCHASE_COUNT 25, so a check on
         /// one does not match the others.
         /// </summary>
         VIP_PURCHASE_COUNT = 44,
         CHECK_LEVEL_REWARD = 45,
         CHECK_TOWN_LEVEL_REWARD = 46,
         COST_CHANGE_BY_PURCHASECOUNT = 47,
         NEWBIE_PACKAGE_OPEN = 48,
         SOLDOUT_BY_TIME = 49,
         COST_CHANGE_BY_TIME = 50,
         SHOW_BY_TIME = 51,
         OVER_BUY_PC_LEVEL = 52,
         PACKAGE_PURCHASE_ITEM_CHOOSE = 53,
         /// <summary>
         /// PACKAGE_PURCHASE_ITEM_CHOOSE 53 and PACKAGE_PURCHASE_ITEM_ALL 54 are adjacent but
         /// separate codes.
         /// </summary>
         PACKAGE_PURCHASE_ITEM_ALL = 54,
         BUY_COUNT_APPLY_PRICE_INCREASE_AMOUNT = 55,
         FREE_ITEM = 56,
         PURCHASE_LINIT = 57,
         PACKAGE_CHECK_BUYITEM_FOR_TIME = 58,
         SHOW_TIME_FIRST_PURCHASE = 59,
         REMAIN_DAY = 60,
         CHARACTER = 61,
         BUY_ITEM = 62,
         BUY_ITEM_BUNDLE = 63,
         FIRST_PAYMENT_COUNT_BONUS = 64,
         GUILD_WAR_RANK_LIMIT = 65,
         GUILD_LEVEL_LIMIT = 66,
         RESET_COST = 67,
         /// <summary>
         /// PC_LEVEL_LIMIT 68 is distinct from PC_LEVEL 16, PURCHASE_PCLEVEL_LIMIT 30 and
         /// OVER_BUY_PC_LEVEL 52.
         /// </summary>
         PC_LEVEL_LIMIT = 68,
         PC_BUY_ITEM = 69,
         ACQUISITION_CONDITIONS = 70,
         RETURN_PLAYER = 71,
         ACCUMULATE_NUMBER = 72,
         ACCUMULATE_INTERVAL = 73,
         ACCUMULATE_EXTEND = 74,
         BUY_ALL_ITEM_COUNT = 75,
         FIRST_BUY = 76,
         SELLING_PACKAGE = 77,
         DAILY_PACKAGE = 78,
         KEY = 79,
         PACKAGE_REWARD = 80,
         TOWNSET_LEVEL = 81,
         PREMIUM_MEMBER = 82,
         DirectPayment = 83,
         UserLevel = 84,
         DirectBuyItem = 85,
         MILEAGE = 86,
         RECOVERY_AP = 87,
         GACHA_VIP_LIMIT_LEVEL = 88,
         GODDESS_CARD = 89,
         CASH_MEMBERSHIP = 90,
         BUY_COUNT_COMPENSATE = 91,
         LOOP_BUY_COMPENSATE = 92,
         COMPENSATE_QUANTITY_BONUS_RATE = 93,
         PC_LEVEL_COMPENSATE = 94,
         TOWN_LEVEL_COMPENSATE = 95,
         /// <summary>
         /// The highest value, 96; a new member appended after it would take 97.
         /// </summary>
         SHOP_EVENT_FIRST_3TIMES_GET = 96,
    }
//<GENERATED>
}
