/*
 * Holds one palette swatch's outline, click listener, sprite and position index.
 */
using UnityEngine;

public class UIGuildColorBundleData : MonoBehaviour
{
    #region 변수

    public GameObject Outline;
    public UIEventListener EventListener;
    public UISprite Color;
    public int Index;

    #endregion
}
