// Stand-in for NGUI's UIBasicSprite: the sprite type and fill amount shared by sprites and textures.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    /// <summary>The part of the rectangle that is shown: x0, y0, x1, y1 in 0..1.</summary>
    public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
