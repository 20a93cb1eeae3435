// Stand-in for NGUI's NGUIMath: pivot offsets and the bounds of widgets, for layout and scrolling.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// x: 0 for a left pivot, 0.5 centred, 1 right; y: 0 for a bottom pivot, 0.5 centred, 1 top.
    /// </summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;

        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    /// <summary>
    /// The box around the corners of the widgets under 'content' (itself included), in the local
    /// space of 'relativeTo'. With no widget, an empty box at content's position.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive = false)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
        if (widgets.Length == 0) return new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);

        bool first = true;
        Bounds b = new Bounds();
        foreach (UIWidget w in widgets)
        {
            if (!considerInactive && !w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 v = relativeTo.InverseTransformPoint(corner);
                if (first) b = new Bounds(v, Vector3.zero);
                else b.Encapsulate(v);
                first = false;
            }
        }
        return b;
    }
}
