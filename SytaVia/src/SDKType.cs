namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// SDK 인증 타입
    /// </summary>
    public enum SDKType
    {
         /// <summary>
         /// Values are explicit. PLAYER_ID reuses the player's own ID.
         /// </summary>
         CHANNEL_DATA = 0     // 원스토어, 구글 빌링과 결제 채널이 동일하기에 고정 처리, 그 이외 채널시 추가 
        ,ILOVEGAME_ID = 1     // 외부 채널
        ,YYJ_ID       = 2     // 외부 채널
        ,PLAYER_ID    = 3,     // 플레이어 고유 ID와 동일
         ChannelData = CHANNEL_DATA,
         FirebasePlayer = 4,
         RALLETIX = 5,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING> 
}
