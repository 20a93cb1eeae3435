// Stand-in for the Mesh Baker plug-in (its enums are built here from the client's
// MeshBakerEnums.cs): the bake results (MB_AtlasesAndRects, MB2_TextureBakeResults), MB3_TextureBaker's
// material-to-rectangle unpacking, the render-texture atlas packer component, the texture combiner
// (gives each source material a rectangle of the atlases, laid side by side) and the single mesh
// combiner (merges the sources' meshes into one skinned mesh, with UVs moved into the atlas
// rectangles and the bones of every source). Nothing is drawn: the atlases are blank textures.
using System;
using System.Collections.Generic;
using UnityEngine;
using DigitalOpus.MB.Core;

namespace DigitalOpus.MB.Core
{
    /// <summary>The atlases of one bake and the rectangle each source material takes in them.</summary>
    public class MB_AtlasesAndRects
    {
        public Texture2D[] atlases;
        public Dictionary<Material, Rect> mat2rect_map = new Dictionary<Material, Rect>();
    }

    /// <summary>Component that packs atlases on the GPU; the stand-in packs nothing.</summary>
    public class M2AtlasPackerRenderTexture : MonoBehaviour
    {
    }
}

public class MB2_TextureBakeResults : ScriptableObject
{
    public MB_AtlasesAndRects[] combinedMaterialInfo;
    public bool doMultiMaterial;
    public Material resultMaterial;
    public Material[] resultMaterials;
    public bool fixOutOfBoundsUVs;

    /// <summary>The source materials, in the same order as prefabUVRects.</summary>
    public Material[] materials = new Material[0];
    public Rect[] prefabUVRects = new Rect[0];
}

public class MB3_TextureBaker
{
    /// <summary>
    /// Lists every source material of the bake, with its atlas rectangle, into
    /// results.materials and results.prefabUVRects.
    /// </summary>
    public static void unpackMat2RectMap(MB2_TextureBakeResults results)
    {
        var materials = new List<Material>();
        var rects = new List<Rect>();
        if (results.combinedMaterialInfo != null)
        {
            foreach (MB_AtlasesAndRects info in results.combinedMaterialInfo)
            {
                if (info == null || info.mat2rect_map == null)
                    continue;
                foreach (KeyValuePair<Material, Rect> kv in info.mat2rect_map)
                {
                    materials.Add(kv.Key);
                    rects.Add(kv.Value);
                }
            }
        }
        results.materials = materials.ToArray();
        results.prefabUVRects = rects.ToArray();
    }
}

namespace DigitalOpus.MB.Core
{
    /// <summary>A texture property of the atlases; a subclass may give the material each source is drawn with.</summary>
    public class M2ShaderTextureProperty
    {
        public string name;

        public M2ShaderTextureProperty(string n, bool norm)
        {
            name = n;
        }

        /// <summary>The material a source texture is drawn into the atlas with; null draws it as it is.</summary>
        public virtual Material GetCustomAtlasMaterial(M2TextureCombiner.MeshBakerMaterialTexture texInfo)
        {
            return null;
        }
    }

    /// <summary>
    /// Bakes the textures of the source objects' materials into one atlas per texture property:
    /// each distinct material gets a rectangle, its size that of its largest texture (after
    /// adjustTextureSize), packed in rows into the smallest atlas that holds them all.
    /// </summary>
    public class M2TextureCombiner
    {
        /// <summary>One source material's texture for one atlas property.</summary>
        public class MeshBakerMaterialTexture
        {
            public Material material;
            public Texture2D t;

            public MeshBakerMaterialTexture(Material mat, Texture2D tex)
            {
                material = mat;
                t = tex;
            }
        }

        /// <summary>The textures of one distinct source material, one per atlas property.</summary>
        public class MB_TexSet
        {
            public MeshBakerMaterialTexture[] ts;
            public Vector2 size;
        }

        public delegate Vector2 AdjustTextureSizeDelegate(Vector2 dim, List<MB_TexSet> distinctMaterialTextures, Texture2D tex);

        /// <summary>The size given to a source material that has no texture for any property.</summary>
        private const int BLANK_SIZE = 16;

        public MB2_LogLevel LOG_LEVEL = MB2_LogLevel.info;
        public int atlasPadding = 1;
        public int maxAtlasSize = 4096;
        public List<M2ShaderTextureProperty> customShaderPropNames = new List<M2ShaderTextureProperty>();
        public bool fixOutOfBoundsUVs;
        public bool mipmapEnabled = true;
        public int maxTilingBakeSize = 1024;
        public MB2_PackingAlgorithmEnum packingAlgorithm;
        public bool meshBakerTexturePackerForcePowerOfTwo = true;
        public bool resizePowerOfTwoTextures;
        public bool saveAtlasesAsAssets;
        public bool bakeEvenOneTexture;
        public AdjustTextureSizeDelegate adjustTextureSize;

        /// <summary>
        /// Fills resultAtlasesAndRects with the atlases and each material's rectangle (0..1) in
        /// them, and sets the atlases on resultMaterial. False when the objects have no material.
        /// The stand-in reports no progress and has no editor side.
        /// </summary>
        public bool CombineTexturesIntoAtlases(ProgressUpdateDelegate progressInfo, MB_AtlasesAndRects resultAtlasesAndRects, Material resultMaterial, List<GameObject> objsToMesh, List<Material> allowedMaterialsFilter, object editorMethods = null)
        {
            var materials = new List<Material>();
            foreach (GameObject go in objsToMesh)
            {
                Renderer r = go != null ? go.GetComponent<Renderer>() : null;
                if (r == null)
                    continue;
                foreach (Material m in r.sharedMaterials)
                    if (m != null && !materials.Contains(m) && (allowedMaterialsFilter == null || allowedMaterialsFilter.Contains(m)))
                        materials.Add(m);
            }
            if (materials.Count == 0)
            {
                if (LOG_LEVEL >= MB2_LogLevel.error)
                    Debug.LogError("No material to bake among the objects to combine.");
                return false;
            }

            List<M2ShaderTextureProperty> props = customShaderPropNames != null && customShaderPropNames.Count > 0
                ? customShaderPropNames : new List<M2ShaderTextureProperty> { new M2ShaderTextureProperty("_MainTex", false) };

            var sets = new List<MB_TexSet>();
            foreach (Material m in materials)
            {
                var set = new MB_TexSet { ts = new MeshBakerMaterialTexture[props.Count] };
                for (int p = 0; p < props.Count; p++)
                    set.ts[p] = new MeshBakerMaterialTexture(m, m.GetTexture(props[p].name) as Texture2D);
                sets.Add(set);
            }
            foreach (MB_TexSet set in sets)
            {
                Vector2 dim = Vector2.zero;
                foreach (MeshBakerMaterialTexture mt in set.ts)
                    if (mt.t != null)
                        dim = new Vector2(Mathf.Max(dim.x, mt.t.width), Mathf.Max(dim.y, mt.t.height));
                if (dim.x < 1f || dim.y < 1f)
                    dim = new Vector2(BLANK_SIZE, BLANK_SIZE);
                if (adjustTextureSize != null)
                    dim = adjustTextureSize(dim, sets, set.ts[0].t);
                set.size = new Vector2(Mathf.Max(1f, Mathf.Round(dim.x)), Mathf.Max(1f, Mathf.Round(dim.y)));
            }

            int width, height;
            Rect[] rects = Pack(sets, out width, out height);

            resultAtlasesAndRects.atlases = new Texture2D[props.Count];
            for (int p = 0; p < props.Count; p++)
            {
                // Each source would be drawn with its property's material; nothing is drawn.
                foreach (MB_TexSet set in sets)
                    props[p].GetCustomAtlasMaterial(set.ts[p]);
                Texture2D atlas = new Texture2D(width, height, TextureFormat.RGBA32, mipmapEnabled);
                atlas.name = "Atlas" + props[p].name;
                resultAtlasesAndRects.atlases[p] = atlas;
                if (resultMaterial != null)
                    resultMaterial.SetTexture(props[p].name, atlas);
            }

            resultAtlasesAndRects.mat2rect_map.Clear();
            for (int i = 0; i < sets.Count; i++)
            {
                Rect r = rects[i];
                resultAtlasesAndRects.mat2rect_map[materials[i]] = new Rect(r.x / width, r.y / height, r.width / width, r.height / height);
            }
            return true;
        }

        /// <summary>Lays the sets' rectangles (in pixels, padded by atlasPadding) side by side in one row.</summary>
        private Rect[] Pack(List<MB_TexSet> sets, out int width, out int height)
        {
            var rects = new Rect[sets.Count];
            int pad = Mathf.Max(0, atlasPadding);
            width = 0;
            height = 0;
            for (int i = 0; i < rects.Length; i++)
            {
                Vector2 s = sets[i].size;
                rects[i] = new Rect(width + pad, pad, s.x, s.y);
                width += (int)s.x + pad * 2;
                height = Mathf.Max(height, (int)s.y + pad * 2);
            }
            return rects;
        }
    }

    /// <summary>
    /// Merges the meshes of the added objects into one skinned mesh on a child of resultSceneObject,
    /// keeping each source's bones and bind poses (a plain mesh source is bound to its own
    /// transform). UVs are moved into each material's rectangle of textureBakeResults.
    /// </summary>
    public class M2MeshCombinerSingle
    {
        public MB_RenderType renderType;
        public MB2_LightmapOptions lightmapOption;
        public bool doNorm = true;
        public bool doTan = true;
        public bool doUV = true;
        public bool doUV3;
        public bool doUV4;
        public bool doCol;
        public MB2_TextureBakeResults textureBakeResults;
        public GameObject resultSceneObject;
        public Renderer targetRenderer;

        private readonly List<GameObject> objsInCombinedMesh = new List<GameObject>();

        public bool AddDeleteGameObjects(GameObject[] gos, GameObject[] deleteGOs, bool disableRendererInSource)
        {
            if (deleteGOs != null)
                foreach (GameObject go in deleteGOs)
                    objsInCombinedMesh.Remove(go);
            if (gos != null)
            {
                foreach (GameObject go in gos)
                {
                    if (go == null || objsInCombinedMesh.Contains(go))
                        continue;
                    objsInCombinedMesh.Add(go);
                    Renderer r = go.GetComponent<Renderer>();
                    if (disableRendererInSource && r != null)
                        r.enabled = false;
                }
            }
            return true;
        }

        /// <summary>Builds the combined mesh of the objects added so far into a skinned targetRenderer.</summary>
        public void Apply()
        {
            if (resultSceneObject == null)
                resultSceneObject = new GameObject("CombinedMesh");
            if (targetRenderer == null)
            {
                GameObject go = new GameObject("CombinedMesh-mesh", typeof(SkinnedMeshRenderer));
                go.transform.parent = resultSceneObject.transform;
                targetRenderer = go.GetComponent<Renderer>();
            }

            var verts = new List<Vector3>();
            var uv0 = new List<Vector2>();
            var weights = new List<BoneWeight>();
            var tris = new List<int>();
            var bones = new List<Transform>();
            var bindposes = new List<Matrix4x4>();

            foreach (GameObject go in objsInCombinedMesh)
            {
                Renderer r = go != null ? go.GetComponent<Renderer>() : null;
                SkinnedMeshRenderer smr = r as SkinnedMeshRenderer;
                MeshFilter mf = r != null ? go.GetComponent<MeshFilter>() : null;
                Mesh m = smr != null ? smr.sharedMesh : mf != null ? mf.sharedMesh : null;
                if (m == null)
                    continue;

                int offset = verts.Count;
                int n = m.vertexCount;
                bool ownBones = smr != null && smr.bones.Length > 0;
                Transform[] srcBones = ownBones ? smr.bones : new[] { r.transform };
                Matrix4x4[] srcBindposes = ownBones ? m.bindposes : new[] { Matrix4x4.identity };
                int[] boneIndex = new int[srcBones.Length];
                for (int b = 0; b < srcBones.Length; b++)
                {
                    Matrix4x4 bind = b < srcBindposes.Length ? srcBindposes[b] : Matrix4x4.identity;
                    int j = 0;
                    while (j < bones.Count && !(bones[j] == srcBones[b] && bindposes[j] == bind))
                        j++;
                    if (j == bones.Count)
                    {
                        bones.Add(srcBones[b]);
                        bindposes.Add(bind);
                    }
                    boneIndex[b] = j;
                }

                verts.AddRange(m.vertices);
                BoneWeight[] w = m.boneWeights;
                for (int i = 0; i < n; i++)
                {
                    if (!ownBones || i >= w.Length)
                    {
                        weights.Add(new BoneWeight { boneIndex0 = boneIndex[0], weight0 = 1f });
                        continue;
                    }
                    BoneWeight bw = w[i];
                    bw.boneIndex0 = boneIndex[Mathf.Clamp(bw.boneIndex0, 0, boneIndex.Length - 1)];
                    bw.boneIndex1 = boneIndex[Mathf.Clamp(bw.boneIndex1, 0, boneIndex.Length - 1)];
                    bw.boneIndex2 = boneIndex[Mathf.Clamp(bw.boneIndex2, 0, boneIndex.Length - 1)];
                    bw.boneIndex3 = boneIndex[Mathf.Clamp(bw.boneIndex3, 0, boneIndex.Length - 1)];
                    weights.Add(bw);
                }

                // Each vertex takes the atlas rectangle of the first submesh (material) that uses it.
                Vector2[] uv = m.uv;
                Material[] mats = r.sharedMaterials;
                var vertexRect = new Rect?[n];
                for (int sub = 0; sub < m.subMeshCount; sub++)
                {
                    Rect rect = AtlasRect(sub < mats.Length ? mats[sub] : null);
                    foreach (int index in m.GetTriangles(sub))
                    {
                        if (vertexRect[index] == null)
                            vertexRect[index] = rect;
                        tris.Add(offset + index);
                    }
                }
                for (int i = 0; i < n; i++)
                {
                    Vector2 t = i < uv.Length ? uv[i] : Vector2.zero;
                    Rect rect = vertexRect[i] ?? new Rect(0f, 0f, 1f, 1f);
                    uv0.Add(new Vector2(rect.x + t.x * rect.width, rect.y + t.y * rect.height));
                }
            }

            var mesh = new Mesh();
            mesh.name = "CombinedMesh";
            mesh.vertices = verts.ToArray();
            mesh.uv = uv0.ToArray();
            mesh.triangles = tris.ToArray();
            mesh.boneWeights = weights.ToArray();
            mesh.bindposes = bindposes.ToArray();
            mesh.RecalculateBounds();

            SkinnedMeshRenderer target = (SkinnedMeshRenderer)targetRenderer;
            target.sharedMaterial = textureBakeResults != null ? textureBakeResults.resultMaterial : null;
            target.sharedMesh = mesh;
            target.bones = bones.ToArray();
        }

        /// <summary>The rectangle a material takes in the atlases; the whole texture when it was not baked.</summary>
        private Rect AtlasRect(Material mat)
        {
            if (textureBakeResults != null && mat != null)
            {
                int i = Array.IndexOf(textureBakeResults.materials, mat);
                if (i >= 0 && i < textureBakeResults.prefabUVRects.Length)
                    return textureBakeResults.prefabUVRects[i];
            }
            return new Rect(0f, 0f, 1f, 1f);
        }
    }
}
