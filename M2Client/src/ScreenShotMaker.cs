/*
 * Freezes the current world view into a UI texture. When the component is enabled, it waits for
 * the end of the frame and renders the world-map camera or the world camera into a square
 * temporary render texture. It can blur that texture, shows it through ScreenShotUITexture and
 * then hides the live world. When the component is disabled, it releases the texture and shows the
 * world again, picking world map, town map or normal world. mRenderTexture carries the texture
 * between those two events. SetVisible and SetForceInvisible drive this enable/disable cycle.
 */
using UnityEngine;
using System.Collections;

public class ScreenShotMaker : MonoBehaviour
{
    public UIPanel Panel;
    public UITexture ScreenShotUITexture;
    [Range(0.0f, 10.0f)]
    public float Blurriness = 1.0f;
    [Range(1, 3)]
    public int BlurIterations = 1;
    public bool Blur = false;


    private RenderTexture mRenderTexture;
    private bool mGrab = false;

    private bool mVisible;
    private bool mForceInvisible;

    private void Awake()
    {
        // Hidden at start so the UI never shows an empty or stale texture before a capture has
        // run.
        ScreenShotUITexture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a square texture size from the screen height alone. For example, a 720-pixel-high
    /// screen gives 512 and a 1080-pixel one gives 1024. Width is ignored because the result is
    /// used for both sides.
    /// </summary>
    private int GetNerastPOT()
    {
        float h = Screen.height;

        if (h <= 384f)
            return 256;
        if (h <= 768f)
            return 512;

        return 1024;
    }

    private void OnEnable()
    {
        // Each activation, including those triggered by SetVisible, takes a fresh capture.
        CaptureAndSet();
    }

    private void CaptureAndSet()
    {
        ScreenShotUITexture.gameObject.SetActive(false);

        // The coroutine only captures while this flag is set, and clears it once it has run.
        mGrab = true;
        StartCoroutine(OnPostRender());
    }

    private void OnDisable()
    {
        // With no GameManager instance, this returns before the texture is released or the world
        // is shown again.
        if (GameManager.Instance == null)
            return;

        if (mRenderTexture != null)
        {
            RenderTexture.ReleaseTemporary(mRenderTexture);
            mRenderTexture = null;
        }

        // Mirrors the camera choice made in the capture coroutine, with an extra town-map page
        // case that uses ShowTownMapWorld.
        WorldControllerType type = WorldMgr.Instance.GetCurrentControllerType();
        if (type == WorldControllerType.WORLDMAP)
        {
            WorldMapController.Instance.SetWorldMapActive(true);
        }
        else if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
        {
            WorldMgr.Instance.ShowTownMapWorld(true);
        }
        else
        {
            WorldMgr.Instance.ShowWorld(true);
        }
    }

    private RenderTexture GetTemporaryRenderTexture(int width, int height)
    {
        RenderTexture rt = RenderTexture.GetTemporary(width, height, 24);

        if (rt == null)
        {
            // Retries at 256x256 only when both sides are above 256; smaller requests that fail
            // return null.
            if (width > 256 && height > 256)
            {
                rt = RenderTexture.GetTemporary(256, 256, 24);
            }
            if (rt == null) { return null; }
        }
        rt.hideFlags = HideFlags.HideAndDontSave;
        rt.filterMode = FilterMode.Trilinear;
        rt.anisoLevel = 1;
        return rt;
    }

    private Texture TakePictureTexture(Camera cam)
    {
        int nearestPOT = GetNerastPOT();

        var rt = GetTemporaryRenderTexture(nearestPOT, nearestPOT);
        if (rt == null)
            return null;

        var opaque = cam.SafeGetComponent<OpaqueScreen>();
        opaque.Enable();

        // The camera is given the screen's aspect while drawing into a square target, so the
        // picture keeps screen proportions when the UI texture stretches it back.
        cam.aspect = (float)Screen.width / Screen.height;
        cam.targetTexture = rt;
        cam.Render();
        cam.targetTexture = null;
        // Restores the aspect derived from the camera's own target, since the override above would
        // otherwise persist.
        cam.ResetAspect();

        opaque.Disable();

        mRenderTexture = rt;
        if (Blur)
        {
            // The blur target matches the capture's size and format but has no depth buffer.
            var blur = RenderTexture.GetTemporary(mRenderTexture.width, mRenderTexture.height, 0, mRenderTexture.format);
            if (blur != null)
            {
                GraphicUtil.Blur(mRenderTexture, blur, Blurriness, BlurIterations);

                // Once blurred, the unblurred capture is returned to the pool. mRenderTexture then
                // points at the blurred one, so OnDisable frees the texture actually on screen. If
                // the blur target cannot be allocated, the unblurred capture stays in use.
                RenderTexture.ReleaseTemporary(rt);
                mRenderTexture = blur;
            }
        }

        return mRenderTexture;
    }

    private IEnumerator OnPostRender()
    {
        if (mGrab)
        {
            // Waiting for the end of the frame lets the current frame finish before the camera is
            // re-rendered into the texture.
            yield return new WaitForEndOfFrame();

            mGrab = false;

            Camera src = null;

            bool isWorldMap = WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP;
            if (isWorldMap)
                src = WorldMapController.Instance.WorldMapCamera;
            else
                src = WorldMgr.Instance.GetCamera();

            ScreenShotUITexture.mainTexture = TakePictureTexture(src);
            ScreenShotUITexture.gameObject.SetActive(true);

            // The live world is hidden only after the screenshot is assigned, so the screen is
            // never blank between the two steps.
            if (isWorldMap)
            {
                WorldMapController.Instance.SetWorldMapActive(false);
            }
            else
            {
                WorldMgr.Instance.ShowWorld(false);
            }
        }
    }

    public void SetVisible(bool visible)
    {
        mVisible = visible;
        // Force-invisible wins. mVisible still records the request, so clearing the force flag
        // restores it.
        if (mVisible && !mForceInvisible)
            gameObject.SetActive(true);
        else
            gameObject.SetActive(false);
    }

    public void SetForceInvisible(bool invisible)
    {
        mForceInvisible = invisible;
        SetVisible(mVisible);
    }
}
