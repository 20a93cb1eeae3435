/*
 * Animates one float shader property on this object's renderer by sampling an AnimationCurve over
 * time. Start caches the renderer and a property block, then InitInternal resolves the property id
 * and the curve's length. OnWillRenderObject advances the time once per frame and writes the
 * sampled value through the property block. The ICombinableComponent members rebuild an equal
 * component on another object and compare or hash the settings.
 */
using UnityEngine;

public class ShaderAni : MonoBehaviour, ICombinableComponent, INeedUniqueMaterial
{
    public enum PropertyType
    {
        Custom,
        GlowIntensity
    }

    public PropertyType Property;
    public string CustomProperty;
    public AnimationCurve AnimationCurve;
    public float Speed = 1f;
    public bool PingPong;

    private Renderer mRenderer;
    private MaterialPropertyBlock mMaterialPropertyBlock;

    private int mPropertyId;
    private float mTimeLength;
    private float mTime;
    private int mLastFrame = -1;

    private void Start()
    {
        mRenderer = GetComponent<Renderer>();
        mMaterialPropertyBlock = new MaterialPropertyBlock();

        InitInternal();
    }

    private void InitInternal()
    {
        switch (Property)
        {
            case PropertyType.Custom:
                mPropertyId = Shader.PropertyToID(CustomProperty);
                break;
            case PropertyType.GlowIntensity:
                mPropertyId = Shader.PropertyToID("_GlowIntensity");
                break;
        }

        // A zero length makes OnWillRenderObject return early, which also keeps the modulo below
        // from dividing by zero.
        mTimeLength = AnimationCurveUtil.GetTotalTime(AnimationCurve);
    }

    /// <summary>
    /// Re-resolves the id and the curve length whenever the settings are edited in the inspector.
    /// </summary>
    private void OnValidate()
    {
        InitInternal();
    }

    private void OnWillRenderObject()
    {
        if (mRenderer == null || mMaterialPropertyBlock == null) return;
        if (mTimeLength == 0f) return;

        // OnWillRenderObject can run once per camera in a frame; the frame check keeps the time
        // advancing only once per frame.
        if (mLastFrame != Time.frameCount)
        {
            mLastFrame = Time.frameCount;
            mTime += Speed * Time.deltaTime;
        }

        float t = 0f;
        if (PingPong)
        {
            // Time wraps over twice the length and the second half is mirrored. Example: length 2
            // and mTime 3 give 3 % 4 = 3, so t = 4 - 3 = 1.
            mTime = mTime % (mTimeLength * 2f);
            t = mTime < mTimeLength ? mTime : (mTimeLength * 2f) - mTime;
        }
        else
        {
            // Plain loop. Example: length 2 and mTime 2.5 give t = 0.5.
            mTime = mTime % mTimeLength;
            t = mTime;
        }

        float glowIntensity = AnimationCurve.Evaluate(t);
        // Reading the renderer's current block first keeps any other values already set on it.
        mRenderer.GetPropertyBlock(mMaterialPropertyBlock);
        mMaterialPropertyBlock.SetFloat(mPropertyId, glowIntensity);
        mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
    }

    #region ICombinableComponent Members

    public void RestoreComponent(GameObject go)
    {
        ShaderAni comp = go.AddComponent<ShaderAni>();
        comp.Property = Property;
        comp.CustomProperty = CustomProperty;
        // The curve is cloned so the new component does not share keyframe data with this one.
        comp.AnimationCurve = AnimationCurveUtil.Clone(AnimationCurve);
        comp.Speed = Speed;
        comp.PingPong = PingPong;

        // Resolves the id and length right away instead of waiting for the new component's Start.
        comp.InitInternal();
    }

    public int GetComponentHashCode()
    {
        // CustomProperty is hashed only for Custom, the same rule ComponentEquals uses, so
        // components that compare equal also hash the same.
        int ret = Property.GetHashCode();
        if (Property == PropertyType.Custom)
        {
            ret = ret ^ CustomProperty.GetHashCode();
        }
        ret = ret ^ AnimationCurveUtil.GetHashCode(AnimationCurve);
        ret = ret ^ Speed.GetHashCode();
        ret = ret ^ PingPong.GetHashCode();

        return ret;
    }

    public bool ComponentEquals(ICombinableComponent rhs)
    {
        ShaderAni comp = rhs as ShaderAni;
        if (comp == null) return false;

        return
            Property.Equals(comp.Property) &&
            (Property == PropertyType.Custom ? CustomProperty.Equals(comp.CustomProperty) : true)
            && AnimationCurveUtil.Equals(AnimationCurve, comp.AnimationCurve)
            && Speed.Equals(comp.Speed)
            && PingPong.Equals(comp.PingPong);
    }

    #endregion
}
