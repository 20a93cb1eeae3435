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
        ,MAX
    }
//<GENERATED>
    //<USER_MAKING>
    //<USER_MAKING>
}
