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

        ,SHOW_COND_CHECK
    }
//<GENERATED>
}
