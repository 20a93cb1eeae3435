/*
 * Tracks whether a faction choice is selected. Select and Deselect set IsSelect and stop the held
 * Fx, and SetFxVisible shows or hides that Fx when one is held.
 */
using UnityEngine;
using SytaVia;

public class UIFactionSelector : MonoBehaviour
{
    public UITexture Img;
    public UIEventListener Listener;
    public bool IsSelect;

    [System.NonSerialized]
    private Fx mFx;

    public void Select(Faction faction)
    {
        IsSelect = true;

        if (mFx != null)
            Fx.StopImmediately(ref mFx);
    }

    public void Deselect()
    {
        IsSelect = false;

        Fx.StopImmediately(ref mFx);
    }

    public void SetFxVisible(bool visible)
    {
        if (mFx != null)
            mFx.SafeSetActive(visible);
    }
}
