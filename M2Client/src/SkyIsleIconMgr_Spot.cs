/*
 * Icon managers for spot isles. Both clear the type list before rebuilding, so each call outside a
 * visit destroys every pooled icon and leaves the grid empty. While visiting, they return without
 * changing anything.
 */
using M2Client;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;
using GameObject = UnityEngine.GameObject;
using Object = UnityEngine.Object;

public class SkyIsleIconSpotMgr : SkyIsleIconMgr
{
    internal SkyIsleIconSpotMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}
    public override void UpdateIcon()
    {
        if(User.Instance.IsVisit) {
            return;
        }

        ResetIconType();
        CreateIcon();
        DeleteIcon();
        UISkyIsleInfo.IconGrid.RepositionImmediately();
    }
}

public class SkyIsleIconSpotRootMgr : SkyIsleIconMgr
{
    internal SkyIsleIconSpotRootMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}

    public override void UpdateIcon()
    {
        if(User.Instance.IsVisit) {
            return;
        }

        ResetIconType();
        CreateIcon();
        DeleteIcon();
        UISkyIsleInfo.IconGrid.RepositionImmediately();
    }
}
