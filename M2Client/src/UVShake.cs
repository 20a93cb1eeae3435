/*
 * Shakes a renderer's texture offset back and forth along a sine wave. It reads the material's
 * scale-and-offset vector for the named texture, then on each render writes a new offset through a
 * MaterialPropertyBlock, leaving the shared material unchanged. As an ICombinableComponent it
 * compares and hashes its settings, and it can re-create itself with the same settings on another
 * GameObject.
 */
using UnityEngine;

public class UVShake : MonoBehaviour, ICombinableComponent, INeedUniqueMaterial
{
    public string Name = "_MainTex";

    public Vector2 Offset;
    public float Duration;

    Renderer mRenderer;
    MaterialPropertyBlock mMaterialPropertyBlock;
    int mPropertyId;
    Vector4 mTexSt;
    float mTime;
    int mLastFrame = -1;

    void Start()
    {
        mRenderer = GetComponent<Renderer>();
        mMaterialPropertyBlock = new MaterialPropertyBlock();
        InitInternal();
    }

    void InitInternal()
    {
        // Unity keeps a texture's tiling and offset in a vector named after the texture plus "_ST"
        // (x,y scale, z,w offset). The scale read here is kept, and only z,w are replaced.
        mPropertyId = Shader.PropertyToID(Name + "_ST");
        mTexSt = new Vector4(1, 1, 0, 0);
        if (mRenderer != null)
        {
            Material sharedMaterial = mRenderer.sharedMaterial;
            if (sharedMaterial != null)
            {
                mTexSt = sharedMaterial.GetVector(mPropertyId);
            }
        }
    }

    void OnValidate()
    {
        InitInternal();
    }

    void OnWillRenderObject()
    {
        if (mRenderer == null || mMaterialPropertyBlock == null)
        {
            return;
        }
        // A zero or negative Duration turns the effect off, which also avoids dividing by zero in
        // the phase below.
        if (Duration <= 0)
        {
            return;
        }
        // Advanced once a frame, however many cameras draw the renderer.
        if (mLastFrame != Time.frameCount)
        {
            mLastFrame = Time.frameCount;
            mTime += Time.deltaTime;
        }
        mTime = mTime % Duration;
        // With Duration 2 and mTime 0.5 the phase is a quarter turn, so the offset is -Offset; at
        // mTime 1.5 it is +Offset.
        Vector2 offset = -Offset * Mathf.Sin(mTime / Duration * 2 * Mathf.PI);
        mTexSt.z = offset.x;
        mTexSt.w = offset.y;
        // Reading the renderer's current block first keeps any other properties already set on it.
        mRenderer.GetPropertyBlock(mMaterialPropertyBlock);
        mMaterialPropertyBlock.SetVector(mPropertyId, mTexSt);
        mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
    }

    public void RestoreComponent(GameObject go)
    {
        UVShake fxUVShake = go.AddComponent<UVShake>();
        fxUVShake.Offset = Offset;
        fxUVShake.Duration = Duration;
        fxUVShake.Name = Name;
        // The new component's Start has not run yet, so its settings are initialised here.
        fxUVShake.InitInternal();
    }

    public int GetComponentHashCode()
    {
        return Offset.GetHashCode() ^ Duration.GetHashCode() ^ Name.GetHashCode();
    }

    public bool ComponentEquals(ICombinableComponent rhs)
    {
        UVShake rhsFXUVShake = rhs as UVShake;
        if(rhsFXUVShake == null)
        {
            return false;
        }
        return (Offset.Equals(rhsFXUVShake.Offset) && 
            Duration.Equals(rhsFXUVShake.Duration) && 
            Name.Equals(rhsFXUVShake.Name));
    }
}
