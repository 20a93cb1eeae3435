/*
 * Scrolls two UV offsets and a circular bend vector on a water mesh through a property block, and
 * can bake planar UVs into the mesh's third UV channel. Start can bake those UVs and caches the
 * renderer. In play mode it may switch the shared material to a fallback shader, and it applies
 * the static quality as a shader LOD cap. Setting Quality reapplies that cap to every water object
 * found. Because it runs in edit mode too, the scrolling also shows in the editor.
 */
using System;
using UnityEngine;

/// <summary>
/// Smart way of making a water plane mesh for use/editing in game.
/// </summary>
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class SmartWaterM2 : MonoBehaviour
{
    [Serializable]
    public class GenerationConfig
    {
        public float ScanStartHeight = 0f;
        public int Resolution = 256;
        public int Antialias = 1;
        public float EdgeBias = 1f;
        public float EdgeSlope = 1f;
        public float MaxDepth = 10f;
    }

    public float MainSpeedX = 0.05f;
    public float MainSpeedZ = -0.05f;
    public float SubSpeedX = 0.02f;
    public float SubSpeedZ = -0.02f;
    public float BumpScroll = 0.05f;
    public bool GenerateDepthUV = true;

    [HideInInspector]
    public GenerationConfig GenConfig = new GenerationConfig();

    private Renderer mRenderer;
    private Material mMaterial;
    private MaterialPropertyBlock mMaterialPropertyBlock;
    private Vector2 mMainOffset;
    private Vector2 mSubOffset;
    private int mLastOffsetFrame = -1;

    private static int mOffsetPropertyId;
    private static int mBendPropertyId;
    /// <summary>
    /// Shared by all water objects. Writing this field directly skips the refresh that the Quality
    /// setter performs.
    /// </summary>
    public static WaterQuality mQuality;

    public static WaterQuality Quality
    {
        get { return mQuality; }
        set
        {
            if (mQuality == value) return;
            mQuality = value;

            RefreshAllWaterQuality();
        }
    }

    #region Unity Events
    private void Awake()
    {
        // The ids are static and resolved once; zero means not yet resolved.
        if (mOffsetPropertyId == 0)
        {
            mOffsetPropertyId = Shader.PropertyToID("_Offset");
            mBendPropertyId = Shader.PropertyToID("_Bend");
        }
    }

    private void Start()
    {
        if (GenerateDepthUV)
        {
            GenerateDepthUv();
        }
        mRenderer = GetComponent<Renderer>();
        if (mRenderer == null)
        {
            Debug.LogError("No Renderer component found.");
            return;
        }
        mMaterialPropertyBlock = new MaterialPropertyBlock();

        // Play 모드일 때는 셰이더를 교체
        if (Application.isPlaying)
        {
            // This is the shared material, so the fallback shader and the LOD cap reach every
            // renderer that uses it.
            mMaterial = mRenderer.sharedMaterial;

            // UV 변형을 지원하지 않는 경우 몸빵모드로
            if (!M2SystemInfo.SupportsUvDisplacement)
            {
                mMaterial.shader = Shader.Find("M2/Water (fallback)");
            }

            ApplyQuality();
        }
        else
        {
            // Material Copy 하지 않음!
            mMaterial = mRenderer.sharedMaterial;
        }
    }

    private void OnWillRenderObject()
    {
        if (mRenderer == null || mMaterialPropertyBlock == null) return;

        // UV 움직이기
        mRenderer.GetPropertyBlock(mMaterialPropertyBlock);
        // Advances once per frame even with several cameras. Example: a speed of 0.05 at 60 fps
        // adds about 0.00083 per frame. The Z speeds drive the y of each offset.
        if (mLastOffsetFrame != Time.frameCount)
        {
            mLastOffsetFrame = Time.frameCount;
            mMainOffset.x += MainSpeedX * Time.deltaTime;
            mMainOffset.y += MainSpeedZ * Time.deltaTime;
            mSubOffset.x += SubSpeedX * Time.deltaTime;
            mSubOffset.y += SubSpeedZ * Time.deltaTime;
        }

        // Main offset goes in xy and sub offset in zw of one vector.
        Vector4 offset = new Vector4(mMainOffset.x, mMainOffset.y, mSubOffset.x, mSubOffset.y);
        mMaterialPropertyBlock.SetVector(mOffsetPropertyId, offset);

        float bendTheta = Time.time * BumpScroll;
        // The bend traces a unit circle centred at (-0.5, 0.5). Example: theta 0 gives (0.5, 0.5).
        float bendU = Mathf.Cos(bendTheta) - 0.5f;
        float bendV = Mathf.Sin(bendTheta) + 0.5f;
        Vector4 vec = new Vector4(bendU, bendV, 0f, 0f);
        mMaterialPropertyBlock.SetVector(mBendPropertyId, vec);

        mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
    }
    #endregion

    #region Implementation
    public void GenerateDepthUv()
    {
        Renderer renderer = GetComponent<Renderer>();
        if (renderer == null) return;

        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null) return;

        Mesh sharedMesh = filter.sharedMesh;
        if (sharedMesh == null) return;

        Vector3[] vertices = sharedMesh.vertices;
        Vector3 min = renderer.bounds.min;
        Vector3 size = renderer.bounds.size;
        Vector2[] uv = new Vector2[sharedMesh.vertexCount];
        for (int i = 0; i < sharedMesh.vertexCount; ++i)
        {
            // Each vertex is taken to world space and normalized on X and Z against the renderer's
            // world bounds, so the UVs span 0 to 1 across the water. Example: min x 10, size 20
            // and vertex x 15 give u 0.25.
            Vector3 p = transform.localToWorldMatrix.MultiplyPoint(vertices[i]);

            float u = (p.x - min.x) / size.x;
            float v = (p.z - min.z) / size.z;

            uv[i] = new Vector2(u, v);
        }
        // Writes into the shared mesh, so every user of that mesh gets the same UVs.
        sharedMesh.uv3 = uv;
    }
    #endregion

    private void ApplyQuality()
    {
        if (mMaterial == null) return;

        // 프로젝트 셋팅으로 Quality 설정이 가능하다.
        switch (mQuality)
        {
            // Higher quality allows a higher LOD. Any other value leaves the cap unchanged.
            case WaterQuality.High:
                mMaterial.shader.maximumLOD = 300;
                break;
            case WaterQuality.Mid:
                mMaterial.shader.maximumLOD = 250;
                break;
            case WaterQuality.Low:
                mMaterial.shader.maximumLOD = 200;
                break;
        }
    }

    private static void RefreshAllWaterQuality()
    {
        // Reaches only active objects that are currently loaded.
        var list = GameObject.FindObjectsOfType<SmartWaterM2>();
        for (int i = 0; i < list.Length; ++i)
        {
            list[i].ApplyQuality();
        }
    }
}
