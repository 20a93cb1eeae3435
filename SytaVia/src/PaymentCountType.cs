/*
 * Payment count kinds take distinct codes 0 through 11. The first three have mixed-case names, and
 * the later uppercase ones carry explicit values.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 결제 카운드 타입
    /// </summary>
    public enum PaymentCountType
    {
         EachForTime      = 0
        ,Repetition       = 1
        ,BonusByCount     = 2,
         DATE_LIMIT = 3,
         TIME_LIMIT = 4,
         VIP_PURCHASE = 5,
         CONTINUE_COUNT = 6,
         PERIOD_COUNT = 7,
         REPEAT_ALL = 8,
         ONCE_CONDITION = 9,
         DIVIDED_CONDITION = 10,
         CONTINUE_CONDITION = 11,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
