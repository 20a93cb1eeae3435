/*
 * On Awake, also in the editor, assigns Layer to this object via SetLayer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LayerSetter : MonoBehaviour
{
    public SceneLayer Layer;

    void Awake()
    {
        gameObject.SetLayer((int)Layer, true);
    }
}
