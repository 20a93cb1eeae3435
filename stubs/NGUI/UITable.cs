// Stand-in for NGUI's UITable: lays its active children out by the size of their widgets, in
// child order, 'columns' to a row (0: one row), rows going down.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public int columns = 0;

    public void Reposition()
    {
        Transform t = transform;
        float x = 0f;
        float y = 0f;
        float rowHeight = 0f;
        int column = 0;

        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf) continue;

            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
            Vector3 pos = child.localPosition;
            pos.x = x - b.min.x;
            pos.y = y - b.max.y;
            child.localPosition = pos;

            x += b.size.x;
            rowHeight = Mathf.Max(rowHeight, b.size.y);
            if (columns > 0 && ++column >= columns)
            {
                column = 0;
                x = 0f;
                y -= rowHeight;
                rowHeight = 0f;
            }
        }
    }
}
