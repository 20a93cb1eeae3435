/*
 * Shared fading logic for ghost copies. InitInternal fills the material slots and starts the
 * clock. Each Update then evaluates the gradient at the elapsed time, and each render pushes that
 * colour through a property block. Once Duration has passed, the ghost hands itself back to
 * GhostMgr.
 */
using UnityEngine;

public abstract class GhostInstanceBase : MonoBehaviour
{
    protected Renderer mRenderer;

    protected MaterialPropertyBlock mMaterialPropertyBlock;

    protected Gradient mGradient;

    protected float mDuration;

    protected float mStartTime;

    protected Color mColor;

    protected bool InitInternal(Renderer renderer, Renderer orgRenderer, Material material, int numMaterials, Gradient gradient, float duration)
    {
        var materials = new Material[numMaterials];

        for (int i = 0; i < numMaterials; i++)
        {
            materials[i] = material;
        }

        mRenderer = renderer;
        // Every slot gets the same ghost material.
        mRenderer.sharedMaterials = materials;

        if (mMaterialPropertyBlock == null)
        {
            mMaterialPropertyBlock = new MaterialPropertyBlock();
        }

        // The property block carries the original's main texture, taken from its first shared
        // material only, into every slot.
        mMaterialPropertyBlock.SetTexture("_MainTex", orgRenderer.sharedMaterial.mainTexture);

        mGradient = gradient;
        mDuration = duration;
        mStartTime = Time.time;
        // Sets the colour at gradient position 0, so the first render already has a valid colour.
        UpdateColor(0f);
        return true;
    }

    protected void UpdateColor(float time)
    {
        if (mDuration <= 0f)
        {
            return;
        }

        // For example, with duration 2 and 0.5 seconds elapsed, t is 0.25.
        var t = time / mDuration;
        mColor = mGradient.Evaluate(t);
    }

    protected void ApplyColor()
    {
        mMaterialPropertyBlock.SetColor("_Color", mColor);
        mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
    }

    private void Update()
    {
        var time = Time.time - mStartTime;
        // Once elapsed time exceeds the duration, the ghost stops updating its colour and is
        // despawned instead.
        if (time > mDuration)
        {
            GhostMgr.Instance.Despawn(this);
        }
        else
        {
            UpdateColor(time);
        }
    }

    private void OnWillRenderObject()
    {
        // Applied right before rendering, so the colour set by the latest Update is the one drawn.
        ApplyColor();
    }
}
