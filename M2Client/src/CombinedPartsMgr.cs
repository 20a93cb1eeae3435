/*
 * Merges a character's renderer parts into one skinned mesh with one atlased material, and
 * recycles the results. GetCombinedParts first looks in a pool keyed by materials and meshes. On a
 * miss it gets an atlas from CombineMaterials (cached per material set), then a merged renderer
 * from CombineMeshes (cached per material-and-mesh set). On every path bones are rebound by name
 * to the caller's bone map. ReleaseCombinedParts parks an instance in its pool under this object,
 * and ClearAll destroys pooled objects and empties the caches. Instance creates the persistent
 * host and runs Init, which configures the atlas combiner, so callers go through Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using DigitalOpus.MB.Core;
using System.Linq;
using System;

public class CombinedPartsMgr : MonoBehaviour
{

    /// <summary>
    /// Custom atlas property for _MainTex. For each source material being baked, it copies that
    /// material's _VarTex, three variation colours and _ExMainColor onto the one bake material
    /// given at construction and returns that material.
    /// </summary>
    public class MainTexProperty : M2ShaderTextureProperty
    {
        private Material material;

        /// <summary>
        /// Property ids are shared by all instances and resolved on first use; a zero id is taken
        /// to mean not yet resolved.
        /// </summary>
        private static int varTexPropertyId;
        private static int varColor1PropertyId;
        private static int varColor2PropertyId;
        private static int varColor3PropertyId;
        private static int exMainColorPropertyId;

        public MainTexProperty(Material mtl, string n)
            : base(n, false)
        {
            this.material = mtl;
        }

        public override Material GetCustomAtlasMaterial(M2TextureCombiner.MeshBakerMaterialTexture texInfo)
        {
            if (varTexPropertyId == 0)
            {
                varTexPropertyId    = Shader.PropertyToID("_VarTex");
                varColor1PropertyId = Shader.PropertyToID("_VarColor1");
                varColor2PropertyId = Shader.PropertyToID("_VarColor2");
                varColor3PropertyId = Shader.PropertyToID("_VarColor3");
                exMainColorPropertyId = Shader.PropertyToID("_ExMainColor");
            }

            Material mat = texInfo.material;
            // The third arguments are the fallbacks when the source material lacks a value: no
            // texture, black colours, and 2 for _ExMainColor.
            material.SetTexture(varTexPropertyId,    GraphicUtil.GetTexture(mat, varTexPropertyId, null));
            material.SetColor(varColor1PropertyId,   GraphicUtil.GetColor(mat, varColor1PropertyId, Color.black));
            material.SetColor(varColor2PropertyId,   GraphicUtil.GetColor(mat, varColor2PropertyId, Color.black));
            material.SetColor(varColor3PropertyId,   GraphicUtil.GetColor(mat, varColor3PropertyId, Color.black));
            material.SetFloat(exMainColorPropertyId, GraphicUtil.GetFloat(mat, exMainColorPropertyId, 2f));

            return material;
        }

    }

        
    /// <summary>
    /// Custom atlas property for _ParamTex. It copies _Shininess and a scaled _CubeIntensity from
    /// each source material onto its bake material.
    /// </summary>
    public class ParamTexProperty : M2ShaderTextureProperty
    {
        private Material material;

        private static int shininessPropertyId;
        private static int cubeIntensityPropertyId;
        private static int cubeTexPropertyId;

        public ParamTexProperty(Material mtl, string n)
            : base(n, false)
        {
            this.material = mtl;
        }

        public override Material GetCustomAtlasMaterial(M2TextureCombiner.MeshBakerMaterialTexture texInfo)
        {
            if (shininessPropertyId == 0)
            {
                shininessPropertyId     = Shader.PropertyToID("_Shininess");
                cubeIntensityPropertyId = Shader.PropertyToID("_CubeIntensity");
                cubeTexPropertyId       = Shader.PropertyToID("_CubeTex");
            }

            Material mat = texInfo.material;
            material.SetFloat(shininessPropertyId, GraphicUtil.GetFloat(mat, shininessPropertyId, 0));
            // Cube intensity is scaled by the cube texture's name. For example, intensity 0.8 with
            // a cube texture named "HairCube" gives 0.4, a "face" name gives 0.04, and no cube
            // texture gives 0.
            material.SetFloat(cubeIntensityPropertyId, GraphicUtil.GetFloat(mat, cubeIntensityPropertyId, 0) * GetCubeIntensityFactor(GraphicUtil.GetTexture(mat, cubeTexPropertyId, null)));
            return material;
        }

        private float GetCubeIntensityFactor(Texture tex)
        {
            if (tex == null)
            {
                return 0;
            }

            // Matching is a case-insensitive substring search, and hair is checked first, so a
            // name containing both words gets 0.5.
            bool isHair = tex.name.IndexOf ("hair", StringComparison.OrdinalIgnoreCase) >= 0;
            if (isHair)
                return 0.5f;

            bool isFace = tex.name.IndexOf ("face", StringComparison.OrdinalIgnoreCase) >= 0;
            if (isFace)
                return 0.05f;

            return 1f;
        }
    }    


    /// <summary>
    /// Key for the atlas cache. It compares only materials and variation colours, so part sets with
    /// equal materials but different meshes share one atlas.
    /// </summary>
    private struct MaterialCacheKey : IEquatable<MaterialCacheKey>
    {

        private RendererTag[] mParts;

        private int mHashCode;

        public MaterialCacheKey(RendererTag[] parts)
        {
            mParts   = parts;
            // The hash is computed once here and returned unchanged by GetHashCode.
            mHashCode = CombinedPartsMgr.GetKeyHashCode(mParts, true, false);
        }

        
        public override int GetHashCode()
        {
            return mHashCode;
        }

        public bool Equals(MaterialCacheKey rhs)
        {
            return CombinedPartsMgr.KeyEquals(mParts, rhs.mParts, true, false);
        }

    }

    /// <summary>
    /// Key for the merged-mesh cache. It compares meshes and materials, because the merged UVs are
    /// laid out for one atlas.
    /// </summary>
    private struct MeshCacheKey : IEquatable<MeshCacheKey>
    {

        private RendererTag[] mParts;

        private int mHashCode;

        public MeshCacheKey(RendererTag[] parts)
        {
            mParts   = parts;
            mHashCode = CombinedPartsMgr.GetKeyHashCode(mParts, true, true);
        }

        
        public override int GetHashCode()
        {
            return mHashCode;
        }

        public bool Equals(MeshCacheKey rhs)
        {
            return CombinedPartsMgr.KeyEquals(mParts, rhs.mParts, true, true);
        }

    }

    /// <summary>
    /// Pool key, built on the same criteria as MeshCacheKey, so a pooled instance matches only when
    /// both materials and meshes are equal.
    /// </summary>
    private struct PoolKey : IEquatable<PoolKey>
    {

        private RendererTag[] mParts;

        private int mHashCode;

        public PoolKey(RendererTag[] parts)
        {
            mParts = parts;
            mHashCode = CombinedPartsMgr.GetKeyHashCode(mParts, true, true);
        }

        public override int GetHashCode()
        {
            return mHashCode;
        }

        public bool Equals(PoolKey rhs)
        {
            return CombinedPartsMgr.KeyEquals(mParts, rhs.mParts, true, true);
        }

    }

    /// <summary>
    /// A mesh paired with the names of its bones, so it can be bound to any skeleton through
    /// RetargetBones.
    /// </summary>
    private struct MeshInfo
    {

        public Mesh Mesh;

        public string[] BoneNames;

        public MeshInfo(SkinnedMeshRenderer smr)
        {
            Mesh = smr.sharedMesh;

            Transform[] bones = smr.bones;
            BoneNames = new string[bones.Length];
            for (int i = 0; i < bones.Length; i++)
            {
                // Interning lets repeated bone names across cached entries share one string.
                BoneNames[i] = string.Intern(bones[i].name);
            }
        }

    }


    private static CombinedPartsMgr mInstance;

    /// <summary>
    /// Get the singleton class instance
    /// </summary>
    public static CombinedPartsMgr Instance
    {
        get
        {
            // The first access creates the "_CombinedPartsMgr" object, runs Init and keeps the
            // object across scene loads.
            if (mInstance == null)
            {
                GameObject go = new GameObject("_CombinedPartsMgr");
                mInstance = go.AddComponent<CombinedPartsMgr>();
                mInstance.Init();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }

            return mInstance;
        }
    }

    private Shader mResultMaterialShader;

    private Material mMainTexMaterial;

    private Material mParamTexMaterial;

    /// <summary>
    /// One bake result per distinct material set.
    /// </summary>
    private Dictionary<MaterialCacheKey, MB2_TextureBakeResults>    mMaterialCaches = new Dictionary<MaterialCacheKey, MB2_TextureBakeResults>();

    /// <summary>
    /// Merged meshes built by the combiner, with their bone names, so a repeated part set skips
    /// mesh combining.
    /// </summary>
    private Dictionary<MeshCacheKey, MeshInfo>                      mMeshCaches     = new Dictionary<MeshCacheKey, MeshInfo>();

    /// <summary>
    /// Released instances awaiting reuse, grouped by material-and-mesh key.
    /// </summary>
    private Dictionary<PoolKey, List<CombinedParts>>                mPools          = new Dictionary<PoolKey, List<CombinedParts>>();

    private M2TextureCombiner                                       mTextureCombiner;

    /// <summary>
    /// XORs the hashes of each part's materials, variation colours and mesh, as selected by the
    /// flags. The result ignores order, and equal contributions cancel: two parts with identical
    /// materials add nothing together. KeyEquals decides actual equality.
    /// </summary>
    public static int GetKeyHashCode(RendererTag[] parts, bool useMaterial, bool useMesh)
    {
        int hashCode = 0;

        foreach (RendererTag r in parts)
        {
            if (useMaterial)
            {
                foreach (Material m in r.SharedMaterials)
                {
                    hashCode ^= m.GetHashCode();
                }

                hashCode ^= r.VarColor1.GetHashCode();
                hashCode ^= r.VarColor2.GetHashCode();
                hashCode ^= r.VarColor3.GetHashCode();
            }

            if (useMesh)
            {
                Mesh mesh = GraphicUtil.GetMesh(r.Renderer);
                // A part without a mesh adds nothing to the hash.
                if (mesh != null)
                {
                    hashCode ^= mesh.GetHashCode();
                }
            }
            
        }

        return hashCode;
    }
    public static bool KeyEquals(RendererTag[] lparts, RendererTag[] rparts, bool useMaterial, bool useMesh)
    {
        // Parts are compared in order, so the same parts in a different order make unequal keys
        // even though their hashes match.
        if (lparts.Length != rparts.Length)
        {
            return false;
        }
        
        for (int i = 0 ; i < lparts.Length ; i ++) 
        {
            RendererTag lp = lparts[i];
            RendererTag rp = rparts[i];

            if (useMaterial)
            {
                // Materials are compared position by position; parts with different material
                // counts are not equal.
                if (lp.SharedMaterials.Length != rp.SharedMaterials.Length)
                {
                    return false;
                }
                for (int j = 0; j < lp.SharedMaterials.Length; j++)
                {
                    if (!lp.SharedMaterials[j].Equals(rp.SharedMaterials[j]))
                    {
                        return false;
                    }
                }

                if (!lp.VarColor1.Equals(rp.VarColor1) || !lp.VarColor2.Equals(rp.VarColor2) || !lp.VarColor3.Equals(rp.VarColor3)) 
                {
                    return false;
                }
            }

            if (useMesh)
            {
                Mesh lm = GraphicUtil.GetMesh(lp.Renderer);
                Mesh rm = GraphicUtil.GetMesh(rp.Renderer);
                // When meshes are compared, a missing mesh on either side makes the keys unequal,
                // even if both are missing.
                if (lm == null || rm == null || !lm.Equals(rm))
                {
                    return false;
                }
            }
        }

        return true;
    }

    private void Init()
    {
        // The result material uses the combined specular shader. The two bake materials are owned
        // here and destroyed in OnDestroy.
        mResultMaterialShader = Shader.Find("Hidden/M2/Specular Combined");
        mMainTexMaterial      = new Material(Shader.Find("MeshBaker/MainTex"));
        mParamTexMaterial     = new Material(Shader.Find("MeshBaker/ParamTex"));

        // Three textures are atlased: _MainTex and _ParamTex through the custom properties above,
        // and _SpecTex as a plain property.
        List<M2ShaderTextureProperty> shaderProps = new List<M2ShaderTextureProperty>();
        shaderProps.Add(new MainTexProperty(mMainTexMaterial, "_MainTex"));
        shaderProps.Add(new M2ShaderTextureProperty("_SpecTex", false));
        shaderProps.Add(new ParamTexProperty(mParamTexMaterial, "_ParamTex"));

        mTextureCombiner = new M2TextureCombiner();
        mTextureCombiner.LOG_LEVEL = MB2_LogLevel.warn;
        // Atlases are unpadded, at most 4096 pixels, without mipmaps, packed by the fast packer
        // into power-of-two sizes and not saved as assets. AdjustTextureSize caps each source
        // texture.
        mTextureCombiner.atlasPadding              = 0;
        mTextureCombiner.maxAtlasSize              = 4096;
        mTextureCombiner.customShaderPropNames     = shaderProps;
        mTextureCombiner.fixOutOfBoundsUVs         = false;
        mTextureCombiner.mipmapEnabled             = false;
        mTextureCombiner.maxTilingBakeSize         = 1024;
        mTextureCombiner.packingAlgorithm          = MB2_PackingAlgorithmEnum.MeshBakerTexturePacker_Fast;
        mTextureCombiner.meshBakerTexturePackerForcePowerOfTwo  = true;
        mTextureCombiner.resizePowerOfTwoTextures  = false;
        mTextureCombiner.saveAtlasesAsAssets       = false;
        mTextureCombiner.bakeEvenOneTexture        = true;
        mTextureCombiner.adjustTextureSize         = AdjustTextureSize;


        // The render-texture packer component is fetched on this object and kept disabled.
        var atlasPackerRenderTexture = this.gameObject.SafeGetComponent<M2AtlasPackerRenderTexture>();
        atlasPackerRenderTexture.enabled = false;
    }

    /// <summary>
    /// Caps each source texture at 256 pixels per side. When there are more than four distinct
    /// textures, hair and face textures are capped at 128. For example, 512x1024 becomes 256x256,
    /// or 128x128 for a face texture among five.
    /// </summary>
    private Vector2 AdjustTextureSize(Vector2 dim, List<M2TextureCombiner.MB_TexSet> distinctMaterialTextures, Texture2D tex)
    {
        float limitSize = 256f;
        if (distinctMaterialTextures.Count > 4 && tex != null)
        {
            bool isHair = tex.name.IndexOf ("hair", StringComparison.OrdinalIgnoreCase) >= 0;
            bool isFace = tex.name.IndexOf ("face", StringComparison.OrdinalIgnoreCase) >= 0;
            if (isHair || isFace)
                limitSize = 128f;
        }

        dim.x = Mathf.Min(dim.x, limitSize);
        dim.y = Mathf.Min(dim.y, limitSize);

        return dim;
    }
        

    /// <summary>
    /// Called when the game object has been destroyed
    /// </summary>
    private void OnDestroy()
    {
        // Only the bake materials are destroyed here; cached atlases, meshes and pooled objects
        // are not touched by this method.
        Destroy(mMainTexMaterial);
        Destroy(mParamTexMaterial);
        mResultMaterialShader = null;
        mMainTexMaterial      = null;
        mParamTexMaterial     = null;
        mTextureCombiner      = null;
    }

    /// <summary>
    /// 获取一个组合部件组
    /// </summary>
    public CombinedParts GetCombinedParts(RendererTag[] parts, Dictionary<string, Transform> boneMap, bool enable = true)
    {
        if (parts == null || parts.Length == 0)
        {
            return null;
        }

        List<CombinedParts>  pool;
        CombinedParts        combined;

        PoolKey poolKey = new PoolKey(parts);
        // A pooled instance is reused only on a full material-and-mesh match. The last entry is
        // taken so removal is cheap.
        if (mPools.TryGetValue(poolKey, out pool) && pool.Count > 0)
        {
            int index = pool.Count-1;
            combined = pool[index];
            // The pooled renderer is kept as it is, so no mesh or material is rebuilt. Only its
            // bones are rebound to the new boneMap before it leaves the pool.
            combined.Init(parts, combined.Renderer, enable);

            MeshInfo meshInfo = GetPooledMeshInfo(parts, combined.Renderer);
            RetargetBones(combined.Renderer, meshInfo, boneMap);
            pool.RemoveAt(index);
        }
        else
        {
            // This can return null if atlasing fails, and then no combined parts are made.
            MB2_TextureBakeResults textureBakeResults = CombineMaterials(parts);
            if (textureBakeResults == null)
            {
                return null;
            }

            // On a miss, a new host object with a CombinedParts component receives the merged
            // renderer.
            GameObject parentGo = new GameObject("Combined Parts", typeof(CombinedParts));
            SkinnedMeshRenderer combinedSmr = CombineMeshes(textureBakeResults, parts, parentGo, boneMap);
            combined = parentGo.GetComponent<CombinedParts>();
            combined.Init(parts, combinedSmr, enable);
        }

        return combined;
    }

    /// <summary>
    /// 回收一个组合部件组
    /// </summary>
    public void ReleaseCombinedParts(CombinedParts combined)
    {
        if (combined == null)
        {
            return;
        }

        // The pool key is built from SrcParts before OnRelease runs. The instance is then parented
        // under this manager, keeping its local transform.
        PoolKey poolKey = new PoolKey(combined.SrcParts);
        combined.OnRelease();
        combined.transform.SetParent(this.transform, false);
        
        List<CombinedParts> pool;
        if (!mPools.TryGetValue(poolKey, out pool))
        {
            pool = new List<CombinedParts>();
            mPools.Add(poolKey, pool);
        }
        pool.Add(combined);
    }

    /// <summary>
    /// 清空组合部件组合数据
    /// </summary>
    public void ClearAll()
    {
        // Destroys every pooled object and empties all three dictionaries. Instances currently
        // handed out are not tracked here and are left alone.
        foreach(var kv in mPools)
        {
            foreach(CombinedParts combined in kv.Value)
            {
                Destroy(combined.gameObject);
            }
            kv.Value.Clear();
        }
        mPools.Clear();
        mMaterialCaches.Clear();
        mMeshCaches.Clear();
    }

    private MB2_TextureBakeResults CombineMaterials(RendererTag[] parts)
    {
        MB2_TextureBakeResults textureBakeResults;

        // A cached atlas is reused only after its material list is remapped by name to this part
        // set's materials. If any name is not found, the atlas is rebuilt and the cache entry is
        // overwritten.
        MaterialCacheKey key = new MaterialCacheKey(parts);
        if (mMaterialCaches.TryGetValue(key, out textureBakeResults)) 
        {
            bool success = RetargetMaterials(parts, textureBakeResults);
            if (!success)
            {
                textureBakeResults = null;
            }
        }

        if (textureBakeResults == null)
        {
            // The combiner reads each part's game object and fills mbAtlasRect[0] and
            // resultMaterial. A false result sends null back to GetCombinedParts, which then
            // builds nothing.
            List<GameObject> parentObjs = parts.Select(r => r.gameObject).ToList();

            Material resultMaterial = new Material(mResultMaterialShader);
            MB_AtlasesAndRects[] mbAtlasRect = new MB_AtlasesAndRects[1];
            mbAtlasRect[0] = new MB_AtlasesAndRects();

            if (!mTextureCombiner.CombineTexturesIntoAtlases(null, mbAtlasRect[0], resultMaterial, parentObjs, null, null))
            {
                return null;
            }

            textureBakeResults = ScriptableObject.CreateInstance<MB2_TextureBakeResults>();
            textureBakeResults.combinedMaterialInfo   = mbAtlasRect;
            textureBakeResults.doMultiMaterial        = false;
            textureBakeResults.resultMaterial         = resultMaterial;
            textureBakeResults.resultMaterials        = null;
            textureBakeResults.fixOutOfBoundsUVs      = mTextureCombiner.fixOutOfBoundsUVs;

            MB3_TextureBaker.unpackMat2RectMap(textureBakeResults);
            mMaterialCaches[key] = textureBakeResults;
        }

        return textureBakeResults;
    }

    /// <summary>
    /// For each material recorded in the bake result, finds a material with the same name on any
    /// part's renderer and swaps it in, taking the first match in part order. For example, a
    /// recorded "Body" becomes the first "Body" material found across the parts.
    /// </summary>
    private bool RetargetMaterials(RendererTag[] parts, MB2_TextureBakeResults textureBakeResults)
    {
        for (int i = 0; i < textureBakeResults.materials.Length; i++)
        {
            string materialName = textureBakeResults.materials[i].name;

            Material srcMaterial = null;
            foreach (RendererTag part in parts)
            {
                srcMaterial = Array.Find(part.Renderer.sharedMaterials, (Material m) => { return m.name == materialName;});
                if (srcMaterial != null)
                {
                    break;
                }
            }

            if (srcMaterial == null)
            {
                return false;
            }
            textureBakeResults.materials[i] = srcMaterial;
        }

        return true;
    }

    /// <summary>
    /// Gets the merged renderer in one of three ways: reuse a cached mesh, share a lone part's
    /// SkinnedMeshRenderer mesh, or run the mesh combiner. The first two create a child renderer,
    /// give it the mesh and the result material, and rebind bones from boneMap. In the third, the
    /// combiner writes its output under parentGo.
    /// </summary>
    private SkinnedMeshRenderer CombineMeshes(MB2_TextureBakeResults textureBakeResults, RendererTag[] parts, GameObject parentGo, Dictionary<string, Transform> boneMap)
    {
        SkinnedMeshRenderer combinedSmr;

        MeshInfo meshInfo;
        MeshCacheKey key = new MeshCacheKey(parts);
        if (mMeshCaches.TryGetValue(key, out meshInfo))
        {
            GameObject meshGo = new GameObject("mesh cached", typeof(SkinnedMeshRenderer));
            meshGo.transform.parent = parentGo.transform;
            combinedSmr = meshGo.GetComponent<SkinnedMeshRenderer>();
            combinedSmr.sharedMesh     = meshInfo.Mesh;
            combinedSmr.sharedMaterial = textureBakeResults.resultMaterial;

            RetargetBones(combinedSmr, meshInfo, boneMap);
        }
        else if (parts.Length == 1 && parts[0].Renderer is SkinnedMeshRenderer)
        {
            GameObject meshGo = new GameObject("mesh shared", typeof(SkinnedMeshRenderer));
            meshGo.transform.parent = parentGo.transform;
            
            combinedSmr = meshGo.GetComponent<SkinnedMeshRenderer>();
            SkinnedMeshRenderer sharedSmr = parts[0].Renderer as SkinnedMeshRenderer;
            // A single part that is not a SkinnedMeshRenderer goes through the combiner below.
            if (sharedSmr != null)
            {
                combinedSmr.sharedMesh     = sharedSmr.sharedMesh;
                combinedSmr.sharedMaterial = textureBakeResults.resultMaterial;

                meshInfo = new MeshInfo(sharedSmr);
                RetargetBones(combinedSmr, meshInfo, boneMap);
            }
        }
        else
        { 
            GameObject[] parentObjs = parts.Select(r => r.gameObject).ToArray();
            M2MeshCombinerSingle combiner = new M2MeshCombinerSingle();
            // The combined output keeps normals and the main UV set; tangents, colours, extra UV
            // sets and lightmap UVs are not produced.
            combiner.renderType         = MB_RenderType.skinnedMeshRenderer;
            combiner.lightmapOption     = MB2_LightmapOptions.ignore_UV2;
            combiner.doNorm             = true;
            combiner.doTan              = false;
            combiner.doUV               = true;
            combiner.doUV3              = false;
            combiner.doUV4              = false;
            combiner.doCol              = false;
            combiner.textureBakeResults = textureBakeResults;
            combiner.resultSceneObject  = parentGo;
            combiner.AddDeleteGameObjects(parentObjs, null, false);
            combiner.Apply();

            combinedSmr = combiner.targetRenderer as SkinnedMeshRenderer;

            // Only meshes built by the combiner are cached.
            mMeshCaches[key] = new MeshInfo(combinedSmr);
        }

        return combinedSmr;
    }

    /// <summary>
    /// Rebuilds the bone array in the mesh's bone order by looking up each name in boneMap. A name
    /// absent from boneMap leaves a null slot rather than failing.
    /// </summary>
    private void RetargetBones(SkinnedMeshRenderer smr, MeshInfo meshInfo, Dictionary<string, Transform> boneMap)
    {
        Transform[] bones = new Transform[meshInfo.BoneNames.Length];
        for (int i = 0; i < bones.Length; i++)
        {
            boneMap.TryGetValue(meshInfo.BoneNames[i], out bones[i]);
        }

        smr.bones = bones;
    }

    /// <summary>
    /// Tries three sources in order: the mesh cache entry when its mesh is the one the pooled
    /// renderer holds, then the lone source SkinnedMeshRenderer sharing that mesh, and finally the
    /// pooled renderer's own bones.
    /// </summary>
    private MeshInfo GetPooledMeshInfo(RendererTag[] parts, SkinnedMeshRenderer smr)
    {
        // Bone names come from the mesh cache or the source part, since the earlier skeleton may
        // be gone.
        MeshInfo meshInfo;
        if (mMeshCaches.TryGetValue(new MeshCacheKey(parts), out meshInfo) && meshInfo.Mesh == smr.sharedMesh)
        {
            return meshInfo;
        }
        SkinnedMeshRenderer srcSmr = parts[0].Renderer as SkinnedMeshRenderer;
        if (parts.Length == 1 && srcSmr != null && srcSmr.sharedMesh == smr.sharedMesh)
        {
            return new MeshInfo(srcSmr);
        }
        return new MeshInfo(smr);
    }
}
