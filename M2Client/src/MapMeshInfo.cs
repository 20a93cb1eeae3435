/*
 * Holds the settings of one map mesh and controls how its materials are shared, cloned, tinted and
 * hidden. Awake caches the renderer, its shared materials and its mesh, syncs lightmap data and
 * registers the component with MapColorMgr. OnEnable then builds a tag for each material slot and
 * calls RefreshClonedMaterials. That call either gives the renderer its own copies or takes copies
 * from a static cache keyed by the material set. OnWillRenderObject writes the stencil value and
 * tint into those copies before each draw, and DrawFadeMesh draws the mesh again with fade
 * materials built from MapColorMgr's template.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 맵 메쉬 정보 (지형, 맵오브젝트 구분)
/// </summary>
public class MapMeshInfo : MonoBehaviour, IVisibilityControllable
{
    public enum eType
    {
        Terrain = 0, // toolset의 Overlayer로 autocombine되는 지형
        Ground,      // 지면, terrain으로 사용된 texture로 autocombine되는 지형
        Object,
        Shadow,
    }

    public enum eNavigationType
    {
        Off = 0,
        NotWalkable,
        Walkable,
    }

    public enum eProjectSilhouetteType
    {
        Automatic = 0,
        Off,
        On,
    }

    public enum eCombineType
    {
        Automatic = 0,
        Manual,
    }

    #region Inspector

    /// <summary>
    /// Terrain always projects silhouettes under Automatic, always lowers its render queue and may
    /// use alpha-based hiding. A Ground descendant makes its parent lower its render queue.
    /// </summary>
    public eType Type;
    public eNavigationType NavigationType;
    public bool WaterTerrain;
    public eProjectSilhouetteType ProjectSilhouetteType;
    public bool NoStatic;
    public eCombineType CombineType;
    public int CombineIndex;
    /// <summary>
    /// When set, the IsForcedInvisible setter ignores every write, so forced hiding never applies
    /// to this mesh.
    /// </summary>
    public bool IgnoreHide;

    /// <summary>
    /// -1 means no lightmap is stored. Awake copies the renderer's lightmap into this pair, or puts
    /// the stored pair back on a renderer that has none.
    /// </summary>
    [Disabled]
    public int LightmapIndex = -1;

    [Disabled]
    public Vector4 LightmapScaleOffset;

    /// <summary>
    /// Set in Awake for a Terrain mesh that has any material using an "M2 Effect" shader or lacking
    /// _Color. It excludes the mesh from alpha-based hiding.
    /// </summary>
    private bool EffectTerrain;

    #endregion

    private Renderer mRenderer;
    private Material[] mSharedMaterials;
    private Mesh mMesh;

    /// <summary>
    /// One entry per shared material slot, filled in OnEnable, and null slots stay null. A non-null
    /// array also means OnEnable has already run its setup, so later enables return early.
    /// </summary>
    private MaterialTag[] mMaterialTags;
    private int mStencilRef;
    /// <summary>
    /// The array currently assigned to renderer.sharedMaterials. It is either owned by this
    /// instance or shared with other instances through the static cache.
    /// </summary>
    private Material[] mClonedMaterials;
    private Material[] mFadeMaterials;
    /// <summary>
    /// True only when every non-null shared material exposes _GlobalBlend.
    /// </summary>
    private bool mGlobalBlendAvailable;
    /// <summary>
    /// When true, this instance keeps its own cloned array instead of the cache entry. It is set by
    /// an INeedUniqueMaterial component, by render queue adjustment or by OverrideMaterials.
    /// </summary>
    private bool mNeedUniqueMaterial;

    private Bounds mBounds;

    private bool mVisibieByNature = true;
    private bool mForcedInvisible;
    private Color mColor;
    private Color mVarColor1;
    private Color mVarColor2;
    private Color mVarColor3;

    private MaterialPropertyBlock mMaterialPropertyBlock;
    private MaterialPropertyBlock mFadePropertyBlock;

    /// <summary>
    /// Per-slot data read from the original material: whether it has _StencilRef, and its starting
    /// _Color, which OnWillRenderObject multiplies by the tint (white when the material has no
    /// _Color).
    /// </summary>
    private class MaterialTag
    {
        public bool HasStencilRef;
        public Color OrgColor;
    }

    /// <summary>
    /// Shared by every instance whose shared materials match slot by slot. It holds one cloned
    /// array per silhouette state and one fade array, and each is created lazily.
    /// </summary>
    private class MaterialCache
    {
        public Material[] ProjectSilhouetteOn;
        public Material[] ProjectSilhouetteOff;
        public Material[] Fade;
    }

    /// <summary>
    /// The hash XORs the hashes of the non-null materials, so it ignores order: [A,B] and [B,A]
    /// hash alike, but Equals tells them apart slot by slot.
    /// </summary>
    private struct MaterialCacheKey : System.IEquatable<MaterialCacheKey>
    {
        private Material[] mMaterials;
        private int mHashCode;

        public MaterialCacheKey(Material[] materials)
        {
            mMaterials = materials;
            mHashCode = 0;
            foreach (var mat in mMaterials)
            {
                if (mat != null)
                {
                    mHashCode ^= mat.GetHashCode();
                }
            }
        }

        public override int GetHashCode()
        {
            return mHashCode;
        }

        /// <summary>
        /// Arrays of different length never match, and a null slot matches only a null slot.
        /// </summary>
        public bool Equals(MaterialCacheKey rhs)
        {
            if (mMaterials.Length != rhs.mMaterials.Length)
            {
                return false;
            }
            for (var i = 0; i < mMaterials.Length; ++i)
            {
                if (mMaterials[i] == null)
                {
                    if (rhs.mMaterials[i] != null)
                    {
                        return false;
                    }
                }
                else
                {
                    // NOTE: Material이 Destroy되면 각 객체의 == 연산자는 동일하지만, GetHashCode와 Equals 메소드는
                    // Object가 서로 다르다고 판단한다.
                    // 때문에 Dictionary에 Key로 사용하면 Lazy하게 Material이 Destroy 되어
                    // 중복된 Key를 등록하는 경상성이 있었다.
                    // 이를 회피하기 위해 == 연산자로 오브젝트를 비교한다.
                    // 하지만 Unity의 == 연산자를 이용해 null을 체크하면 Garbage Alloc이 발생하여 Material의 Destroy를 체크하지 않자만,
                    // 실제 0으로 인해 Destroy, Unloading되는 케이스는 실험상 최소한 MapMeshInfo에서는 고려하지 않아도 됨을 확인했다.
                    // 확인된 문제로는 PC 변화등으로 MapMeshInfo를 새로 만듬에 따라 생긴 머터리얼 중복때문에 일어났다.
                    // Error를 잡기 위해 Dictionary를 WeakReference로 변경할 수도 있겠지만, WeakReference도 동기화가 안되면
                    // 동일한 hashcode에도 불구하고 중복 등록이 가능하게 된다.
                    if (!mMaterials[i].Equals(rhs.mMaterials[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Drops every cache entry. Instances keep the arrays they already hold, and later refreshes or
    /// fade requests create new copies.
    /// </summary>
    public static void ClearAllCaches()
    {
        mMaterialCaches.Clear();
    }

    /// <summary>
    /// Shader property ids, shared by all instances and resolved in Awake while the color id is
    /// still 0.
    /// </summary>
    private static int mColorPropertyId = 0;
    private static int mStencilRefPropertyId = 0;
    private static int mVarColor1PropertyId = 0;
    private static int mVarColor2PropertyId = 0;
    private static int mVarColor3PropertyId = 0;
    private static int mGlobalBlendPropertyId = 0;

    private static Dictionary<MaterialCacheKey, MaterialCache> mMaterialCaches = new Dictionary<MaterialCacheKey, MaterialCache>();
    /// <summary>
    /// While false, Awake turns off shadow casting and shadow receiving on each renderer during
    /// play.
    /// </summary>
    public static bool KeepShadowSettings = false;

    /// <summary>
    /// SetVisible hides a mesh by zeroing alpha only in this case; any other mesh is hidden by
    /// disabling its renderer.
    /// </summary>
    public bool UseAlphaVisibility
    {
        get
        {
            return Type == eType.Terrain && WaterTerrain == false && EffectTerrain == false;
        }
    }
    public Renderer Renderer
    {
        get { return mRenderer; }
    }
    public Material[] SharedMaterials
    {
        get { return mSharedMaterials; }
        set { mSharedMaterials = value; }
    }
    public Mesh Mesh
    {
        get { return mMesh; }
    }
    public bool GlobalBlendAvailable
    {
        get { return mGlobalBlendAvailable; }
    }
    
    public bool AdjustRenderQueue { get; private set; }

    /// <summary>
    /// Recomputed on each read from all Renderer components on this object: it starts from the
    /// first renderer's bounds and grows to enclose the rest. With no renderer it is a zero-size
    /// box at the origin.
    /// </summary>
    public Bounds Bounds
    {
        get
        {
            var components = GetComponents<Renderer>();
            mBounds = new Bounds();
            for (int i = 0; i < components.Length; i++)
            {
                if (i == 0)
                {
                    mBounds = components[i].bounds;
                }
                else
                {
                    mBounds.Encapsulate(components[i].bounds);
                }
            }

            return mBounds;
        }
    }

    /// <summary>
    /// Automatic gives on for Terrain. Otherwise it gives on when the combined bounds are at least
    /// 1.5 units tall, so 1.2 gives off and 2.0 gives on. On and Off force the result.
    /// </summary>
    public bool ProjectSilhouette
    {
        get
        {
            if (this.ProjectSilhouetteType == eProjectSilhouetteType.Automatic)
            {
                if (this.Type == eType.Terrain)
                {
                    return true;
                }

                return (Bounds.size.y >= 1.5f);
            }

            return this.ProjectSilhouetteType == eProjectSilhouetteType.On;
        }

    }

    #region Visibility

    public bool IsVisibleCurrently
    {
        get { return mVisibieByNature && !mForcedInvisible; }
    }

    public bool IsVisibleByNature
    {
        get { return mVisibieByNature; }
        // Each visibility setter re-applies the combined state at once through SetVisible.
        set
        {
            mVisibieByNature = value;
            this.SetVisible(this.IsVisibleCurrently);
        }
    }

    public bool IsForcedInvisible
    {
        get { return this.mForcedInvisible; }
        set
        {
            if (this.IgnoreHide) return;
            this.mForcedInvisible = value;
            this.SetVisible(this.IsVisibleCurrently);
        }
    }

    /// <summary>
    /// Goes through the IsForcedInvisible setter, so with IgnoreHide the forced flag keeps its old
    /// value.
    /// </summary>
    public void InitVisibility()
    {
        this.mVisibieByNature = true;
        this.IsForcedInvisible = false;
    }

    #endregion

    public void Awake()
    {
        // layer가 인스펙터에 값이 없는 경우가 있다. M2Loader로 생성된 오브젝트의 경우 빈 값이 가끔 셋팅되기 때문에, MapObject layer로 셋팅한다.
        if (this.gameObject.layer == (int)SceneLayer.Default)
        {
            this.gameObject.layer = (int)SceneLayer.MapObject;
        }

        // Only the first instance to wake resolves the ids; later instances reuse them.
        if (mColorPropertyId == 0)
        {
            mColorPropertyId = Shader.PropertyToID("_Color");
            mStencilRefPropertyId = Shader.PropertyToID("_StencilRef");
            mVarColor1PropertyId = Shader.PropertyToID("_VarColor1");
            mVarColor2PropertyId = Shader.PropertyToID("_VarColor2");
            mVarColor3PropertyId = Shader.PropertyToID("_VarColor3");
            mGlobalBlendPropertyId = Shader.PropertyToID("_GlobalBlend");
        }

        // mRenderer is not assigned yet at this point, so SetVisible returns early and only the
        // flags are reset.
        this.InitVisibility();

        this.mRenderer = this.GetComponent<Renderer>();

        if (this.mRenderer != null)
        {
            this.mSharedMaterials = this.mRenderer.sharedMaterials;

            // A lightmap already on the renderer is saved into the serialized fields; otherwise a
            // previously saved index and scale-offset are written back to the renderer.
            if (this.mRenderer.lightmapIndex >= 0)
            {
                this.LightmapIndex = this.mRenderer.lightmapIndex;
                this.LightmapScaleOffset = this.mRenderer.lightmapScaleOffset;
            }
            else if (this.LightmapIndex >= 0)
            {
                this.mRenderer.lightmapIndex = this.LightmapIndex;
                this.mRenderer.lightmapScaleOffset = this.LightmapScaleOffset;
            }

            if (Application.isPlaying && !KeepShadowSettings)
            {
                this.mRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                this.mRenderer.receiveShadows = false;
            }

            this.mRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            this.mRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            
        }
        this.mMesh = GraphicUtil.GetMesh(this.mRenderer);

        // Terrain meshes and meshes with a Ground descendant get their own cloned materials, so
        // that RefreshClonedMaterials can lower their render queue without changing shared copies.
        this.AdjustRenderQueue = NeedAdjustRenderQueue();
                                 
        this.mNeedUniqueMaterial = 
                this.GetComponent<INeedUniqueMaterial>() != null || 
                this.AdjustRenderQueue;

        // Checks renderer.materials slot by slot; a single effect-shader material or one without
        // _Color is enough to mark the whole mesh, and the loop stops there.
        if (this.Type == eType.Terrain && mRenderer != null)
        {
            var materials = mRenderer.materials;
            for (int i = 0; i < materials.Length; i++)
            {
                if (materials[i].shader.name.StartsWith("M2 Effect") || materials[i].HasProperty("_Color") == false)
                {
                    this.EffectTerrain = true;
                    break;
                }
            }
        }

        MapColorMgr.Instance.RegisterMapMeshInfo(this);
    }

    /// <summary>
    /// A missing renderer skips all setup. Because mMaterialTags is assigned below, re-enabling the
    /// object later keeps the materials and colors it already has.
    /// </summary>
    private void OnEnable()
    {
        if (mRenderer == null)
        {
            return;
        }

        if (mMaterialTags != null)
        {
            return;
        }

        this.InitVisibility();

        // Stencil value that OnWillRenderObject writes: 1 while silhouettes are projected,
        // otherwise 0.
        mStencilRef = ProjectSilhouette ? 1 : 0;
        mColor = Color.white;
        mVarColor1 = Color.white;
        mVarColor2 = Color.white;
        mVarColor3 = Color.white;

        mMaterialPropertyBlock = new MaterialPropertyBlock();

        // Tags are built afterwards from mSharedMaterials, which still holds the originals, not
        // the clones.
        this.RefreshClonedMaterials();

        if (mRenderer != null)
        {
            mGlobalBlendAvailable = true;
            var materials = mSharedMaterials;
            mMaterialTags = new MaterialTag[materials.Length];
            for (var i = 0; i < materials.Length; ++i)
            {
                var mat = materials[i];
                if (mat == null)
                {
                    continue;
                }
                var tag = new MaterialTag();
                tag.HasStencilRef = mat.HasProperty(mStencilRefPropertyId);
                tag.OrgColor = mat.HasProperty(mColorPropertyId) ? mat.color : Color.white;
                mMaterialTags[i] = tag;
                // A single slot without _GlobalBlend makes the flag false for the whole mesh; null
                // slots do not count.
                if (mat.HasProperty(mGlobalBlendPropertyId) == false)
                {
                    mGlobalBlendAvailable = false;
                }
            }

            // The block is still empty here. Var colors reach it only through ApplyVarColors.
            mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
        }
    }

    /// <summary>
    /// Unique-material meshes reuse their own clones, which are created on the first call. Other
    /// meshes share the cache array for their material set and current silhouette state, so a
    /// silhouette change swaps arrays instead of editing materials.
    /// </summary>
    public void RefreshClonedMaterials()
    {
        if (mRenderer == null)
        {
            return;
        }

        if (mNeedUniqueMaterial == true)
        {
            EnsureClonedMaterials(ref mClonedMaterials);

            if (AdjustRenderQueue)
            {
                foreach (var mat in mClonedMaterials)
                {
                    if (mat == null) { continue; }
                    // Only queues from 2000 to 2800 move to 1950, just below Unity's default
                    // Geometry queue of 2000. For example, 2450 becomes 1950, while 1000 and 3000
                    // stay. A repeat call leaves 1950 as it is because it is below 2000.
                    var valid = mat.renderQueue >= 2000;
                    var outOfLimit = mat.renderQueue > 2800;
                    if (valid && outOfLimit == false)
                    {
                        mat.renderQueue = 1950;
                    }
                }
            }
        }
        else
        {
            var materialCache = this.GetMaterialCache();
            if (ProjectSilhouette)
            {
                EnsureClonedMaterials(ref materialCache.ProjectSilhouetteOn);
            }
            else
            {
                EnsureClonedMaterials(ref materialCache.ProjectSilhouetteOff);
            }
        }

        mRenderer.sharedMaterials = mClonedMaterials;
    }

    /// <summary>
    /// True for Terrain, or when a descendant at any depth has a MapMeshInfo of type Ground.
    /// </summary>
    private bool NeedAdjustRenderQueue()
    {
        if (this.Type == eType.Terrain)
        {
            return true;
        }

        if (HasGroundChild(this.transform))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Depth-first search that stops at the first Ground match.
    /// </summary>
    private bool HasGroundChild(Transform tm)
    {
        for (int i = 0; i < tm.childCount; i++)
        {
            var child = tm.GetChild(i);
            var mapMeshInfo = child.GetComponent<MapMeshInfo>();
            if (mapMeshInfo != null && mapMeshInfo.Type == eType.Ground)
            {
                return true;
            }

            if (HasGroundChild(child))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Instances whose shared materials match slot by slot get the same entry; the first of them
    /// creates it.
    /// </summary>
    private MaterialCache GetMaterialCache()
    {
        MaterialCache materialCache;
        var key = new MaterialCacheKey(mSharedMaterials);
        if (mMaterialCaches.TryGetValue(key, out materialCache) == false)
        {
            materialCache = new MaterialCache();
            mMaterialCaches[key] = materialCache;
        }
        return materialCache;
    }

    /// <summary>
    /// Fills the given slot, either this instance's own array or a cache field, with clones of
    /// mSharedMaterials only while that slot is still null. It then makes the slot the current
    /// mClonedMaterials, and null source slots stay null.
    /// </summary>
    private void EnsureClonedMaterials(ref Material[] materials)
    {
        if (materials == null)
        {
            // NOTE: material.shader를 t.materials[i].shader.name으로 셋팅하면 version.material 참조가 기존 programVersion.material에 남게된다.
            // 기존 programVersion.material이 사라지지 않고 참조를 가지고 있는 경우에는 모바일의 경우 문제가 발생하여 Instantitaion을 통해 신규 material을 생성하여 셋팅하도록한다.
            materials = new Material[mSharedMaterials.Length];
            for (var i = 0; i < mSharedMaterials.Length; ++i)
            {
                //INFO 맵오브젝트(에디터상)의 Material들은 hashkey로 묶여 지지 않기때문에 cache가 항상 null이며 clone으로 항상 새로 생성되며, 메모리도 급격히 증가하는 문제가 있음.
                //     이에 대해서는 MapMeshInfo.OnEnable의 코드(.RefreshClonedMaterials())까지 확인하여 cache에 hashkey를 적용하여 동일하게 묶이도록함.
                if (mSharedMaterials[i] != null)
                {
                    var mat = new Material(mSharedMaterials[i]);
                    mat.shader = Shader.Find(mat.shader.name);
                    materials[i] = mat;
                }
            }
        }

        mClonedMaterials = materials;
    }

    /// <summary>
    /// Does nothing until clones exist. It replaces slots up to the shorter of the two arrays, and
    /// extra slots keep their clones. A shared cache array is copied first so that other instances
    /// are not affected. The instance is then marked unique, so later refreshes keep this array.
    /// </summary>
    public void OverrideMaterials(Material[] materials)
    {
        if (mClonedMaterials == null)
        {
            return;
        }

        if (this.mNeedUniqueMaterial == false) { mClonedMaterials = (Material[])mClonedMaterials.Clone(); }
        for (int i = 0; i < mClonedMaterials.Length && i < materials.Length; i++)
        {
            mClonedMaterials[i] = materials[i];
        }
        mRenderer.sharedMaterials = mClonedMaterials;

        this.mNeedUniqueMaterial = true;
    }

    /// <summary>
    /// Built lazily, once per cache entry. Each non-null slot gets a copy of MapColorMgr's template
    /// with the original's properties and a render queue one higher, so 2000 becomes 2001 and draws
    /// right after it. On a mesh with SmartWaterM2 the main texture is cleared.
    /// </summary>
    private void EnsureFadeMaterials()
    {
        if (mFadeMaterials != null)
        {
            return;
        }

        if (mRenderer == null)
        {
            return;
        }

        var materialCache = this.GetMaterialCache();
        if (materialCache.Fade == null)
        {
            materialCache.Fade = new Material[mSharedMaterials.Length];
            var template =  MapColorMgr.Instance.Material;
            for (var i = 0; i < mSharedMaterials.Length; ++i)
            {
                var mat = mSharedMaterials[i];
                if (mat == null)
                {
                    continue;
                }
                var newMat = new Material(template);
                newMat.CopyPropertiesFromMaterial(mat);
                newMat.renderQueue = mat.renderQueue + 1;

                bool isWater = GetComponent<SmartWaterM2>() != null;

                if (isWater)
                {
                    newMat.mainTexture = null;
                }

                materialCache.Fade[i] = newMat;
            }
        }

        mFadeMaterials = materialCache.Fade;
    }

    /// <summary>
    /// Unity calls this before the object is rendered. Because cached clones can be shared between
    /// instances, each instance rewrites the stencil value and tint into them just before its own
    /// draw.
    /// </summary>
    private void OnWillRenderObject()
    {
        if (mMaterialTags == null || mClonedMaterials == null)
        {
            return;
        }
        var materials = mClonedMaterials;
        for (var i = 0; i < mMaterialTags.Length; ++i)
        {
            var mat = materials[i];
            if (mat == null)
            {
                continue;
            }
            var tag = mMaterialTags[i];
            if (tag.HasStencilRef)
            {
                mat.SetInt(mStencilRefPropertyId, mStencilRef);
            }
            // The tint multiplies per channel. For example, an original of (1, 0.5, 0.5, 1) times
            // a tint of (0.5, 1, 1, 1) gives (0.5, 0.5, 0.5, 1).
            mat.color = tag.OrgColor * mColor;
        }
    }

    /// <summary>
    /// Adds one extra draw per submesh with its fade material on the Default layer, only while some
    /// camera sees the renderer. It draws the smaller of the submesh and material counts: 3
    /// submeshes with 2 materials draw submeshes 0 and 1.
    /// </summary>
    public void DrawFadeMesh(Color color)
    {
        if (mMesh == null || mRenderer == null || mRenderer.isVisible == false)
        {
            return;
        }

        EnsureFadeMaterials();

        for (int i = 0, count = Mathf.Min(mMesh.subMeshCount, mFadeMaterials.Length); i < count; i++) // NOTE: subMeshCount와 mat 개수가 다를 수 있다.
        {
            var fadeMat = mFadeMaterials[i];
            if (fadeMat == null)
            {
                continue;
            }
            // The color is written both to the shared fade material and to the property block
            // passed with this draw.
            fadeMat.color = color;
            if (mFadePropertyBlock == null) { mFadePropertyBlock = new MaterialPropertyBlock(); }
            mFadePropertyBlock.SetColor(mColorPropertyId, color);
            Graphics.DrawMesh(mMesh, mRenderer.localToWorldMatrix, fadeMat, (int)SceneLayer.Default, null, i, mFadePropertyBlock);
        }
    }

    /// <summary>
    /// Always reports the mesh as not culled; both arguments are ignored.
    /// </summary>
    public bool IsCulled(ShadowQuality graphicsQuality, Vector3 cameraPos)
    {
        return false;
    }

    public void SetVisible(bool visible)
    {
        if (mRenderer == null)
        {
            return;
        }

        // NOTE: 지형 타입인 경우 visible을 false로 리턴 시, PSC에서 Stencil Buffer에 문제가 발생한다.
        if (UseAlphaVisibility)
        {
            // Each material's alpha is stored when first hidden and restored when shown. Showing
            // while not hidden leaves the alphas as they are.
            var mat = mRenderer.materials;
            // Sized on the first call and reused after that.
            if (mOriginAlphas == null) { mOriginAlphas = new float[mat.Length]; }
            for (int i = 0; i < mat.Length; ++i)
            {
                if (visible == false)
                {
                    // Hiding twice keeps the first recorded value instead of storing 0, so an
                    // alpha of 0.8 hidden twice is still restored to 0.8.
                    if (mAlphaHidden == false) { mOriginAlphas[i] = mat[i].color.a; }
                    mat[i].color = new Color(mat[i].color.r, mat[i].color.g, mat[i].color.b, 0.0f);
                }
                else if (mAlphaHidden)
                {
                    mat[i].color = new Color(mat[i].color.r, mat[i].color.g, mat[i].color.b, mOriginAlphas[i]);
                }
            }
            mAlphaHidden = !visible;
            return;
        }

        mRenderer.enabled = visible;
    }
    private float[] mOriginAlphas = null;
    private bool mAlphaHidden;

    /// <summary>
    /// Recomputes the stencil value and re-selects materials. A mesh that is not unique switches to
    /// the cache array for the new silhouette state.
    /// </summary>
    public void SetProjectSilhouetteType(eProjectSilhouetteType type)
    {
        this.ProjectSilhouetteType = type;
        mStencilRef = ProjectSilhouette ? 1 : 0;

        RefreshClonedMaterials();
    }

    /// <summary>
    /// Re-evaluates an Automatic setting after Type or bounds have changed.
    /// </summary>
    public void RefreshProjectSilhouette()
    {
        SetProjectSilhouetteType(this.ProjectSilhouetteType);
    }

    /// <summary>
    /// Only stored here; OnWillRenderObject applies it at the next draw.
    /// </summary>
    public void SetColor(Color color)
    {
        mColor = color;
    }

    public void SetVarColor1(Color color)
    {
        mVarColor1 = color;
        this.ApplyVarColors();
    }

    public void SetVarColor2(Color color)
    {
        mVarColor2 = color;
        this.ApplyVarColors();
    }

    public void SetVarColor3(Color color)
    {
        mVarColor3 = color;
        this.ApplyVarColors();
    }

    public void SetVarColors(Color color1, Color color2)
    {
        mVarColor1 = color1;
        mVarColor2 = color2;
        this.ApplyVarColors();
    }

    public void SetVarColors(Color color1, Color color2, Color color3)
    {
        mVarColor1 = color1;
        mVarColor2 = color2;
        mVarColor3 = color3;
        this.ApplyVarColors();
    }

    /// <summary>
    /// Relies on the property block that OnEnable creates; all three var colors are written on
    /// every call.
    /// </summary>
    private void ApplyVarColors()
    {
        mMaterialPropertyBlock.SetColor(mVarColor1PropertyId, mVarColor1);
        mMaterialPropertyBlock.SetColor(mVarColor2PropertyId, mVarColor2);
        mMaterialPropertyBlock.SetColor(mVarColor3PropertyId, mVarColor3);

        if (mRenderer != null)
        {
            mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
        }
    }

    public void SetRendererLayer(SceneLayer layer)
    {
        if (mRenderer != null)
        {
            this.mRenderer.gameObject.layer = (int)layer;
        }
    }
}
