/*
 * Stores eight baked lightmap sets, one for each 45-degree step of the map light's direction
 * relative to the object, and applies the matching set to the renderer. Setup picks a set from the
 * light's Y rotation minus the object's yaw plus an offset. It then asks LightmapManager for the
 * start index of that set's textures, checks the resulting index against the scene lightmaps and
 * tints the MapMeshInfo with LightmapColor. Static helpers apply setup or removal to one object or
 * its whole hierarchy.
 */
using UnityEngine;

/// <summary>
/// M2 BakeMapLight 8개 방향의 라이트맵 정보 저장
/// </summary>
[DisallowMultipleComponent]
public class ObjectLightmap : MonoBehaviour, INeedUniqueMaterial
{
    // Tool과 일치
    public const int LIGHTMAP_ROTATION_COUNT = 8;
    /// <summary>
    /// 45 degrees per step.
    /// </summary>
    public const float LIGHTMAP_ROTATION_UNIT = (360.0f / LIGHTMAP_ROTATION_COUNT);

    public float LightmapRotationOffset;

    public static Color LightmapColor = Color.white;

    [System.Serializable]
    public class LightmapSet
    {
        public Texture2D[] Lightmaps;
        /// <summary>
        /// Added to the start index that LightmapManager returns for Lightmaps; a negative value
        /// makes Setup skip this set.
        /// </summary>
        public int LightmapIndexOffset;
        public Vector4 ScaleOffset;
    }
    public LightmapSet[] LightmapSets = new LightmapSet[LIGHTMAP_ROTATION_COUNT];

    private Renderer mRenderer;
    private int mStartIndex;

    private void Awake()
    {
        this.mRenderer = this.GetComponent(typeof(Renderer)) as Renderer;
    }

    public void Setup(float mapLightRotY)
    {
        if (this.mRenderer == null)
        {
            return;
        }

        var mapLightRot = mapLightRotY;
        // For example, a light at 90, an object yaw of 30 and an offset of 0 give 60, which is
        // index 1.
        var relativeAngle = mapLightRot - this.transform.rotation.eulerAngles.y + this.LightmapRotationOffset;
        var index = GetLightmapDirectionIndex(relativeAngle);

        var lightmap = LightmapSets[index];

        if (lightmap.Lightmaps == null || lightmap.Lightmaps.Length == 0 || lightmap.LightmapIndexOffset < 0)
        {
            return;
        }

        // A negative result means no index was returned for these textures, and Setup leaves the
        // renderer unchanged.
        this.mStartIndex = LightmapManager.QueryObjectLightmapIndex(lightmap.Lightmaps);
        if (this.mStartIndex < 0)
        {
            return;
        }

        var lightmapIndex = this.mStartIndex + lightmap.LightmapIndexOffset;
        // NOTE: lightmaps 갯수보다 큰 index가 할당되어있다.
        if (lightmapIndex < 0 || lightmapIndex >= LightmapSettings.lightmaps.Length)
        {
            return;
        }
        
        this.mRenderer.lightmapIndex = lightmapIndex;
        this.mRenderer.lightmapScaleOffset = lightmap.ScaleOffset;

        // The tint is applied only after a lightmap has been assigned; every earlier return leaves
        // the MapMeshInfo color as it was.
        ApplyLightmapColor();
    }

    private void ApplyLightmapColor()
    {
        var mapMeshInfo = this.GetComponent<MapMeshInfo>();
        if (mapMeshInfo != null)
        {
            mapMeshInfo.SetColor(LightmapColor);
        }
    }

    public void RemoveLightMap()
    {
        if (this.mRenderer == null)
        {
            return;
        }

        // Index -1 marks the renderer as having no lightmap.
        this.mRenderer.lightmapIndex = -1;
        this.mRenderer.lightmapScaleOffset = Vector4.zero;
    }

    /// <summary>
    /// With no children, only this object's own component is set up. Otherwise every ObjectLightmap
    /// in the hierarchy, including inactive ones and the root's own, is set up.
    /// </summary>
    public static void Setup(GameObject go, float mapLightRotY)
    {
        if (go.transform.childCount == 0)
        {
            // INFO : ugcm2 MapMeshInfo ShadowTree 값을 childe넣고, ObjectLightMap 미포함.
            ObjectLightmap lightmapInfo = go.GetComponent<ObjectLightmap>();
            if (lightmapInfo != null)
            {
                lightmapInfo.Setup(mapLightRotY);
            }
        }
        else
        {
            var lightmapInfoArray = go.GetComponentsInChildren<ObjectLightmap>(true);
            foreach (var lightmapInfo in lightmapInfoArray)
            {
                lightmapInfo.Setup(mapLightRotY);
            }
        }
    }

    public static void RemoveLightmap(GameObject go)
    {
        if (go.transform.childCount == 0)
        {
            // INFO : ugcm2 MapMeshInfo ShadowTree 값을 childe넣고, ObjectLightMap 미포함.
            ObjectLightmap lightmapInfo = go.GetComponent<ObjectLightmap>();
            if (lightmapInfo != null)
            {
                lightmapInfo.RemoveLightMap();
            }
        }
        else
        {
            var lightmapInfoArray = go.GetComponentsInChildren<ObjectLightmap>(true);
            foreach (var lightmapInfo in lightmapInfoArray)
            {
                lightmapInfo.RemoveLightMap();
            }
        }
    }

    /// <summary>
    /// Rounds to the nearest step and wraps into 0 to 7. For example, 100 gives 2; 350 rounds to 8
    /// and wraps to 0; -50 rounds to -1 and becomes 7.
    /// </summary>
    public static int GetLightmapDirectionIndex(float rotationDegree)
    {
        int index = Mathf.RoundToInt(rotationDegree / LIGHTMAP_ROTATION_UNIT) % LIGHTMAP_ROTATION_COUNT;
        if (index < 0) { index += LIGHTMAP_ROTATION_COUNT; }
        return index;
    }

    /// <summary>
    /// Snaps the yaw to the nearest step, so 100 becomes 90 and 350 becomes 0; the other axes are
    /// kept.
    /// </summary>
    public static void AlignLightmapRotation(Transform tm)
    {
        var rotEuler = tm.rotation.eulerAngles;
        rotEuler.y = GetLightmapDirectionIndex(rotEuler.y) * LIGHTMAP_ROTATION_UNIT;
        tm.rotation = Quaternion.Euler(rotEuler);
    }
}
