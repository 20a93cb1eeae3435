/*
 * Fills a sky isle icon with the help sprite and a localized center label. It hides every part
 * first, so nothing from a previous type remains.
 */
using UnityEngine;

public class SkyIsleHelpIconUpdater : SkyIsleIconUpdater
{
    internal SkyIsleHelpIconUpdater(UISkyIsleInfo uiSkyIsleInfo, SkyIsleIcon skyIsleIcon) : base(uiSkyIsleInfo, skyIsleIcon)
    {
        mIconType = SkyIsleIconType.LANDEVENT_HELP;
    }

    public override void UpdateIcon()
    {
        ResetIcon();
        SetIcon("ICON_WORLDMAP_HELP_001");
        SetCenterLabel(M2Util.OutputString(M2StrID.COMMONFRONT_ICON_WORLDMAP_HELP_001, StringType.UI, true));
    }
}
