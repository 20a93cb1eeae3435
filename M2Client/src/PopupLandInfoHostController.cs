/// <summary>
/// Adds nothing to the base; its SetPageData repeats the base assignment.
/// </summary>
public class PopupLandInfoHostController : PopupLandInfoController
{
    public override void SetPageData(PageLandInfo landInfo)
    {
        mPopupLandInfo = landInfo;
    }
}
