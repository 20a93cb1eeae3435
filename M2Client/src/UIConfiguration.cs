/*
 * Opens the config page on top of the current page when this object is clicked; Awake needs a
 * UIEventListener on the same object.
 */
using UnityEngine;

public class UIConfiguration : MonoBehaviour {
    // Use this for initialization
    void Awake()
    {
        UIEventListener e = GetComponent<UIEventListener>();

        e.onClick = OnClickConfiguration;
    }

    void OnClickConfiguration(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Config, new PageConfig.PageData(true));
    }
}
