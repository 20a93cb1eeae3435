using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 그래픽 관련 도움 함수
/// Shader swaps through the renderer tags (mask fade, transparency), material property reads with
/// a fallback, mesh and bound helpers, the map light direction, the lightmap colour under a point,
/// and the blur/outline blits.
/// Shader names follow the project's naming: a masked shader has "Mask" in its name and the same
/// name without it is its plain twin; transparent shaders have "Transparent" in their name and a
/// shader "Path/Name" has its transparent copy at "Path/Transparent/Name".
/// </summary>
public static class GraphicUtil
{
    const string MASK_WORD = "Mask";
    const string TRANSPARENT_WORD = "Transparent";
    const string WATER_WORD = "Water";
    const string BLUR_SHADER = "Hidden/M2/Blur";
    const string OUTLINE_SHADER = "Hidden/M2/Outline";

    static Material mBlurMaterial;
    static Material mOutlineMaterial;
    static int mBlurOffsetPropertyId;
    static int mOutlineColorPropertyId;
    static int mOutlineExpandPropertyId;
    static int mOutlineOpaquePropertyId;
    static int mOutlineTexPropertyId;

    /// <summary>
    /// Y rotation of the map's main light; shadows and posed heroes follow it.
    /// </summary>
    public static float MapLightRotY { get; private set; }

    //---------------------------------------------------------------------------------
    // Material reads

    public static Texture GetTexture(Material mat, int propertyId, Texture defaultValue)
    {
        if (mat == null || !mat.HasProperty(propertyId))
            return defaultValue;
        return mat.GetTexture(propertyId);
    }

    public static Color GetColor(Material mat, int propertyId, Color defaultValue)
    {
        if (mat == null || !mat.HasProperty(propertyId))
            return defaultValue;
        return mat.GetColor(propertyId);
    }

    public static float GetFloat(Material mat, int propertyId, float defaultValue)
    {
        if (mat == null || !mat.HasProperty(propertyId))
            return defaultValue;
        return mat.GetFloat(propertyId);
    }

    //---------------------------------------------------------------------------------
    // Shaders

    static string GetShaderName(Material material)
    {
        if (material == null || material.shader == null || material.shader.name == null)
            return string.Empty;
        return material.shader.name;
    }

    public static bool IsMaskShader(Material material)
    {
        return GetShaderName(material).Contains(MASK_WORD);
    }

    public static bool IsTransparentShader(Material material)
    {
        return GetShaderName(material).Contains(TRANSPARENT_WORD);
    }

    public static bool IsWaterShader(Material material)
    {
        return GetShaderName(material).Contains(WATER_WORD);
    }

    /// <summary>
    /// "Unlit/Transparent Mask Colored" gives "Unlit/Transparent Colored"; a shader without the
    /// word is its own twin.
    /// </summary>
    public static Shader GetNonMaskedShader(Shader shader)
    {
        if (shader == null || !shader.name.Contains(MASK_WORD))
            return shader;

        string name = shader.name.Replace(" " + MASK_WORD, string.Empty).Replace(MASK_WORD, string.Empty);
        Shader found = Shader.Find(name);
        return found != null ? found : shader;
    }

    /// <summary>
    /// "M2/Specular" gives "M2/Transparent/Specular"; without that shader, "Unlit/Transparent".
    /// </summary>
    public static Shader GetTransparentReplacementShader(Shader shader)
    {
        if (shader == null)
            return Shader.Find("Unlit/Transparent");
        if (shader.name.Contains(TRANSPARENT_WORD))
            return shader;

        int slash = shader.name.LastIndexOf('/');
        string name = slash < 0
            ? TRANSPARENT_WORD + "/" + shader.name
            : shader.name.Substring(0, slash + 1) + TRANSPARENT_WORD + "/" + shader.name.Substring(slash + 1);
        Shader found = Shader.Find(name);
        return found != null ? found : Shader.Find("Unlit/Transparent");
    }

    public static void WarmupAllShaders()
    {
        Shader.WarmupAllShaders();
    }

    //---------------------------------------------------------------------------------
    // Renderer tags

    /// <summary>
    /// Gives every renderer under go a MaskRendererTag (made on first use) and sets its mask
    /// value: 0 shows the plain materials, above 0 the masked ones with that mask.
    /// </summary>
    public static void SetMaskShader(GameObject go, float maskValue = 0f)
    {
        if (go == null)
            return;

        Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; ++i)
        {
            MaskRendererTag tag = renderers[i].GetComponent<MaskRendererTag>();
            if (tag == null)
            {
                tag = renderers[i].gameObject.AddComponent<MaskRendererTag>();
                tag.Init();
            }
            tag.SetMaskValue(maskValue);
        }
    }

    public static void SetTransparentShader(RendererTag tag, float alpha)
    {
        if (tag == null)
            return;
        tag.SetTransparency(alpha);
    }

    /// <summary>
    /// Renderers without a RendererTag get one first.
    /// </summary>
    public static void SetTransparentShader(Renderer[] renderers, float alpha)
    {
        if (renderers == null)
            return;

        for (int i = 0; i < renderers.Length; ++i)
        {
            if (renderers[i] == null)
                continue;

            RendererTag tag = renderers[i].GetComponent<RendererTag>();
            if (tag == null)
            {
                tag = renderers[i].gameObject.AddComponent<RendererTag>();
                tag.Init();
            }
            tag.SetTransparency(alpha);
        }
    }

    /// <summary>
    /// Back to the opaque original materials at full alpha.
    /// </summary>
    public static void ResetShader(RendererTag tag)
    {
        if (tag == null)
            return;
        tag.SetTransparency(1f);
    }

    public static void ResetShader(GameObject go)
    {
        if (go == null)
            return;

        RendererTag[] tags = go.GetComponentsInChildren<RendererTag>(true);
        for (int i = 0; i < tags.Length; ++i)
            ResetShader(tags[i]);
    }

    //---------------------------------------------------------------------------------
    // Meshes and bounds

    public static Mesh GetMesh(Renderer renderer)
    {
        if (renderer == null)
            return null;

        SkinnedMeshRenderer skinned = renderer as SkinnedMeshRenderer;
        if (skinned != null)
            return skinned.sharedMesh;

        MeshFilter filter = renderer.GetComponent<MeshFilter>();
        return filter != null ? filter.sharedMesh : null;
    }

    /// <summary>
    /// The skinned renderer's local bounds (relative to its root bone, or to itself without one)
    /// in world space.
    /// </summary>
    public static Bounds GetTransformedBounds(SkinnedMeshRenderer renderer)
    {
        Transform space = renderer.rootBone != null ? renderer.rootBone : renderer.transform;
        return TransformBounds(renderer.localBounds, space.localToWorldMatrix);
    }

    /// <summary>
    /// Binds the renderer to the root bone with world bounds turned into that bone's space.
    /// </summary>
    public static void SetRootBoneAndBounds(SkinnedMeshRenderer renderer, Transform rootBone, Bounds worldBounds)
    {
        if (renderer == null)
            return;

        renderer.rootBone = rootBone;
        Transform space = rootBone != null ? rootBone : renderer.transform;
        renderer.localBounds = TransformBounds(worldBounds, space.worldToLocalMatrix);
    }

    /// <summary>
    /// The box around the eight transformed corners.
    /// </summary>
    static Bounds TransformBounds(Bounds bounds, Matrix4x4 matrix)
    {
        Vector3 min = bounds.min;
        Vector3 max = bounds.max;
        Bounds result = new Bounds(matrix.MultiplyPoint3x4(min), Vector3.zero);
        for (int i = 1; i < 8; ++i)
        {
            Vector3 corner = new Vector3((i & 1) != 0 ? max.x : min.x, (i & 2) != 0 ? max.y : min.y, (i & 4) != 0 ? max.z : min.z);
            result.Encapsulate(matrix.MultiplyPoint3x4(corner));
        }
        return result;
    }

    /// <summary>
    /// Marks the loaded map's meshes static so the engine may batch them; map meshes flagged
    /// NoStatic and, unless asked for, terrain and object meshes are left as they are.
    /// </summary>
    public static void OptimizeMapMeshes(bool includeTerrain, bool includeObjects)
    {
        MapMeshInfo[] infos = Object.FindObjectsOfType<MapMeshInfo>();
        for (int i = 0; i < infos.Length; ++i)
        {
            MapMeshInfo info = infos[i];
            if (info.NoStatic)
                continue;
            if (info.Type == MapMeshInfo.eType.Terrain && !includeTerrain)
                continue;
            if (info.Type == MapMeshInfo.eType.Object && !includeObjects)
                continue;

            info.gameObject.isStatic = true;
        }
    }

    //---------------------------------------------------------------------------------
    // Light

    /// <summary>
    /// Keeps the map light's Y rotation for the shadows and the posed heroes.
    /// </summary>
    public static void SetShadowRotationToMapLight(float rotY)
    {
        MapLightRotY = rotY;
    }

    /// <summary>
    /// The lightmap colour under pos: the highest lightmapped map mesh whose bounds hold pos on
    /// the ground plane, its lightmap read at pos's place in those bounds (scaled and offset by
    /// the renderer's lightmapScaleOffset). Grey when no lightmapped mesh lies there.
    /// </summary>
    public static bool GetLightmapColor(LightmapData[] lightmaps, Vector3 pos, out Color color)
    {
        color = Color.gray;
        if (lightmaps == null)
            return false;

        Renderer best = null;
        Bounds bestBounds = new Bounds();
        MapMeshInfo[] infos = Object.FindObjectsOfType<MapMeshInfo>();
        for (int i = 0; i < infos.Length; ++i)
        {
            Renderer renderer = infos[i].Renderer;
            if (renderer == null || renderer.lightmapIndex < 0 || renderer.lightmapIndex >= lightmaps.Length)
                continue;

            Bounds bounds = renderer.bounds;
            if (pos.x < bounds.min.x || pos.x > bounds.max.x || pos.z < bounds.min.z || pos.z > bounds.max.z)
                continue;
            if (bounds.min.y > pos.y || (best != null && bounds.max.y <= bestBounds.max.y))
                continue;

            best = renderer;
            bestBounds = bounds;
        }

        if (best == null)
            return false;

        Texture2D lightmap = lightmaps[best.lightmapIndex] != null ? lightmaps[best.lightmapIndex].lightmapColor : null;
        if (lightmap == null)
            return false;

        Vector2 uv = new Vector2(
            bestBounds.size.x > 0f ? (pos.x - bestBounds.min.x) / bestBounds.size.x : 0f,
            bestBounds.size.z > 0f ? (pos.z - bestBounds.min.z) / bestBounds.size.z : 0f);
        Vector4 scaleOffset = best.lightmapScaleOffset;
        color = lightmap.GetPixelBilinear(uv.x * scaleOffset.x + scaleOffset.z, uv.y * scaleOffset.y + scaleOffset.w);
        return true;
    }

    //---------------------------------------------------------------------------------
    // Image effects

    static void InitMaterials()
    {
        if (mBlurOffsetPropertyId == 0)
        {
            mBlurOffsetPropertyId = Shader.PropertyToID("_BlurOffset");
            mOutlineColorPropertyId = Shader.PropertyToID("_OutlineColor");
            mOutlineExpandPropertyId = Shader.PropertyToID("_ExpandSize");
            mOutlineOpaquePropertyId = Shader.PropertyToID("_Opaque");
            mOutlineTexPropertyId = Shader.PropertyToID("_OutlineTex");
        }
        if (mBlurMaterial == null)
        {
            mBlurMaterial = new Material(Shader.Find(BLUR_SHADER));
            mBlurMaterial.hideFlags = HideFlags.DontSave;
        }
        if (mOutlineMaterial == null)
        {
            mOutlineMaterial = new Material(Shader.Find(OUTLINE_SHADER));
            mOutlineMaterial.hideFlags = HideFlags.DontSave;
        }
    }

    /// <summary>
    /// Gaussian blur of source into destination: each iteration blurs horizontally (pass 0) then
    /// vertically (pass 1), the spread growing by one texel per iteration.
    /// </summary>
    public static void Blur(RenderTexture source, RenderTexture destination, float blurSize, int iterations)
    {
        Blur(source, destination, blurSize, 0, iterations);
    }

    static void Blur(RenderTexture source, RenderTexture destination, float blurSize, int downsample, int iterations)
    {
        InitMaterials();

        int width = Mathf.Max(1, source.width >> downsample);
        int height = Mathf.Max(1, source.height >> downsample);
        RenderTexture current = RenderTexture.GetTemporary(width, height, 0, source.format);
        Graphics.Blit(source, current);

        for (int i = 0; i < iterations; ++i)
        {
            float spread = blurSize * (1f + i);
            RenderTexture next = RenderTexture.GetTemporary(width, height, 0, source.format);

            mBlurMaterial.SetVector(mBlurOffsetPropertyId, new Vector4(spread / width, 0f, 0f, 0f));
            Graphics.Blit(current, next, mBlurMaterial, 0);
            mBlurMaterial.SetVector(mBlurOffsetPropertyId, new Vector4(0f, spread / height, 0f, 0f));
            Graphics.Blit(next, current, mBlurMaterial, 1);

            RenderTexture.ReleaseTemporary(next);
        }

        Graphics.Blit(current, destination);
        RenderTexture.ReleaseTemporary(current);
    }

    /// <summary>
    /// Outline of the shapes drawn in outlineRt over source: the shapes grown by expandSize (pass
    /// 0), blurred, then laid over source in color (pass 1), keeping source's alpha unless
    /// opaque.
    /// </summary>
    public static void RenderOutline(RenderTexture source, RenderTexture outlineRt, RenderTexture destination, int width, int height, RenderTextureFormat format, Color color, float expandSize, float blurSize, int blurDownsample, int blurIterations, bool opaque)
    {
        InitMaterials();

        RenderTexture expanded = RenderTexture.GetTemporary(width, height, 0, format);
        mOutlineMaterial.SetFloat(mOutlineExpandPropertyId, expandSize);
        Graphics.Blit(outlineRt, expanded, mOutlineMaterial, 0);

        RenderTexture blurred = RenderTexture.GetTemporary(width, height, 0, format);
        Blur(expanded, blurred, blurSize, blurDownsample, blurIterations);
        RenderTexture.ReleaseTemporary(expanded);

        mOutlineMaterial.SetColor(mOutlineColorPropertyId, color);
        mOutlineMaterial.SetFloat(mOutlineOpaquePropertyId, opaque ? 1f : 0f);
        mOutlineMaterial.SetTexture(mOutlineTexPropertyId, blurred);
        Graphics.Blit(source, destination, mOutlineMaterial, 1);

        mOutlineMaterial.SetTexture(mOutlineTexPropertyId, null);
        RenderTexture.ReleaseTemporary(blurred);
    }
}
