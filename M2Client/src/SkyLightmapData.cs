/*
 * Stores a snapshot of scene lighting as an asset and reapplies it. SaveRenderSettings copies the
 * global RenderSettings values plus the given lightmaps and two colors into the fields.
 * ApplyRenderSettings writes those values back into RenderSettings. ApplyLightMapSettings sets the
 * object lightmap color and hands the textures to LightmapManager when the loaded lightmaps
 * differ. ApplyBrightAmbient swaps the equator and ground ambient colors between their stored
 * values and brightened copies, leaving the other settings untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class SkyLightmapData : ScriptableObject
{
    // Lighting
    public List<Texture2D> LightmapTextures;

    public Material Skybox;

    public AmbientMode AmbientMode = AmbientMode.Flat;
    /// <summary>
    /// The ColorUsage arguments give an HDR color picker without alpha, with the editor's
    /// brightness and exposure range limited to the listed bounds.
    /// </summary>
    [ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
    public Color AmbientLight = new Color32(54, 58, 66, 255);
    [ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
    public Color AmbientEquatorColor = new Color32(29, 32, 34, 255);
    [ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
    public Color AmbientGroundColor = new Color32(12, 11, 9, 255);

    /// <summary>
    /// Filled by SaveRenderSettings from its argument rather than from RenderSettings, and never
    /// written back by ApplyRenderSettings.
    /// </summary>
    [ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
    public Color LightMapAmbientLight = new Color32(54, 58, 66, 255);
    /// <summary>
    /// Pushed to ObjectLightmap.LightmapColor by ApplyLightMapSettings, not by ApplyRenderSettings.
    /// </summary>
    [ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
    public Color ObjectLightmapColor = Color.white;

    // Fog
    public Color FogColor = new Color32(128, 128, 128, 255);
    public FogMode FogMode = FogMode.ExponentialSquared;
    public float FogStartDistance;
    public float FogEndDistance = 300f;
    /// <summary>
    /// Default of 0.01. Density is used by the exponential fog modes, while the start and end
    /// distances serve linear fog.
    /// </summary>
    public float FogDensity = 1.0f / 100.0f;

    // Misc
    public DefaultReflectionMode DefaultReflectionMode;
    public int DefaultReflectionResolution = 128;
    public float FlareFadeSpeed = 3f;
    public float FlareStrength = 1f;
    public float HaloStrength = 0.5f;
    public int ReflectionBounces = 1;
    public float ReflectionIntensity = 1f;

    // For Contents Path
    public string LightPath;

    // For Bloom
    public Bloom2Parameter Bloom;

    public bool EnableFog;

    public float MapLightRotY;

    public void SaveRenderSettings(List<Texture2D> lightmaps, Color lightmapAmbientColor, Color objectLightmapColor)
    {
        // The list reference is stored as given, so later changes to the caller's list show up in
        // this asset.
        this.LightmapTextures = lightmaps;

        this.Skybox = RenderSettings.skybox;
        this.AmbientMode = RenderSettings.ambientMode;
        this.AmbientLight = RenderSettings.ambientLight;
        this.AmbientEquatorColor = RenderSettings.ambientEquatorColor;
        this.AmbientGroundColor = RenderSettings.ambientGroundColor;
        this.LightMapAmbientLight = lightmapAmbientColor;
        this.ObjectLightmapColor = objectLightmapColor;

        this.EnableFog = RenderSettings.fog;
        this.FogColor = RenderSettings.fogColor;
        this.FogMode = RenderSettings.fogMode;
        this.FogStartDistance = RenderSettings.fogStartDistance;
        this.FogEndDistance = RenderSettings.fogEndDistance;
        this.FogDensity = RenderSettings.fogDensity;

        this.DefaultReflectionMode = RenderSettings.defaultReflectionMode;
        this.DefaultReflectionResolution = RenderSettings.defaultReflectionResolution;
        this.FlareFadeSpeed = RenderSettings.flareFadeSpeed;
        this.FlareStrength = RenderSettings.flareStrength;
        this.HaloStrength = RenderSettings.haloStrength;
        this.ReflectionBounces = RenderSettings.reflectionBounces;
        this.ReflectionIntensity = RenderSettings.reflectionIntensity;
    }

    public bool NeedChange()
    {
        // The scene needs new lightmaps when none are loaded or when it has fewer slots than this
        // asset saved. For example, 3 saved textures against 2 loaded slots returns true without
        // comparing.
        if (LightmapSettings.lightmaps == null || LightmapTextures.Count > LightmapSettings.lightmaps.Length)
        {
            return true;
        }

        // Compares each saved texture with the color lightmap in the same slot by reference.
        // Loaded slots beyond the saved count are not checked, so 2 saved against 4 loaded can
        // still return false.
        for (int i = 0; i < LightmapTextures.Count; ++i)
        {
            if (LightmapSettings.lightmaps[i].lightmapColor != LightmapTextures[i])
            {
                return true;
            }
        }

        return false;
    }

    public void ApplyLightMapSettings()
    {
        // With no saved lightmaps, neither the object lightmap color nor the lightmaps are
        // touched.
        if (LightmapTextures == null || LightmapTextures.Count == 0)
        {
            return;
        }

        // Runs before the change check, so the object color is reapplied even when the textures
        // already match.
        ApplyObjectLightmapSettings();

        if (NeedChange() == false)
        {
            return;
        }

        // A copy of the list is passed as an array. The whole set is replaced rather than only the
        // differing slots.
        LightmapManager.SetBaseLightmaps(LightmapTextures.ToArray());
    }

    private void ApplyObjectLightmapSettings()
    {
        ObjectLightmap.LightmapColor = ObjectLightmapColor;
    }

    public void ApplyRenderSettings()
    {
        // A null skybox leaves the scene's current skybox in place instead of clearing it.
        if (Skybox != null)
        {
            RenderSettings.skybox = Skybox;
        }

        RenderSettings.ambientLight = AmbientLight;

        RenderSettings.fog  = EnableFog;
        RenderSettings.fogColor = FogColor;
        RenderSettings.fogMode = FogMode;
        RenderSettings.fogStartDistance = FogStartDistance;
        RenderSettings.fogEndDistance = FogEndDistance;
        RenderSettings.fogDensity = FogDensity;

        RenderSettings.ambientEquatorColor = AmbientEquatorColor;
        RenderSettings.ambientGroundColor = AmbientGroundColor;
        // The ambient mode is set after the colors. The stored colors are therefore in place
        // whichever mode becomes active.
        RenderSettings.ambientMode = AmbientMode;

        RenderSettings.defaultReflectionMode = DefaultReflectionMode;
        RenderSettings.defaultReflectionResolution = DefaultReflectionResolution;
        RenderSettings.flareFadeSpeed = FlareFadeSpeed;
        RenderSettings.flareStrength = FlareStrength;
        RenderSettings.haloStrength = HaloStrength;
        RenderSettings.reflectionBounces = ReflectionBounces;
        RenderSettings.reflectionIntensity = ReflectionIntensity;
    }

    /// <summary>
    /// Only the equator and ground colors change. The sky/flat ambient color stays as
    /// ApplyRenderSettings left it.
    /// </summary>
    public void ApplyBrightAmbient(bool bright)
    {
        if (bright)
        {
            RenderSettings.ambientEquatorColor = GetBrightColor(AmbientEquatorColor);
            RenderSettings.ambientGroundColor = GetBrightColor(AmbientGroundColor);
        }
        else
        {
            RenderSettings.ambientEquatorColor = AmbientEquatorColor;
            RenderSettings.ambientGroundColor = AmbientGroundColor;
        }
    }

    /// <summary>
    /// Scales the color so its largest RGB channel becomes 1 while keeping the channel ratios. For
    /// example, ground color (12,11,9)/255 has a maximum of 12/255 and becomes about (1, 0.92,
    /// 0.75). HDR colors above 1 are scaled down the same way.
    /// </summary>
    private Color GetBrightColor(Color color)
    {
        var maxComponent = color.maxColorComponent;

        if (maxComponent == 1f)
        {
            return color;
        }

        // A black color has no ratio to preserve, so it becomes plain white instead of dividing by
        // zero.
        if (maxComponent == 0f)
        {
            return Color.white;
        }

        Color normalizedColor = color / maxComponent;
        // The division also scaled alpha, so the original alpha is put back.
        normalizedColor.a = color.a;
        return normalizedColor;
    }
}
