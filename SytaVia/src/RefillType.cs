/*
 * Refill schedule kinds take distinct codes 0 through 14. The summary describes only DAY through
 * MIN_DAY, and the rest carry explicit values.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 충전타입 0:일 1:주 2:분 3:자정 4:자정 + 일(앤더월드)
    /// </summary>
    public enum RefillType
    {
         DAY  = 0
        ,WEEK = 1
        ,MIN  = 2
        ,DAY_MIDNIGHT  = 3
        ,MIN_DAY = 4,
         BY_DM_2 = 5,
         BY_PREMIUM_USER = 6,
         MIDNIGHT = 7,
         MIDNIGHT_HOUR = 8,
         SUBSCRIBE_1 = 9,
         REFILL_TYPE_FIX = 10,
         ADVANCE_DAY = 11,
         NEW_3DAY = 12,
         REALTIME_RECHARGE = 13,
         REALTIME_CHARGE = 14,
    }
//<GENERATED>
}
