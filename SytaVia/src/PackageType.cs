namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 타입. 상점 테이블 타입
    /// </summary>
    public enum PackageType
    {
         /// <summary>
         /// Values are explicit and likely stored in shop tables, so new kinds go on the end and
         /// existing numbers stay fixed.
         /// </summary>
         NONE                         = 0
        ,PACKAGE_FIXED_AMOUNT_MONTHLY = 1             //정액제
        ,PACKAGE_PREMIUM              = 2             //프리미엄
        ,PACKAGE_SPECIAL              = 3             //스페셜
        ,PACKAGE_SEASON               = 4             //시즌패키지
        ,PACKAGE_STARTER              = 5             //스타터 패키지
        ,PACKAGE_RECOMMEND            = 6             //추천 패키지
        ,PACKAGE_PC_LEVEL_CHECK       = 7             //pc 레벨 조건 보상
        ,PACKAGE_TOWN_LEVEL_CHECK     = 8             //마을 레벨 조건 보상
        ,PACKAGE_INVISIBLE            = 9             //숨김 패키지
	    ,PACKAGE_SMART				  = 10            //스마트 패키지
        ,PACKAGE_BUY_COUNT            = 11            //상품 구매개수에 따른 보상
        ,PACKAGE_VIP                  = 12            //VIP 패키지
        ,PACKAGE_GODDESS              = 13            //GODDESS 패키지
        ,PACKAGE_MEMBERSHIP           = 14            //MEMBERSHIP
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
