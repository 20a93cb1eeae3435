// Stand-in for NGUI's UIPanel: a rect that groups widgets, with alpha, depth and a clip region
// (baseClipRegion: centre x, y and size z, w; moved by clipOffset). A region of zero size means
// no clipping: the view is then the whole window. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public OnClippingMoved onClipMove;
    public int startingRenderQueue = 3000;

    /// <summary>Nothing is drawn, so a panel has no draw calls.</summary>
    public List<UIDrawCall> drawCalls = new List<UIDrawCall>();

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] Vector4 mClipRange = Vector4.zero;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    static bool mDepthSortingLocked;

    public static void LockDepthSorting() { mDepthSortingLocked = true; }

    public static void UnlockDepthSorting() { mDepthSortingLocked = false; }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    internal bool hasClipping { get { return mClipRange.z > 0f && mClipRange.w > 0f; } }

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    internal Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
        }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset == value) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    /// <summary>Sets the offset; calls onClipMove only when asked.</summary>
    public void SetClipOffsetWithoutOnClipMove(Vector2 offset, bool callOnClipMove)
    {
        mClipOffset = offset;
        if (callOnClipMove && onClipMove != null) onClipMove(this);
    }

    public float width { get { return GetViewSize().x; } }

    public float height { get { return GetViewSize().y; } }

    public Vector2 GetWindowSize()
    {
        return new Vector2(Screen.width, Screen.height);
    }

    public Vector2 GetViewSize()
    {
        return hasClipping ? new Vector2(mClipRange.z, mClipRange.w) : GetWindowSize();
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - 0.5f * r.z;
            float y0 = r.y - 0.5f * r.w;
            float x1 = x0 + r.z;
            float y1 = y0 + r.w;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    /// <summary>Whether a world point lies inside the clipped view.</summary>
    internal bool IsVisible(Vector3 worldPos)
    {
        Vector3[] c = worldCorners;
        return worldPos.x >= c[0].x && worldPos.x <= c[2].x && worldPos.y >= c[0].y && worldPos.y <= c[2].y;
    }

    /// <summary>Sets the panel's own alpha so that its final alpha becomes the value.</summary>
    public new float finalAlpha
    {
        get { return base.finalAlpha; }
        set
        {
            UIRect parent = parentRect;
            float above = parent != null ? parent.finalAlpha : 1f;
            alpha = above > 0f ? value / above : value;
        }
    }

    // Nothing is drawn, so there is nothing to rebuild or refresh.
    public void Refresh() { }

    public void RebuildAllDrawCalls() { }

    public void RefreshMark() { }
}
