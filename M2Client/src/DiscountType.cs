/// <summary>
/// Values pinned to 0 and 1; DISCOUNT is the default.
/// </summary>
public enum DiscountType
{
    DISCOUNT = 0,        // 할인 N% 할인 (?%)
    APPLIED = 1,         // 접수 예약됨
}
