/*
 * Extends the world-map controller so clicking a town sky isle also triggers the town shortcut.
 */
using UnityEngine;

public class PageWorldMapHostController : PageWorldMapController
{
    public override void SetListener()
    {
        base.SetListener();
        WorldMapController.Instance.SetListener(M2ObjectType.TownSkyIsle, OnClickTownShortcut);
    }
}
