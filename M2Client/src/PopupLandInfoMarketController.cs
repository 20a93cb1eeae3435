/// <summary>
/// 영지 마켓검증용 컨트롤러
/// 검증용 영지 리스트
/// 
/// 영지명               구매 웨이브
/// 무두질공방          0000002_02
/// 마구공방            0000041_02
/// 무기장              0000002_11
/// </summary>
public class PopupLandInfoMarketController : PopupLandInfoController
{
    public override void SetData()
    {
        base.SetData();
    }

    public override void SetListener()
    {
        base.SetListener();

        // InfoData must be market data here, or the cast gives null and the click handler is lost.
        mPopupLandInfo.BuyListener.onClick = (mPopupLandInfo.InfoData as PageLandInfo.PopupLandInfoMarketData).MarketBuyDelegate;

        GameObjectExt.SafeSetActive(mPopupLandInfo.BuyListener, true);
        // Cancel closes the popup, just like the close button.
        GameObjectExt.SafeSetActive(mPopupLandInfo.CancelListener, true);
    }
}
