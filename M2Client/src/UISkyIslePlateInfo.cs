/*
 * Holds the parts of a sky isle name plate and switches them between the default look set by Init
 * (white name, black background, decoration shown) and the coming-soon look. Awake anchors the
 * indicator to the top right of its parent widget. SetNameColor changes only the background, not
 * the label text.
 */
using UnityEngine;

public class UISkyIslePlateInfo : MonoBehaviour
{
    public GameObject IndicatorParentWidget;
    public UIIndicator Indicator;
    public GameObject EventIcon;
    public GameObject NameDecoration;

    public UILabel Name;
    public UISprite NameBackground;

    private void Awake()
    {
        Indicator.UpdateIndicatorPos(IndicatorParentWidget.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT, false);
    }

    public void Init()
    {
        Name.color = Color.white;
        NameBackground.color = Color.black;
        NameDecoration.SetActive(true);
    }

    public void SetComingSoonLabel()
    {
        Name.color = GUIColor.SkyIsleInfo_Update;
        NameBackground.color = GUIColor.SkyIsleInfo_Update_Background;
        NameDecoration.SetActive(false);
    }

    public void SetNameColor(Color32 color)
    {
        NameBackground.color = color;
    }
}
