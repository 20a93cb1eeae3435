/*
 * Shows the land event sprite on a sky isle icon after hiding every part left from a previous
 * type.
 */
using UnityEngine;

public class SkyIsleLandEventIconUpdater : SkyIsleIconUpdater
{
    internal SkyIsleLandEventIconUpdater(UISkyIsleInfo uiSkyIsleInfo, SkyIsleIcon skyIsleIcon) : base(uiSkyIsleInfo, skyIsleIcon)
    {
        mIconType = SkyIsleIconType.LAND_EVENT;
    }

    public override void UpdateIcon()
    {
        ResetIcon();
        SetIcon("ICON_WORLDMAP_EVENT_001");
    }
}
