// Stand-in for NGUI's UIAtlas: the component that holds a sprite atlas's material.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;

    public Material spriteMaterial
    {
        get { return material; }
        set { material = value; }
    }
}
