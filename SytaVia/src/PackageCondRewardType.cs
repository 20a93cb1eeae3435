namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 타입
    /// </summary>
    public enum PackageCondRewardType
    {
         /// <summary>
         /// Zero means no condition. The other two values line up with the level-check package
         /// kinds in PackageType.
         /// </summary>
         NONE                                      = 0
        ,PC_LEVEL                                  = 1 // pc 레벨체크
        ,TOWN_LEVEL                                = 2, // 마을 레벨체크
         PLAYER_LEVEL = 3,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
