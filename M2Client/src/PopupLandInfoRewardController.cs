/// <summary>
/// 튜토리얼 전용 
/// </summary>
public class PopupLandInfoRewardController : PopupLandInfoController
{
    /// <summary>
    /// Turns on the focus effect for the whole popup when it opens.
    /// </summary>
    protected override bool NeedVisibleFocusFx()
    {
        return true;
    }
}
