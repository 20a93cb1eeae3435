/// <summary>
/// After the base hides every button, this shows give up, disassemble and help request, with help
/// enabled only when IsCanAskHelp is true. It returns true from UseDisassembleFx and calls
/// UpdateImmHarvest each frame, so the buttons, price and time left follow the clock.
/// </summary>
public class PopupLandInfoPlayerController : PopupLandInfoController
{
    private PageLandInfo.PopupLandInfoPlayerData mLandInfoPlayerData;

    public override void SetPageData(PageLandInfo landInfo)
    {
        mPopupLandInfo = landInfo;
    }

    public override void SetListener()
    {
        base.SetListener();

        GameObjectExt.SafeSetActive(mPopupLandInfo.GiveUpListener, true);
        GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleListener, true);
        GameObjectExt.SafeSetActive(mPopupLandInfo.HelpRequestListener, true);

        GUIHelper.UpdateButtonEnable(mPopupLandInfo.HelpRequestListener, mPopupLandInfo.InfoData.LandData.IsCanAskHelp, true);
    }

    protected override bool UseDisassembleFx()
    {
        return true;
    }

    protected override void Update()
    {
        UpdateImmHarvest();        
    }
}
