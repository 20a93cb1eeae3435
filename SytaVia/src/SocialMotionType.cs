namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 타입
    /// </summary>
    public enum SocialMotionType
    {
         /// <summary>
         /// Values are explicit, 0 through 2.
         /// </summary>
         Emotion            = 0 // 감정표현
        ,TeamRadio          = 1 // 팀 지시
        ,Wing               = 2, // 날개짓
         EMOTICON = 3,
         RADIO = TeamRadio,
         OUTPOST_ITEM = 5,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
