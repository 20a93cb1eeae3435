/*
 * Trade kinds numbered implicitly from zero in declared order: ttBuy is 0, ttHelp 7.
 */
namespace CG
{
    /// <summary>
    /// 交易类型
    /// </summary>
    public enum TradeType
    {
        ttBuy,
        ttSell,

        ttBuyBack,
        ttGold,
        ttMark,
        ttGroup,

        ttHint,
        ttHelp
    }
}
