// Stand-in for NGUI's UIScrollView: moves its panel's content (the panel's transform one way, the
// clip offset the other) within the bounds of the content's widgets, and keeps scroll bars'
// values in step with the position.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public Movement movement = Movement.Horizontal;
    public Vector3 currentMomentum = Vector3.zero;

    UIProgressBar mHorizontal;
    UIProgressBar mVertical;
    MonoBehaviour mRecyclingContent;
    bool mIgnoreCallbacks;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    public UIProgressBar horizontalScrollBar
    {
        get { return mHorizontal; }
        set
        {
            mHorizontal = value;
            if (value != null) value.AddOnChangeAction(OnScrollBar);
            UpdateScrollbars();
        }
    }

    public UIProgressBar verticalScrollBar
    {
        get { return mVertical; }
        set
        {
            mVertical = value;
            if (value != null) value.AddOnChangeAction(OnScrollBar);
            UpdateScrollbars();
        }
    }

    /// <summary>Keeps the component that recycles this view's items as it scrolls.</summary>
    public void SetRecyclingContent(MonoBehaviour content)
    {
        mRecyclingContent = content;
    }

    /// <summary>The content's widgets, in the panel's space.</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }

    bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

    /// <summary>Whether the content is larger than the view along a direction it may move.</summary>
    public bool ShouldMove()
    {
        UIPanel p = panel;
        if (p == null) return false;
        Vector4 clip = p.finalClipRegion;
        Bounds b = bounds;
        if (canMoveHorizontally && b.size.x > clip.z + 0.001f) return true;
        if (canMoveVertically && b.size.y > clip.w + 0.001f) return true;
        return false;
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
        UpdateScrollbars();
    }

    /// <summary>
    /// Places the view at a fraction of the content: x 0 shows its left end, 1 its right end; y 0
    /// shows its top, 1 its bottom.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        Vector4 clip = p.finalClipRegion;
        Bounds b = bounds;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;

        float left = b.min.x + hx;
        float right = b.max.x - hx;
        if (left > right) left = right = b.min.x + hx;
        float top = b.max.y - hy;
        float bottom = b.min.y + hy;
        if (bottom > top) bottom = top = b.max.y - hy;

        float cx = canMoveHorizontally ? Mathf.Lerp(left, right, x) : clip.x;
        float cy = canMoveVertically ? Mathf.Lerp(top, bottom, y) : clip.y;

        mIgnoreCallbacks = !updateScrollbars;
        try
        {
            MoveRelative(new Vector3(clip.x - cx, clip.y - cy, 0f));
        }
        finally
        {
            mIgnoreCallbacks = false;
        }
    }

    public void ResetPosition()
    {
        currentMomentum = Vector3.zero;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        SetDragAmount(0f, 0f, true);
    }

    /// <summary>Sets the scroll bars' values from where the view is.</summary>
    public void UpdateScrollbars()
    {
        if (mIgnoreCallbacks) return;
        UIPanel p = panel;
        if (p == null) return;
        Vector4 clip = p.finalClipRegion;
        Bounds b = bounds;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;

        mIgnoreCallbacks = true;
        try
        {
            if (mHorizontal != null)
            {
                float left = b.min.x + hx;
                float right = b.max.x - hx;
                mHorizontal.value = right > left ? Mathf.InverseLerp(left, right, clip.x) : 0f;
            }
            if (mVertical != null)
            {
                float top = b.max.y - hy;
                float bottom = b.min.y + hy;
                mVertical.value = top > bottom ? Mathf.InverseLerp(top, bottom, clip.y) : 0f;
            }
        }
        finally
        {
            mIgnoreCallbacks = false;
        }
    }

    void OnScrollBar()
    {
        if (mIgnoreCallbacks) return;
        float x = mHorizontal != null ? mHorizontal.value : 0f;
        float y = mVertical != null ? mVertical.value : 0f;
        mIgnoreCallbacks = true;
        try
        {
            SetDragAmount(x, y, false);
        }
        finally
        {
            mIgnoreCallbacks = false;
        }
    }
}
