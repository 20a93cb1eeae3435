namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 구매 상황 
    /// </summary>
    public enum PurchaseStatusType
    {
         /// <summary>
         /// OK and SUCCESS are separate steps, approval first and completion after, so ordering
         /// checks rely on these numbers.
         /// </summary>
         NONE    = 0 //없음
        ,FAIL    = 1 //실패
        ,OK      = 2 //승인
        ,SUCCESS = 3 //처리완료
        ,REFUND  = 4 //환불
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
