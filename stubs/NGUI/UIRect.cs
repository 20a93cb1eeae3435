// Stand-in for NGUI's UIRect: the base of widgets and panels, with alpha, corners and the four
// edge anchors (an edge follows a point of a target's rectangle plus a pixel offset).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        // Set by the code only (no shipped shape anchors an edge): a blank widget's edges follow nothing.
        [System.NonSerialized]
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;

        public AnchorPoint() { }

        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        /// <summary>
        /// The edge position in 'space' local coordinates: the target rectangle's left..right
        /// (or bottom..top) at 'relative', plus 'absolute'. A target without a rect is a point.
        /// </summary>
        public float GetSide(Transform space, bool horizontal)
        {
            UIRect rect = target.GetComponent<UIRect>();
            if (rect == null)
            {
                Vector3 p = space != null ? space.InverseTransformPoint(target.position) : target.position;
                return (horizontal ? p.x : p.y) + absolute;
            }
            Vector3[] c = rect.worldCorners;
            Vector3 a = space != null ? space.InverseTransformPoint(c[0]) : c[0];
            Vector3 b = space != null ? space.InverseTransformPoint(c[2]) : c[2];
            return horizontal ? Mathf.Lerp(a.x, b.x, relative) + absolute : Mathf.Lerp(a.y, b.y, relative) + absolute;
        }
    }

    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate,
        OnStart,
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public GameObject cachedGameObject { get { return gameObject; } }

    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }

    /// <summary>
    /// Own alpha times the alpha of the rect above (a parent widget or panel).
    /// </summary>
    public virtual float finalAlpha
    {
        get
        {
            UIRect parent = parentRect;
            return parent != null ? alpha * parent.finalAlpha : alpha;
        }
    }

    protected UIRect parentRect
    {
        get
        {
            Transform p = transform.parent;
            return p != null ? p.GetComponentInParent<UIRect>() : null;
        }
    }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in the rect's own space.</summary>
    public abstract Vector3[] localCorners { get; }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    public void UpdateAnchors()
    {
        if (isAnchored) OnAnchor();
    }

    /// <summary>Anchors are read afresh each time, so there is nothing cached to drop.</summary>
    public void ResetAnchors() { }

    public void ResetAndUpdateAnchors()
    {
        ResetAnchors();
        UpdateAnchors();
    }

    protected virtual void OnAnchor() { }

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        rightAnchor.Set(t, 1f, right);
        bottomAnchor.Set(t, 0f, bottom);
        topAnchor.Set(t, 1f, top);
        UpdateAnchors();
    }

    public void SetAnchor(Transform t, float left, float bottom, float right, float top, int leftOffset, int bottomOffset, int rightOffset, int topOffset)
    {
        leftAnchor.Set(t, left, leftOffset);
        rightAnchor.Set(t, right, rightOffset);
        bottomAnchor.Set(t, bottom, bottomOffset);
        topAnchor.Set(t, top, topOffset);
        UpdateAnchors();
    }

    protected virtual void OnEnable()
    {
        if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
    }

    protected virtual void Start()
    {
        if (updateAnchors == AnchorUpdate.OnStart) UpdateAnchors();
    }

    protected virtual void Update()
    {
        if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
    }
}
