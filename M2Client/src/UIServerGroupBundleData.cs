/*
 * Visual state of a group tab. Name reads and writes the label. IsSelected stores the flag and
 * switches the background between two sprites. Awake places the indicator inside the button when
 * one is assigned.
 */
using UnityEngine;

public class UIServerGroupBundleData : MonoBehaviour {
    public UILabel ServerName;
    public UISprite Background;
    public UIIndicator Indicator;
    public UIEventListener SelectListerner;

    private bool mIsSelected;

    private void Awake()
    {
        if (Indicator != null)
        {
            Indicator.UpdateIndicatorPos(SelectListerner.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        }
    }
    
    public string Name
    {
        get
        {
            return ServerName.text;
        }
        set
        {
            ServerName.text = value;
        }
    }
    public bool IsSelected
    {
        get
        {
            return mIsSelected;
        }
        set
        {
            mIsSelected = value;
            if (mIsSelected)
            {
                // Selected uses the "002" sprite and unselected the "001" sprite, the same
                // numbering as server entries.
                Background.spriteName = "BG_LIST_002";
            }
            else
            {
                Background.spriteName = "BG_LIST_001";
            }
        }
    }
}
