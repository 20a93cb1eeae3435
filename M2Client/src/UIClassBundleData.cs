/*
 * Plain holder of one entry's index, click listener and slot icon.
 */
using UnityEngine;

public class UIClassBundleData : MonoBehaviour
{
    public int Index;
    public UIEventListener Listener;
    public UISlot Icon;
}
