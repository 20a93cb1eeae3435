/*
 * Holds one symbol cell's views; Index is the symbol index shown, set by UIGuildSymbolBundle.
 */
using UnityEngine;

public class UIGuildSymbolBundleData : MonoBehaviour
{
    public GameObject Outline;
    public GameObject OutlineSelect;
    public UITexture Symbol;
    public UIEventListener EventListener;

    public int Index;
}
