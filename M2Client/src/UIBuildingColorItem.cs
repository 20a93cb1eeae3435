/*
 * One colour cell; UIBuildingColorGroup writes TableId and the 1-based Index and reads them back
 * on click.
 */
using UnityEngine;

public class UIBuildingColorItem : MonoBehaviour {
    public UIEventListener Listener;
    public GameObject Outline;
    public UISprite Color;

    public int TableId;
    public int Index;

    public GameObject Check;
}
