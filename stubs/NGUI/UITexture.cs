// Stand-in for NGUI's UITexture: a widget showing a whole texture (kept, not drawn).
using UnityEngine;

/// <summary>
/// Keeps a widget's texture, material, shader and uvRect; MakePixelPerfect uses the whole texture
/// size and ignores uvRect, whereas NGUI scales by it.
/// </summary>
public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;
    [SerializeField] Shader mShader;
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Vector4 border = Vector4.zero;

    public override Texture mainTexture
    {
        get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
        set { mTexture = value; }
    }

    public override Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public override Shader shader
    {
        get { return mMat != null ? mMat.shader : mShader; }
        set { mShader = value; }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }

    /// <summary>Sizes the widget to the texture's pixels.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex != null) SetDimensions(tex.width, tex.height);
    }
}
