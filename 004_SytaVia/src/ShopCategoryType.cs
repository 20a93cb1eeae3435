namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 상점 카테고리 타입.  100의 자리로 서버를 구분한다.
    /// </summary>
    public enum ShopCategoryType
    {
		 /// <summary>
		 /// The hundreds digit picks the shop group: below 100 is cash, 100 to 199 is coin shop,
		 /// 200 and up is coin packages. Within a group, 50 or 200 marks where packages start, and
		 /// a _MULTI variant is its base plus one. For example, 52 is 51 plus one, and 205 is 204
		 /// plus one. PACKAGE_VIP = 201 sits in the coin-package range. New values must stay inside
		 /// their group's range.
		 /// </summary>
		 DEFAULT					= 0
        ,CASH						= 1
        ,CASH_PACKAGE				= 50    // 일반 캐시샵 패키지 최소 구분 숫자
        ,PACKAGE_FIXED_AMOUNT_MONTHLY = 51
        ,PACKAGE_FIXED_AMOUNT_MONTHLY_MULTI = 52
        ,PACKAGE_PREMIUM			= 53
        ,PACKAGE_PREMIUM_MULTI 		= 54
        ,PACKAGE_SPECIAL			= 55
        ,PACKAGE_SPECIAL_MULTI		= 56
        ,PACKAGE_SEASON				= 57
        ,PACKAGE_SEASON_MULTI		= 58
        ,PACKAGE_STARTER			= 59
        ,PACKAGE_STARTER_MULTI		= 60
        ,PACKAGE_RECOMMEND			= 61
        ,PACKAGE_RECOMMEND_MULTI	= 62
        ,PACKAGE_BEGINNER			= 63
        ,PACKAGE_BEGINNER_MULTI 	= 64
        ,PACKAGE_PC_LEVEL_CHECK     = 80
	    ,PACKAGE_PC_LEVEL_CHECK_MULTI = 81
        ,PACKAGE_TOWN_LEVEL_CHECK   = 82
        ,PACKAGE_TOWN_LEVEL_CHECK_MULTI = 83
        ,PACKAGE_MEMBERSHIP          = 84
        ,PACKAGE_INVISIBLE			= 90
        ,COINSHOP					= 100
        ,COIN_MILEAGE				= 101
        ,FRIENDSHIP					= 102
        ,LAND_COIN					= 103
        ,TOWN_BATTLE				= 104
        ,GLORY						= 105
        ,TOWER_SHOP					= 106
        ,GUILD_SHOP					= 107
        ,PARTY_DUNGEON				= 108
        ,TOWN_SET					= 109
        ,HERO						= 110
        ,EQUIPMENT					= 111
        ,RUBIT						= 112
        ,COSTUME					= 113
        ,EXPENDABLE					= 114
        ,EVENT						= 115
        ,NPC_COIN					= 116
        ,COIN_PACKAGE				= 200   // 코인샵 샵 최소 구분 숫자
        ,PACKAGE_VIP                = 201
        ,COIN_PACKAGE_FIXED_AMOUNT_MONTHLY = 202
        ,COIN_PACKAGE_FIXED_AMOUNT_MONTHLY_MULTI = 203
        ,COIN_PACKAGE_PREMIUM		= 204
        ,COIN_PACKAGE_PREMIUM_MULTI = 205
        ,COIN_PACKAGE_SPECIAL		= 206
        ,COIN_PACKAGE_SPECIAL_MULTI	= 207
        ,COIN_PACKAGE_SEASON		= 208
        ,COIN_PACKAGE_SEASON_MULTI	= 209
        ,COIN_PACKAGE_STARTER		= 210
        ,COIN_PACKAGE_STARTER_MULTI = 211
        ,COIN_PACKAGE_RECOMMEND		= 212
        ,COIN_PACKAGE_RECOMMEND_MULTI = 213
        ,COIN_PACKAGE_BEGINNER		= 214
        ,COIN_PACKAGE_BEGINNER_MULTI = 215
        ,COIN_PACKAGE_DIA			= 216
        ,COIN_PACKAGE_DIA_MULTI     = 217
        ,COIN_PACKAGE_PC_LEVEL_CHECK     = 280
        ,COIN_PACKAGE_PC_LEVEL_CHECK_MULTI = 281
        ,COIN_PACKAGE_TOWN_LEVEL_CHECK   = 282
        ,COIN_PACKAGE_TOWN_LEVEL_CHECK_MULTI = 283
        ,COIN_PACKAGE_INVISIBLE		= 290
    }
//<GENERATED>
}
