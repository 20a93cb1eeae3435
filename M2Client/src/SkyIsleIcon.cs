/*
 * Holds the widgets of one sky isle icon and hands drawing to an updater chosen by icon type. The
 * manager calls SettingSkyIsleIconUpdater and then UpdateIcon. An updater may register a timer
 * through SetUpdateTimer, and Unity's per-frame Update then calls it until it is replaced or
 * cleared with null.
 */
using UnityEngine;
using System;

public class SkyIsleIcon : MonoBehaviour
{	
    public UISprite     Background;
    public UISprite     CoolTime;
    public UISprite     Icon;
    public UITexture    Texture;
    public UILabel      CenterLabel;
    public UILabel      BottomLabel;
    public GameObject   TimeRoot;
    public UILabel      TimeLabel;

    SkyIsleIconUpdater mIconUpdater;
    Action mUpdateTimer = null;

    public void SettingSkyIsleIconUpdater(UISkyIsleInfo uiSkyIsleInfo, SkyIsleIconType iconType)
    {
        SkyIsleIconUpdater skyIsleTypeUpdater = null;

        switch(iconType) {
        case SkyIsleIconType.HARVEST:
            skyIsleTypeUpdater = new SkyIsleHarvestIconUpdater(uiSkyIsleInfo, this);
            break;

        case SkyIsleIconType.LAND_EVENT:
            skyIsleTypeUpdater = new SkyIsleLandEventIconUpdater(uiSkyIsleInfo, this);
            break;

        case SkyIsleIconType.LANDEVENT_HELP:
            skyIsleTypeUpdater = new SkyIsleHelpIconUpdater(uiSkyIsleInfo, this);
            break;

        // An unmapped type logs an error and leaves the updater null, so UpdateIcon then does
        // nothing.
        default:
            Debug.LogErrorFormat("SkyIsleIconUpdater create failed( {0} )", iconType.ToString());
            break;
        }

        mIconUpdater = skyIsleTypeUpdater;
    }

    public void UpdateIcon()
    {
        if(mIconUpdater == null) {
            return;
        }

        mIconUpdater.UpdateIcon();
    }

    private void Update()
    {
        if(mUpdateTimer != null) {
            mUpdateTimer();
        }
    }

    public void SetUpdateTimer(Action updater)
    {
        mUpdateTimer = updater;
        // Runs the timer once right away, so the label or fill is correct before the next frame.
        if(mUpdateTimer != null) {
            mUpdateTimer();
        }
    }
}
