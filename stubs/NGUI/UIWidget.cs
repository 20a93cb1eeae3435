// Stand-in for NGUI's UIWidget: a rectangle with colour, alpha, size, pivot and depth that keeps
// what the code sets; anchors move and size it; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public enum AspectRatioSource
    {
        Free,
        BasedOnWidth,
        BasedOnHeight,
    }

    public delegate bool HitCheck(Vector3 worldPos);

    public HitCheck hitCheck;
    public bool autoResizeBoxCollider = false;
    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
    public float aspectRatio = 1f;

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    UIGeometry mGeom = new UIGeometry();

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, keepAspectRatio == AspectRatioSource.BasedOnWidth ? Mathf.RoundToInt(value / aspectRatio) : mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(keepAspectRatio == AspectRatioSource.BasedOnHeight ? Mathf.RoundToInt(value * aspectRatio) : mWidth, value); }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = Mathf.Max(w, 0);
        mHeight = Mathf.Max(h, 0);
        if (autoResizeBoxCollider) NGUITools.UpdateWidgetCollider(gameObject);
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIPanel panel { get { return GetComponentInParent<UIPanel>(); } }

    /// <summary>Nothing is drawn, so a widget never has a draw call.</summary>
    public UIDrawCall drawCall { get { return null; } }

    public virtual Texture mainTexture { get; set; }

    public virtual Material material { get; set; }

    public virtual Shader shader { get; set; }

    public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }

    public bool hasBoxCollider { get { return GetComponent<BoxCollider>() != null; } }

    /// <summary>One quad over the widget's rectangle, UVs 0..1 (corner order as localCorners).</summary>
    public UIGeometry geometry
    {
        get
        {
            mGeom.Clear();
            Vector3[] c = localCorners;
            Vector2[] uv = { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f) };
            for (int i = 0; i < 4; ++i)
            {
                mGeom.verts.Add(c[i]);
                mGeom.uvs.Add(uv[i]);
                mGeom.cols.Add(mColor);
            }
            return mGeom;
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    /// <summary>
    /// The body is empty here, so nothing is marked for rebuilding. NGUI's SetDirty flags the
    /// widget's draw call, or its panel, to rebuild the geometry.
    /// </summary>
    public virtual void SetDirty() { }

    /// <summary>
    /// Only the local x and y are rounded here. NGUI's MakePixelPerfect also takes the pivot, the
    /// size and the scale into account when snapping.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        p.x = Mathf.Round(p.x);
        p.y = Mathf.Round(p.y);
        transform.localPosition = p;
    }

    /// <summary>Top and bottom follow the target's edges; the width follows the aspect ratio.</summary>
    public void SetAnchorVertical(Transform t)
    {
        leftAnchor.target = null;
        rightAnchor.target = null;
        bottomAnchor.Set(t, 0f, 0f);
        topAnchor.Set(t, 1f, 0f);
        UpdateAnchors();
    }

    /// <summary>Left and right follow the target's edges; the height follows the aspect ratio.</summary>
    public void SetAnchorHorizontal(Transform t)
    {
        bottomAnchor.target = null;
        topAnchor.target = null;
        leftAnchor.Set(t, 0f, 0f);
        rightAnchor.Set(t, 1f, 0f);
        UpdateAnchors();
    }

    protected override void OnAnchor()
    {
        Transform parent = transform.parent;
        Vector3 pos = transform.localPosition;
        Vector2 po = pivotOffset;

        float left = pos.x - po.x * mWidth;
        float bottom = pos.y - po.y * mHeight;
        float right = left + mWidth;
        float top = bottom + mHeight;

        if (leftAnchor.target != null) left = leftAnchor.GetSide(parent, true);
        if (rightAnchor.target != null) right = rightAnchor.GetSide(parent, true);
        if (bottomAnchor.target != null) bottom = bottomAnchor.GetSide(parent, false);
        if (topAnchor.target != null) top = topAnchor.GetSide(parent, false);

        int w = Mathf.RoundToInt(right - left);
        int h = Mathf.RoundToInt(top - bottom);
        float cx = Mathf.Lerp(left, right, po.x);
        float cy = Mathf.Lerp(bottom, top, po.y);

        if (keepAspectRatio == AspectRatioSource.BasedOnHeight) w = Mathf.RoundToInt(h * aspectRatio);
        else if (keepAspectRatio == AspectRatioSource.BasedOnWidth) h = Mathf.RoundToInt(w / aspectRatio);

        mWidth = Mathf.Max(w, 0);
        mHeight = Mathf.Max(h, 0);
        transform.localPosition = new Vector3(cx, cy, pos.z);
        if (autoResizeBoxCollider) NGUITools.UpdateWidgetCollider(gameObject);
    }
}
