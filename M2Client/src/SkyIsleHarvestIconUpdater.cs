/*
 * Shows the harvest sprite on a sky isle icon, but leaves every part hidden while the user is
 * visiting.
 */
using UnityEngine;

public class SkyIsleHarvestIconUpdater : SkyIsleIconUpdater
{
    internal SkyIsleHarvestIconUpdater(UISkyIsleInfo uiSkyIsleInfo, SkyIsleIcon skyIsleIcon) : base(uiSkyIsleInfo, skyIsleIcon)
    {
        mIconType = SkyIsleIconType.HARVEST;
    }

    public override void UpdateIcon()
    {
        ResetIcon();

        if(User.Instance.IsVisit) {
            return;
        }
        
        SetIcon("ICON_WORLDMAP_HARVEST_001");
    }
}
