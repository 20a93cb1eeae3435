namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 결제 카운드 타입
    /// </summary>
    public enum PaymentCountType
    {
         /// <summary>
         /// Zero is EachForTime, which is the default when nothing is set.
         /// </summary>
         EachForTime      = 0
        ,Repetition       = 1
        ,BonusByCount     = 2
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
