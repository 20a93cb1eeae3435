/*
 * Projects a baked terrain shadow from a TerrainShadowCamera onto this object's renderer, using a
 * material built from ShadowShader. Init creates that material once and hides the renderer.
 * BakeAndSetShadow renders the camera, computes the projection matrix and fills every submesh slot
 * with the shadow material, and HideShadow hides the renderer again. Before each render, the
 * texture, alpha and matrix are pushed to the cached materials.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class TerrainShadow : MonoBehaviour
{
    public TerrainShadowCamera ShadowCamera;
    public GameObject[] ExcludeList;
    public Shader ShadowShader;

    [Range(0, 1)]
    public float ShadowAlpha = 1f;

    private bool mDepthMode;
    private Renderer mRenderer;
    private Material mMaterial;
    private Material[] mRendererMaterials;
    private Matrix4x4 mProjectorMatrix;

    private static int mProjectorPropertyId;

    private void Awake()
    {
        if (mProjectorPropertyId == 0)
        {
            mProjectorPropertyId = Shader.PropertyToID("_CustomProjector");
        }

        Init();
    }

    /// <summary>
    /// Returns early once the renderer is cached, so repeated calls are cheap. It returns false
    /// only when the object has no Renderer.
    /// </summary>
    private bool Init()
    {
        if (mRenderer != null) return true;

        mRenderer = GetComponent<Renderer>();
        if (mRenderer == null) return false;

        // ShadowShader must be assigned. An unsupported shader is swapped for the fallback.
        if (!ShadowShader.isSupported)
        {
            ShadowShader = Shader.Find("M2 Shadow/Terrain Fallback");
        }

        mMaterial = new Material(ShadowShader);
        mMaterial.hideFlags = HideFlags.DontSave;
        mRenderer.enabled = false;
        mRenderer.sharedMaterial = mMaterial;
        // Cached for OnWillRenderObject.
        mRendererMaterials = mRenderer.sharedMaterials;

        // Excludes
        gameObject.SetActive(true);
        foreach (GameObject go in ExcludeList)
        {
            if (go == null) continue;


            // 콜라이더가 있으면, 리지드바디 추가? ㅠ_ㅠ 클릭되지 않도록.
            Collider collider = go.GetComponent<MeshCollider>();
            // Objects with a MeshCollider are skipped. For other colliders, the Rigidbody from
            // SafeGetComponent is made kinematic while the collider is briefly disabled.
            if (collider != null) continue;
            collider = go.GetComponent<Collider>();
            if (collider != null)
            {
                collider.enabled = false;
                var rigidbody = go.SafeGetComponent<Rigidbody>();
                rigidbody.isKinematic = true;
                collider.enabled = true;
            }
        }

        return true;
    }

    private void OnDestroy()
    {
        if (mMaterial != null)
        {
            // The material is created in Init, so this component destroys it.
            DestroyImmediate(mMaterial);
            mMaterial = null;
        }

        mRenderer = null;
    }

    private void OnWillRenderObject()
    {
        if (mRenderer == null || ShadowCamera == null)
        {
            return;
        }

        // Re-reads the materials when the first slot no longer matches the renderer's shared
        // material.
        if (mRendererMaterials == null || (mRendererMaterials.Length > 0 && mRendererMaterials[0] != mRenderer.sharedMaterial))
        {
            mRendererMaterials = mRenderer.sharedMaterials;
        }

        foreach (var mat in mRendererMaterials)
        {
            if (mat == null) continue;
            mat.mainTexture = ShadowCamera.ShadowTexture;
            mat.SetFloat("_Alpha", ShadowAlpha);
            mat.SetMatrix(mProjectorPropertyId, mProjectorMatrix);
        }
    }

    public void BakeAndSetShadow(int cullingMask)
    {
        Init();

        if (mRenderer == null || ShadowCamera == null)
        {
            return;
        }
        // The renderer is shown before the camera renders the shadow.
        mRenderer.enabled = true;
        ShadowCamera.Render(cullingMask, ExcludeList);

        mProjectorMatrix = CalcProjectorMatrix();
        var mat = mRenderer.sharedMaterial;
        mat.mainTexture = ShadowCamera.ShadowTexture;
        mat.SetFloat("_Alpha", ShadowAlpha);
        mat.SetMatrix(mProjectorPropertyId, mProjectorMatrix);

        // The _DEPTHMAP keyword follows the camera mode on every bake.
        mDepthMode = ShadowCamera.Mode == TerrainShadowCamera.ShadowMode.Depth;
        if (mDepthMode)
        {
            mat.EnableKeyword("_DEPTHMAP");
        }
        else
        {
            mat.DisableKeyword("_DEPTHMAP");
        }

        //--- 원래는 sharedMaterial만 체인지해도 됐는데...
        //--- submeshes가 >1이면 sharedMaterials를 강제로 batch optimization이 되면서
        //--- shadow 머터리얼로 체인지하여 그림자가 전체적으로 생기게 됨.
        //--- 이를 임시로 해결
        int submeshCount = mRenderer.sharedMaterials.Length;
        var materials = new Material[submeshCount];
        for (int i = 0; i < submeshCount; ++i)
        {
            materials[i] = mat;
        }
        mRenderer.sharedMaterials = materials;
        mRendererMaterials = materials;

        // Mesh info
        var mapMeshInfo = GetComponent<MapMeshInfo>();
        if (mapMeshInfo != null)
        {
            // MapMeshInfo is given the same array, so it also holds the shadow materials.
            mapMeshInfo.SharedMaterials = materials;
        }
    }

    public void HideShadow()
    {
        Init();

        if (mRenderer == null)
        {
            return;
        }

        mRenderer.enabled = false;
    }

    private Matrix4x4 CalcProjectorMatrix()
    {
        Matrix4x4 uvProjMatrix = ShadowCamera.UvProjectionMatrix;
        Matrix4x4 rendererLocalToWorld = mRenderer.localToWorldMatrix;

        // Maps object space to shadow texture space: local-to-world first, then the camera's UV
        // projection.
        Matrix4x4 shadowTexSpaceAdjustedM = uvProjMatrix * rendererLocalToWorld;

        return shadowTexSpaceAdjustedM;
    }

    public static bool CheckCasterLayer(GameObject go)
    {
        bool pass = true;

        // Passes when the object's layer bit lies in the fixed mask. Otherwise it logs an error
        // naming the object and returns false.
        int layerMask = 1 << go.layer;
        if ((layerMask & 12583936) == 0)
        {
            pass = false;
            Debug.LogErrorFormat(go, "[{0}] Terrain Shadow Layer is invalid. (3DEnvironment, 3DTownDecoMid, 3DTownDecoFar)", go.name);
        }

        return pass;
    }
}
