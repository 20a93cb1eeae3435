/*
 * Tints the renderers of the effect's target while it plays, with the color taken from Gradient
 * across Duration seconds. Play collects BaseRendererTag components on the target or its direct
 * children, filtered by name for wing or body. It claims each tag either through blend color or by
 * assigning Material. Update evaluates the gradient by the elapsed fraction each frame, and Stop
 * releases every claim that is still held. Claims are checked by identity each frame, so when
 * another effect takes over a tag, this one stops instead of overwriting it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FxAddColor : FxMonoElement
{
    public Gradient Gradient;
    public float Duration;
    public Material Material;
    /// <summary>
    /// Body skips tags whose name contains WING, and Wing keeps only those. Any other value keeps
    /// all tags.
    /// </summary>
    public FxColorTarget Target;

    /// <summary>
    /// The element stays alive while this is below Duration. Stop sets it to Duration to end the
    /// element.
    /// </summary>
    float mElpasedTime;

    List<RendererInfo> mRendererInfoList = new List<RendererInfo>(2);
    float mRimPower;
    /// <summary>
    /// Shared by all instances and looked up in the first Init. Zero means it has not been looked
    /// up yet.
    /// </summary>
    static int mBlendRimPowerPropertyId;
    void OnDisable()
    {
        Stop(true);
    }

    void Update()
    {
        mElpasedTime += Time.deltaTime;

        // Example: with Duration 2 and 0.5 s elapsed, the gradient is evaluated at 0.25.
        UpdateColor(mElpasedTime / Duration);
    }

    void UpdateColor(float value)
    {
        Color color = Gradient.Evaluate(value);
        for (int i = 0; i < mRendererInfoList.Count; i++)
        {
            var rendererInfo = mRendererInfoList[i];

            if (rendererInfo.Tag == null)
                continue;

            // The stored FxObject shows how the tag was claimed: a Material means the material
            // path, anything else the blend token.
            bool bBlendColor = !(rendererInfo.FxObject is Material);
            if (bBlendColor)
            {
                // The tag still holding this element's own token means no other effect has claimed
                // it since. Otherwise Stop(true) releases everything and empties the list, which
                // ends this loop.
                if (rendererInfo.Tag.FxObject == rendererInfo.FxObject)
                    rendererInfo.Tag.SetBlendColor(color, mRimPower);
                else
                    Stop(true);
            }
            else
            {
                if (rendererInfo.Tag.FxMaterial == rendererInfo.FxObject as Material)
                    rendererInfo.Tag.FxMaterial.color = color;
                else
                    Stop(true);
            }
        }
    }

    /// <summary>
    /// Takes the rim power for blend color from Material's _BlendRimPower, or uses 1 when the
    /// material is missing or lacks the property.
    /// </summary>
    public override void Init(Fx fx)
    {
        if (mBlendRimPowerPropertyId == 0)
            mBlendRimPowerPropertyId = Shader.PropertyToID("_BlendRimPower");

        if(Material != null && Material.HasProperty(mBlendRimPowerPropertyId))
            mRimPower = Material.GetFloat(mBlendRimPowerPropertyId);
        else
            mRimPower = 1;
    }

    public override void Play(Transform targetTm)
    {
        mElpasedTime = 0f;
        mRendererInfoList.Clear();

        if (targetTm != null)
        {
            var tags = targetTm.GetComponentsInChildren<BaseRendererTag>();
            for (int i = 0; i < tags.Length; i++)
            {
                var tag = tags[i];
                // Only the target itself and its direct children are used. Deeper descendants are
                // skipped.
                if (tag.transform != targetTm && tag.transform.parent != targetTm)
                    continue;

                if (Target == FxColorTarget.Body)
                {
                    if (tag.name.Contains("WING"))
                        continue;
                }
                else if (Target == FxColorTarget.Wing)
                {
                    if (!tag.name.Contains("WING"))
                        continue;
                }

                RendererInfo rendererInfo;
                // A true result selects the blend color path. Otherwise the tag is given Material.
                bool bBlendColor = tag.EnableBlendColor(true);
                if (bBlendColor)
                {
                    // A new token per Play means entries from an earlier play no longer match the
                    // tag.
                    tag.FxObject = new object(); // Renderer에 EnableBlendColor 요청한 오브젝트
                    rendererInfo = new RendererInfo()
                    {
                        Tag = tag,
                        FxObject = tag.FxObject
                    };
                }
                else
                {
                    tag.FxMaterial = Material;
                    rendererInfo = new RendererInfo()
                    {
                        Tag = tag,
                        FxObject = tag.FxMaterial
                    };
                }

                mRendererInfoList.Add(rendererInfo);
            }
            // Applies the first gradient color right away, so the tint shows without waiting for
            // Update.
            UpdateColor(0);
        }
    }

    /// <summary>
    /// Releases only the tags this element still owns: it turns blend color off and clears it, or
    /// it detaches the material. Tags taken over by another element are left alone. Gentle and
    /// immediate stops both end the element at once.
    /// </summary>
    public override void Stop(bool immediately)
    {
        mElpasedTime = Duration;

        for (int i = 0; i < mRendererInfoList.Count; i++)
        {
            var rendererInfo = mRendererInfoList[i];

            if (rendererInfo.Tag == null)
                continue;

            bool bBlendColor = !(rendererInfo.FxObject is Material);
            if (bBlendColor)
            {
                if (rendererInfo.Tag.FxObject == rendererInfo.FxObject)
                {
                    rendererInfo.Tag.EnableBlendColor(false);
                    rendererInfo.Tag.SetBlendColor(Color.clear, 0.01f);
                    rendererInfo.Tag.FxObject = null;
                }
            }
            else
            {
                if (rendererInfo.Tag.FxMaterial == rendererInfo.FxObject as Material)
                    rendererInfo.Tag.FxMaterial = null;
            }
        }

        mRendererInfoList.Clear();
    }

    public override bool Loop
    {
        get { return false; }
        set { }
    }

    public override bool Alive
    {
        get { return mElpasedTime < Duration; }
    }

    struct RendererInfo
    {
        public BaseRendererTag Tag;
        public object FxObject; // FxMaterial 또는 EnableBlendColor 요청한 오브젝트
    }
}
