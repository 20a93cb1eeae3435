// Stand-in for NGUI's UIGeometry: the quad vertices and UVs of a widget (nothing is drawn).
using UnityEngine;

public class UIGeometry
{
    public BetterList<Vector3> verts = new BetterList<Vector3>();
    public BetterList<Vector2> uvs = new BetterList<Vector2>();
    public BetterList<Color> cols = new BetterList<Color>();

    public void Clear()
    {
        verts.Clear();
        uvs.Clear();
        cols.Clear();
    }
}
