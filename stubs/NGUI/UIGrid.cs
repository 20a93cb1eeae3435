// Stand-in for NGUI's UIGrid: lays its active children out in cells of cellWidth x cellHeight,
// maxPerLine to a line, in child order, offset by the pivot.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places active children on a grid, or snaps them to cells; unlike NGUI's UIGrid, it has no
/// sorting, no hideInactive switch, no onReposition callback and no smooth animation, so positions
/// are always set at once.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
        CellSnap,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    public virtual void Reposition()
    {
        ResetPosition(GetChildList());
    }

    public void RepositionImmediately()
    {
        Reposition();
    }

    protected virtual void ResetPosition(List<Transform> list)
    {
        int x = 0;
        int y = 0;
        int maxX = 0;
        int maxY = 0;
        var positions = new Vector3[list.Count];

        for (int i = 0; i < list.Count; ++i)
        {
            Vector3 pos = list[i].localPosition;
            float depth = pos.z;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0f) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0f) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else if (arrangement == Arrangement.Horizontal) pos = new Vector3(cellWidth * x, -cellHeight * y, depth);
            else pos = new Vector3(cellWidth * y, -cellHeight * x, depth);
            positions[i] = pos;

            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }

        Vector2 offset = Vector2.zero;
        if (pivot != UIWidget.Pivot.TopLeft && arrangement != Arrangement.CellSnap)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            if (arrangement == Arrangement.Horizontal)
            {
                offset.x = Mathf.Lerp(0f, maxX * cellWidth, po.x);
                offset.y = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
            }
            else
            {
                offset.x = Mathf.Lerp(0f, maxY * cellWidth, po.x);
                offset.y = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
            }
        }

        for (int i = 0; i < list.Count; ++i)
        {
            Vector3 pos = positions[i];
            pos.x -= offset.x;
            pos.y -= offset.y;
            list[i].localPosition = pos;
        }
    }
}
