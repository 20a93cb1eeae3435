using UnityEngine;
using System.Collections.Generic;

public class MapColorMgr : MonoBehaviour
{
    /// <summary>
    /// _GLOBALBLEND_OFF Shader에서 사용하는 property name
    /// </summary>
    public const string GLOBAL_BLEND_PROPERTY_NAME = "_GlobalBlend";

    /// <summary>
    /// 플레이어의 blend 전역값에 대한 property name
    /// </summary>
    public const string GLOBAL_BLEND_COLOR_PROPERTY_NAME = "_GlobalBlendColor";

    /// <summary>
    /// _GLOBALBLEND_ON shader keyword
    /// </summary>
    public const string GLOBAL_BLEND_KEYWORD = "_GLOBAL_BLEND_ON";

    /// <summary>
    /// _GLOBALBLEND_OFF shader keyword
    /// </summary>
    public const string GLOBAL_BLEND_OFF_KEYWORD = "_GLOBAL_BLEND_OFF";

    private static MapColorMgr mInstance;
    public static MapColorMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                // Falls back to creating a persistent host object only when no MapColorMgr exists
                // in the scene.
                mInstance = GameObject.FindObjectOfType(typeof(MapColorMgr)) as MapColorMgr;
                if (mInstance == null)
                {
                    GameObject manager = new GameObject("_MapColorMgr");
                    GameObject.DontDestroyOnLoad(manager);
                    mInstance = manager.AddComponent<MapColorMgr>();
                }
            }

            return mInstance;
        }
    }

    private Color mMaterialColor;
    private Color mMaterialSourceColor;
    private Color mMaterialTargetColor;

    private Material mMaterial = null;
    public Material Material { get { return mMaterial; } }

    // @해당 Mgr에 의해 Blend 효과가 발생하고 있는 상태
    public bool Changed { get; private set; }

    // @Blend 효과가 발생하고 있거나 Change에서 원래 상태로 돌아가고 있는 진행상태
    public bool Changing { get { return Changed || !mLerpFinished; } }

    public Material mSkyboxMaterial;
    public Mesh mScreenQuad;

    public bool HideMapAfterFadeOut;
    private bool mMapHidden;    // Fadeout후 안갤 일시 hide 작업이 되었는가?

    #region Lerp
    private float mLerpDuration;       // lerp가 끝나는 시간 (기간)
    private float mLerpTimer;          // 타이머
    private bool mLerpFinished;        // lerp가 끝났는가?
    #endregion

    private bool mPrevChanging;

    private List<IVisibilityControllable> mHidableObjects = new List<IVisibilityControllable>();

    List<MapMeshInfo> mFadeMapMeshes = new List<MapMeshInfo>(10); // MapMeshRenderer Prefab별도로 그릴 별도의 물체들

    private static int mGlobalBlendColorPropertyId = 0;

    /// <summary>
    /// GlobalblendColor property의 id값을 반환
    /// </summary>
    public static int GlobalBlendColorPropertyId
    {
        get { return mGlobalBlendColorPropertyId; }
    }

    void Awake()
    {
        mLerpDuration = 0;
        mLerpTimer = 0;
        mLerpFinished = true;

        mPrevChanging = false;

        Changed = false;

        mMaterialColor = Color.clear;
        mMaterialSourceColor = mMaterialColor;
        mMaterialTargetColor = mMaterialColor;

        Material mapColorMat = ResourceMgr.LoadMaterial("ETC_MAT@MapColor", false);
        mMaterial = new Material(mapColorMat);
        mMaterial.hideFlags = HideFlags.DontSave;

        mSkyboxMaterial = new Material(mapColorMat);
        mSkyboxMaterial.hideFlags = HideFlags.DontSave;
        // Queue 2501 puts the sky quad just after the geometry queues, so opaque map meshes are
        // drawn first and then covered by the fade.
        mSkyboxMaterial.renderQueue = 2501;

        mScreenQuad = new Mesh();

        // The quad spans -10..10 at z = -1 in camera space; LateUpdate scales it by 95% of the far
        // clip plane so it sits just inside the far plane.
        mScreenQuad.vertices = new Vector3[]{
            new Vector3(-10, -10, -1f), new Vector3(10, -10, -1f),
            new Vector3(-10, 10, -1), new Vector3(10, 10, -1)};

        mScreenQuad.uv = new Vector2[]{
            new Vector2(0, 0), new Vector2(1, 0),
            new Vector2(0,1), new Vector2(1,1)};

        // Both triangles share the 1-2 edge; the winding order decides which side faces the
        // camera.
        mScreenQuad.triangles = new int[]{
            0, 2, 1,		//	1st Triangle
		    1, 2, 3};		//	2nd Triangle

        mScreenQuad.RecalculateBounds();

        // Cached once so LateUpdate can set the global colour by id instead of by string every
        // frame.
        mGlobalBlendColorPropertyId = Shader.PropertyToID(GLOBAL_BLEND_COLOR_PROPERTY_NAME);
    }

    void OnDestroy()
    {
        GameObject.DestroyImmediate(mMaterial);
        GameObject.DestroyImmediate(mSkyboxMaterial);

        mMaterial = null;
        mSkyboxMaterial = null;
    }

    void LateUpdate()
    {
        if (!mLerpFinished)
        {
            mLerpTimer += Time.deltaTime;

            // Snapping to the exact target avoids ending a few percent short when the last frame
            // overshoots the duration; a zero duration lands here on the first frame.
            if (mLerpTimer >= mLerpDuration)
            {
                mMaterialColor = mMaterialTargetColor;
                mLerpFinished = true;

                // Only a fade in (Changed true) hides the map; a StopFade run back to clear never
                // does.
                if (HideMapAfterFadeOut && Changed)
                {
                    Hide();
                }
            }
            else
            {
                /* 
                 * 올바른 Color Lerp방법.
                 * 
                 * 23, 253, 111 -> 222 222 222
                 * 곱셈을 누적시켜,
                 * r = 23 / 255 * 222 / 255 ... -> 제곱이 됨.
                 * Lerp를 이용해서 목표값에 도달하게끔 수정
                 */
                float t = mLerpTimer / mLerpDuration;
                // t is in [0,1) here, e.g. 0.3s into a 1.2s fade gives t = 0.25, a quarter of the
                // way from source to target.
                mMaterialColor = Color.Lerp(mMaterialSourceColor, mMaterialTargetColor, t);
            }

            mMaterial.color = mMaterialColor;
            mSkyboxMaterial.color = mMaterialColor;
        }

        // Changing stays true while a StopFade is still fading back, so the quad and global colour
        // keep drawing until the clear colour is reached.
        bool changing = Changing;
        if (changing)
        {
            Camera camera = Camera.main;
            if (camera != null)
            {
                Matrix4x4 localSpace = Matrix4x4.Scale(Vector3.one * (camera.farClipPlane * 0.95f));
                // Scaling before the camera transform keeps the quad facing the camera at a fixed
                // depth, whatever the camera's position.
                localSpace = camera.cameraToWorldMatrix * localSpace;

                Graphics.DrawMesh(mScreenQuad, localSpace, mSkyboxMaterial, 0);
            }

            for (int i = 0; i < mFadeMapMeshes.Count; ++i)
            {
                // Meshes that can't use the global blend keyword get the fade colour drawn on them
                // separately.
                if (mFadeMapMeshes[i].IgnoreHide == false)
                    mFadeMapMeshes[i].DrawFadeMesh(mMaterialColor);
            }

            //Change Mgr가 시작될 때, 한번만 keyword를 적용하도록 한다.
            if (!mPrevChanging)
                Shader.EnableKeyword(GLOBAL_BLEND_KEYWORD);

            //_GLOBALBLEND shader에서 적용할 blend값을 설정한다.
            Shader.SetGlobalColor(mGlobalBlendColorPropertyId, mMaterialColor);
        }
        else
        {
            //Change Mgr가 종료될 때, 한번만 keyword를 비활성하도록 한다.
            //변경 mgr가 처리되지 않는 상황이면 keyword가 사용되지 않으므로 keyword 비활성화는 할 필요가 없다.
            if (mPrevChanging)
                Shader.DisableKeyword(GLOBAL_BLEND_KEYWORD);
        }

        // Keeps the keyword enable/disable to the frame where the state flips.
        mPrevChanging = changing;
    }

    /// <summary>
    /// 다른 ResetGlobalBlend()와 달리 월드 체인지시 호출된다.
    /// </summary>
    public void Reset()
    {
        ResetGlobalBlend();

        // The hidden-object lists are cleared only on an actual level change, since registered
        // objects belong to the old world.
        if (WorldMgr.Instance.IsLoadLevelChanged)
        {
            mHidableObjects.Clear();
            mFadeMapMeshes.Clear();
        }
    }

    /// <summary>
    /// 이 함수가 호출되면 GlobalBlendMgr의 원래 모습으로 돌아가는데
    /// 그 기준점으로 사용된다.
    /// 호출시기는 주로 CS_GOTO 등의 패킷을 받을 때, 호출한다.
    /// </summary>
    public void ResetGlobalBlend()
    {
        mLerpDuration = 0;
        mLerpTimer = 0;
        mLerpFinished = true;

        mPrevChanging = false;

        Changed = false;

        mMaterialColor = Color.clear;

        // Set directly here because mPrevChanging was just cleared, so LateUpdate will no longer
        // disable the keyword itself.
        Shader.DisableKeyword(GLOBAL_BLEND_KEYWORD);
        Shader.SetGlobalColor(mGlobalBlendColorPropertyId, Color.clear);

        Changed = false;
        mLerpFinished = true;

        UnHide();
    }

    /// <summary>
    /// Map색 변경시에 가려져야 할 대상 object를 등록
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public bool Register(HideOnFadeOut obj)
    {
        if (obj == null || mHidableObjects.Contains(obj)) return false;

        // Objects registered while the map is already hidden start hidden too, matching the rest.
        obj.IsForcedInvisible = mMapHidden;

        mHidableObjects.Add(obj);

        return true;
    }

    public void RegisterMapMeshInfo(MapMeshInfo mapMesh)
    {
        if (mapMesh == null || mHidableObjects.Contains(mapMesh)) return;

        mapMesh.IsForcedInvisible = mMapHidden;
        mHidableObjects.Add(mapMesh);

        // Only meshes without global blend support are drawn by hand in LateUpdate; all are still
        // hidden and shown.
        if (mapMesh.GlobalBlendAvailable == false)
            mFadeMapMeshes.Add(mapMesh);
    }

    public void Unregister(IVisibilityControllable obj)
    {
        mHidableObjects.Remove(obj);
    }

    /// <summary>
    /// Object가 페이드되는 시작점
    /// </summary>
    /// <param name="color"></param>
    /// <param name="duration"> 초(sec) 단위 </param>
    public void StartFade(Color color, float duration)
    {
        // Starting from the current colour lets a new fade pick up mid-fade without a jump.
        mMaterialSourceColor = mMaterialColor;
        mMaterialTargetColor = color;

        mLerpDuration = duration;
        mLerpTimer = 0;
        mLerpFinished = false;

        Changed = true;
    }

    public void StopFade(float duration)
    {
        mMaterialSourceColor = mMaterialColor;
        mMaterialTargetColor = Color.clear;

        mLerpDuration = duration;
        mLerpTimer = 0;
        mLerpFinished = false;

        // The map is shown at once, before the colour has faded back to clear.
        Changed = false;
        UnHide();
    }

    private void Hide()
    {
        for (int i = 0; i < mHidableObjects.Count; i++)
            mHidableObjects[i].IsForcedInvisible = true;

        mMapHidden = true;

        // Fog is switched off with the map hidden and only back on by UnHide; the shown code never
        // reads its earlier value.
        RenderSettings.fog = false;
    }

    private void UnHide()
    {
        // Guarded so an unhidden map doesn't force every object visible or turn fog on.
        if (mMapHidden)
        {
            for (int i = 0; i < mHidableObjects.Count; i++)
                mHidableObjects[i].IsForcedInvisible = false;

            mMapHidden = false;

            RenderSettings.fog = true;
        }
    }
}
