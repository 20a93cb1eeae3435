/*
 * Tooltip view whose SetData fills the title, name and description labels and the icon's sprite
 * name from four strings.
 */
using UnityEngine;

public class UINormalToolTipInfo : MonoBehaviour
{
    public UIWidget RootWidget;

    public UILabel Title;

    public UILabel Name;
    public UILabel Desc;

    public UISprite Icon;

    public void SetData(string title, string name, string desc, string icon)
    {
        Title.text = title;

        Name.text = name;
        Desc.text = desc;

        Icon.spriteName = icon;
    }
}
