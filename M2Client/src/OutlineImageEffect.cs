/*
 * Draws an outline around a chosen set of objects as a camera post effect. In OnPreCull it moves
 * those objects to layer 9 and renders only them through a hidden copy of this camera into a
 * temporary RenderTexture. OnRenderImage then passes that texture and the camera image to
 * GraphicUtil.RenderOutline, tinted by a Gradient cycling over Duration, and releases it. Both
 * callbacks share mOutlineRt and must run in that order each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class OutlineImageEffect : MonoBehaviour
{
    [Range(0f, 5f)] public float ExpandSize = 1f;                  // 아웃라인 확장 크기
    [Range(0f, 10f)] public float BlurSize = 1f;                   // 가우시안 블러 범위
    [Range(0, 2)] public int BlurDownsample = 1;                   // 가우시안 블러 다운 샘플
    [Range(0, 3)] public int BlurIterations = 1;                   // 가우시안 블러 반복 횟수
    public Gradient Gradient;
    public float Duration;                                         // 그라디언트 duration
    public bool Opaque;                                            // 이미지 투명도 반영 여부
    /// <summary>
    /// Parallel to mGameObjects: entry i is the layer object i had when GameObjects was assigned.
    /// </summary>
    private int[] mOrgLayers;
    private GameObject[] mGameObjects;
    private Camera mCamera;                                        // 이펙트 발생 대상 카메라
    private Camera mOutlineCamera;                                 // 아웃라인용 카메라
    private RenderTexture mOutlineRt;                              // 아웃라인 렌더텍스처
    /// <summary>
    /// Position within the gradient cycle, wrapped into [0, Duration).
    /// </summary>
    private float mTimer;

    public GameObject[] GameObjects
    {
        get
        {
            return mGameObjects;
        }
        // Snapshots each object's current layer, so assign this while the objects are on their
        // normal layers. A null entry keeps 0, and any later layer change is overwritten at the
        // next restore.
        set
        {
            mGameObjects = value;

            if (mGameObjects != null)
            {
                mOrgLayers = new int[mGameObjects.Length];

                for (int i = 0; i < mGameObjects.Length; ++i)
                {
                    var go = GameObjects[i];

                    if (go != null)
                    {
                        mOrgLayers[i] = go.layer;
                    }
                }
            }
            else
            {
                mOrgLayers = null;
            }
        }
    }

    /// <summary>
    /// Collects the GameObject of every Renderer under go, including go itself; an object with
    /// several renderers appears once per renderer.
    /// </summary>
    public void SetRecursive(GameObject go)
    {
        if (go == null)
        {
            GameObjects = null;
            return;
        }

        var renderers = go.GetComponentsInChildren<Renderer>();
        var gos = new GameObject[renderers.Length];

        for (int i = 0; i < gos.Length; ++i)
        {
            gos[i] = renderers[i].gameObject;
        }

        GameObjects = gos;
    }

    void OnEnable()
    {
        // get the camera on the same object as this script:
        mCamera = GetComponent<Camera>();
        mTimer = 0f;
    }

    /// <summary>
    /// 렌더 직전 외곽선 렌더용 Camera 에서 렌더해줌.
    /// </summary>
    /// <remarks>
    /// 이렇게 렌더링 한 후 OnRenderImage() 함수에서 처리.
    /// </remarks>
    void OnPreCull()
    {
        if (GameObjects == null || GameObjects.Length == 0)
        {
            return;
        }

        if (mCamera == null)
        {
            return;
        }

        // Created once, hidden and not saved, and disabled so it renders only through the explicit
        // Render call below.
        if (mOutlineCamera == null)
        {
            var go = new GameObject("Outline Camera");
            go.hideFlags = HideFlags.HideAndDontSave;

            mOutlineCamera = go.AddComponent<Camera>();
            mOutlineCamera.enabled = false;
        }

        // CopyFrom runs each frame so the copy tracks this camera's transform and projection. The
        // overrides must follow it, because CopyFrom would replace them.
        mOutlineCamera.CopyFrom(mCamera);
        mOutlineCamera.depthTextureMode = DepthTextureMode.Depth;
        mOutlineCamera.backgroundColor = Color.clear;
        mOutlineCamera.clearFlags = CameraClearFlags.SolidColor;
        // Mask 1 << 9 = 512 sees only layer 9, where the targets are moved just for this render.
        mOutlineCamera.cullingMask = (1 << 9);

        for (int i = 0; i < GameObjects.Length; ++i)
        {
            var go = GameObjects[i];

            if (go != null)
            {
                go.layer = 9;
            }
        }

        // Sized to the camera's pixel size with a 16-bit depth buffer; released in OnRenderImage.
        mOutlineRt = RenderTexture.GetTemporary(mCamera.pixelWidth, mCamera.pixelHeight, 16);
        mOutlineCamera.targetTexture = mOutlineRt;
        mOutlineCamera.Render();
        mOutlineCamera.targetTexture = null;

        // Layers are restored right after Render, before this camera culls, so the main image
        // draws the objects on their own layers.
        for (int i = 0; i < GameObjects.Length; ++i)
        {
            var go = GameObjects[i];

            if (go != null)
            {
                go.layer = mOrgLayers[i];
            }
        }

        // Example: Duration 2, mTimer 1.9, deltaTime 0.2 gives 2.1 % 2 = 0.1. A Duration of 0
        // keeps the timer at 0.
        mTimer = Duration > 0 ? (mTimer + Time.deltaTime) % Duration : 0;
    }

    /// <summary>
    /// 외곽선 셰이더 적용하여 이미지 렌더링
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // No outline texture this frame (no targets or no camera), so the image passes through
        // unchanged.
        if (mOutlineRt == null)
        {
            Graphics.Blit(source, destination);
            return;
        }

        var width = mOutlineRt.width;
        var height = mOutlineRt.height;
        var format = mOutlineRt.format;
        // The gradient is sampled at mTimer / Duration, in [0, 1), and white is used when no
        // Gradient is set.
        var color = Gradient != null ? Gradient.Evaluate(Duration > 0 ? mTimer / Duration : 0f) : Color.white;

        GraphicUtil.RenderOutline(source, mOutlineRt, destination, width, height, format, color, ExpandSize, BlurSize, BlurDownsample, BlurIterations, Opaque);
        RenderTexture.ReleaseTemporary(mOutlineRt);
        // Cleared so a later frame that skips OnPreCull does not reuse the released texture.
        mOutlineRt = null;
    }
}
