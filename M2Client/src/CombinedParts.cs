/*
 * Replaces a set of source skinned parts with one combined SkinnedMeshRenderer. Init merges the
 * transformed bounds of all skinned sources into the target and sets its root bone from the first
 * source. It also copies the cube texture and rim-light state from the first source's shared
 * material, then finds or adds a RendererTag on the target. Enable shows either the sources or the
 * combined renderer, never both. Init must run before Enable or OnRelease, since both read
 * SrcParts, Renderer and Result.
 */
using UnityEngine;

public class CombinedParts : MonoBehaviour
{
    private static int mCubeTexPropertyId;
    private static int mRimLightPropertyId;
    private static int mRimColorPropertyId;
    private static int mRimPowerPropertyId;
    private static int mRimOffsetXPropertyId;
    private static int mRimOffsetYPropertyId;
    private const string RIMLIGHT_KEYWORD = "_RIMLIGHT_ON";

    public RendererTag Result { get; private set; }
    public RendererTag[] SrcParts { get; private set; }
    public SkinnedMeshRenderer Renderer { get; private set; }

    private void OnDestroy()
    {
        Result = null;
        SrcParts = null;
        Renderer = null;
    }

    public void Init(RendererTag[] srcParts, SkinnedMeshRenderer renderer, bool enable)
    {
        // Property IDs are resolved once into statics; a zero ID marks them as not yet resolved.
        if (mCubeTexPropertyId == 0)
        {
            mCubeTexPropertyId = Shader.PropertyToID("_CubeTex");
            mRimLightPropertyId = Shader.PropertyToID("_RimLight");
            mRimColorPropertyId = Shader.PropertyToID("_RimColor");
            mRimPowerPropertyId = Shader.PropertyToID("_RimPower");
            mRimOffsetXPropertyId = Shader.PropertyToID("_RimOffsetX");
            mRimOffsetYPropertyId = Shader.PropertyToID("_RimOffsetY");
        }

        SrcParts = srcParts;
        Renderer = renderer;

        // Bounds and material copying depend on the first part being skinned; if the array is
        // empty or that part is not skinned, they are skipped, but the tag lookup and Enable still
        // run.
        var src = SrcParts.Length <= 0 ? null : SrcParts[0].Renderer as SkinnedMeshRenderer;
        if (src != null)
        {
            var bounds = GraphicUtil.GetTransformedBounds(src);
            // Starts at 1 because index 0 already seeded the bounds; parts that are not skinned
            // are left out of the union.
            for (int i = 1; i < SrcParts.Length; i++)
            {
                var e = SrcParts[i].Renderer as SkinnedMeshRenderer;
                if (e != null)
                {
                    bounds.Encapsulate(GraphicUtil.GetTransformedBounds(e));
                }
            }

            GraphicUtil.SetRootBoneAndBounds(Renderer, src.rootBone, bounds);

            var srcSharedMaterial = src.sharedMaterial;
            // These writes go to the target's shared material, so any other renderer using that
            // material changes as well.
            var dstSharedMaterial = Renderer.sharedMaterial;

            var cubeTex = srcSharedMaterial.GetTexture(mCubeTexPropertyId);
            dstSharedMaterial.SetTexture(mCubeTexPropertyId, cubeTex);

            // Rim settings are copied only when the target shader declares _RimLight; the keyword
            // and the int property are set together so they agree, and colour, power and offsets
            // are copied only when rim light is on.
            if (dstSharedMaterial.HasProperty(mRimLightPropertyId))
            {
                bool isOn = srcSharedMaterial.IsKeywordEnabled(RIMLIGHT_KEYWORD);
                if (isOn)
                {
                    dstSharedMaterial.EnableKeyword(RIMLIGHT_KEYWORD);
                    dstSharedMaterial.SetInt(mRimLightPropertyId, 1);
                    dstSharedMaterial.SetColor(mRimColorPropertyId, srcSharedMaterial.GetColor(mRimColorPropertyId));
                    dstSharedMaterial.SetFloat(mRimPowerPropertyId, srcSharedMaterial.GetFloat(mRimPowerPropertyId));
                    dstSharedMaterial.SetFloat(mRimOffsetXPropertyId, srcSharedMaterial.GetFloat(mRimOffsetXPropertyId));
                    dstSharedMaterial.SetFloat(mRimOffsetYPropertyId, srcSharedMaterial.GetFloat(mRimOffsetYPropertyId));
                }
                else
                {
                    dstSharedMaterial.DisableKeyword(RIMLIGHT_KEYWORD);
                    dstSharedMaterial.SetInt(mRimLightPropertyId, 0);
                }
            }
        }

        // An existing tag has its original materials refreshed; a newly added one is initialised
        // instead.
        Result = Renderer.GetComponent<RendererTag>();
        if (Result == null)
        {
            Result = Renderer.gameObject.AddComponent<RendererTag>();
            Result.Init();
        }
        else
        {
            Result.RefreshOriginalMaterials();
        }

        gameObject.SetActive(true);

        Enable(enable);
    }

    public void OnRelease()
    {
        // Enable runs before SrcParts is cleared because it iterates that array; after release,
        // Init must run again before Enable.
        Enable(false);
        gameObject.SetActive(false);
        SrcParts = null;
    }

    public void Enable(bool enable)
    {
        // Sources always get the opposite state; for example, enable = true hides every source
        // renderer and its tag and shows the combined renderer and Result.
        bool isSrcActive = !enable;
        foreach (var src in SrcParts)
        {
            src.Renderer.enabled = isSrcActive;
            src.enabled = isSrcActive;
        }

        Renderer.enabled = enable;
        Result.enabled = enable;
    }
}
