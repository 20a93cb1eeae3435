/*
 * Holds one form slot's outline objects, icon texture, click listener and list index.
 */
using UnityEngine;

public class UIGuildFormBundleData : MonoBehaviour {
    public GameObject Outline;
    public GameObject OutlineSelect;
    public UITexture Form;
    public UIEventListener EventListener;
    public int Index;
}
