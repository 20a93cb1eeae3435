/*
 * Manages camera image effects from one persistent component: a full-screen color overlay with
 * timed fades, one or two stacked Bloom2 components, tilt-shift and outline effects. Each instance
 * method finds a target camera through FindCamera and adds or reuses the effect component on it,
 * so an effect lands on whichever camera is active when the call is made. Fades run as a coroutine
 * tracked in mFadeCoroutine, and any EnableScreenColor call stops a running fade first. Bloom
 * parameters loaded by filename are cached in static fields and reused until a different filename
 * is passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityStandardAssets.ImageEffects;

// 画面を一色に塗りつぶしたり
// 不要なポストエフェクト効果を無効にしたり
// 複数シーンにまたがってポストエフェクトしたい人向け
public class PostEffectMgr : MonoBehaviour
{
    static PostEffectMgr mInstance;

    public static PostEffectMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                // Reuses an existing instance in the loaded scenes before creating one.
                mInstance = FindObjectOfType(typeof(PostEffectMgr)) as PostEffectMgr;
                // 未生成なので add component する
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_PostEffectMgr");
                    // Kept across scene loads so effects can span several scenes.
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<PostEffectMgr>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Prefers an active main camera, then the first active camera whose culling mask shares a bit
    /// with 0x2001000, then any active camera; returns null if none qualify.
    /// </summary>
    static Camera FindCamera()
    {
        // 自力で探す。だめだったら調査が必要。
        if (Camera.main != null && Camera.main.gameObject.activeInHierarchy)
            return Camera.main;
        Camera[] cameras = CameraUtil.GetAllCamera();
        foreach (Camera item in cameras)
        {
            if (item == null)
                continue;
            if ((item.cullingMask & 0x2001000) == 0)
                continue;
            if (item.gameObject.activeInHierarchy)
                return item;
        }
        foreach (Camera item in cameras)
        {
            if (item == null)
                continue;
            if (item.gameObject.activeInHierarchy)
                return item;
        }

        return null;
    }

    // カメラに ScreenColor コンポーネントをつける
    public ScreenColor EnableScreenColor(bool enable, Color color = new Color(), float intensity = 1.0f)
    {
        Camera camera = FindCamera();
        if (camera == null)
            return null;

        // Stops any running fade so it cannot overwrite the color and intensity set below on its
        // next frame.
        if (mFadeCoroutine != null)
        {
            StopCoroutine(mFadeCoroutine);
            mFadeCoroutine = null;
        }

        // Adds the component on first use and reuses it afterwards.
        ScreenColor screenColor = camera.gameObject.SafeGetComponent<ScreenColor>();
        screenColor.Color = color;
        screenColor.Intensity = intensity;

        screenColor.enabled = enable;
        return screenColor;
    }

    // ゆっくりフェードイン
    // duration : 演出の時間(秒)
    public void FadeOut(Color color, float duration)
    {
        // A non-positive duration also avoids dividing by zero in FadeRoutine; the overlay is
        // shown at full intensity at once.
        if (duration <= 0.0f)
        {
            EnableScreenColor(true, color, 1.0f);
            return;
        }

        // Starts at intensity 0 and ramps up to 1, leaving the overlay enabled.
        ScreenColor screenColor = EnableScreenColor(true, color, 0.0f);
        if (screenColor != null)
            mFadeCoroutine = StartCoroutine(FadeRoutine(screenColor, duration, false));
    }

    // ゆっくりフェードアウト
    public void FadeIn(Color color, float duration)
    {
        if (duration <= 0.0f)
        {
            // With no duration the overlay is simply turned off.
            EnableScreenColor(false);
            return;
        }

        // Starts at full intensity and ramps down to 0, then disables the overlay.
        ScreenColor screenColor = EnableScreenColor(true, color, 1.0f);
        if (screenColor != null)
            mFadeCoroutine = StartCoroutine(FadeRoutine(screenColor, duration, true));
    }

    /// <summary>
    /// inOrOut false ramps intensity 0 to 1, true ramps 1 to 0. Example: duration 2 at 60 frames
    /// per second adds about 0.0083 to t per frame, finishing after roughly 120 frames.
    /// </summary>
    IEnumerator FadeRoutine(ScreenColor screenColor, float duration, bool inOrOut)
    {
        for (float t = 0; t < 1; )
        {
            t += Time.deltaTime / duration;
            // Clamps so the last frame lands exactly on 0 or 1 and the loop ends.
            if (t > 1) t = 1;
            float intensity = !inOrOut ? t : 1 - t;
            screenColor.Intensity = intensity;
            yield return null;
        }

        screenColor.enabled = !inOrOut;
        mFadeCoroutine = null;
    }

    /// <summary>
    /// Cache of the last loaded filenames and their parameters, shared by all callers.
    /// </summary>
    static string mLastBloom2ParamFilename;
    static string mLastBloom2ParamFilename2;
    static Bloom2Parameter mLastBloom2Param;
    static Bloom2Parameter mLastBloom2Param2;

    // 経年調整済みのInspectorの値を使う
    public static void EnableBloom2Default(Component camera, bool enable)
    {
        Bloom2Parameter param2 = null;
        // Only outside play mode is a fixed parameter set built; while playing, null is passed on
        // to ApplyParam.
        if (!Application.isPlaying)
            if (param2 == null)
            {
                param2 = new Bloom2Parameter()
                {
                    Resolution = Bloom2.Resolution.Low,
                    Threshold = 0.994f,
                    Saturation = 0.2f,
                    Intensity = 5.5f,
                    TintColor = new Color(1.0f, 0.9843f, 0.8588f),
                    Blurriness = 2.5f,
                    BloomBrightness = 0.4f,
                    BloomSoftness = 0.6f,
                    TemporalBlur = true,
                    TemporalBlurSpeed = 0.4f,
                    ScreenFilter = false,
                    FakeHDR = true,
                };
            }
        EnableBloom2(camera, enable, param2);
    }

    // このファイル名でパラメータ生成/更新
    public static void EnableBloom2(Component camera, bool enable, string paramFilename, string paramFilename2 = null)
    {
        // 資産ファイルが変わったら更新
        if (enable)
        {
            // Loads only when the filename changes, so repeated calls with the same name skip the
            // resource load.
            if (!StringExt.IsNullOrEmtpyOrZero(paramFilename))
                if (paramFilename != mLastBloom2ParamFilename)
                {
                    mLastBloom2ParamFilename = paramFilename;
                    mLastBloom2Param = ResourceMgr.Instance.LoadData<Bloom2Parameter>(paramFilename, false, false, false, false);
                }
            // An empty second filename clears the cached second parameter, so no second bloom is
            // configured.
            if (!StringExt.IsNullOrEmtpyOrZero(paramFilename2))
            {
                if (paramFilename2 != mLastBloom2ParamFilename2)
                {
                    mLastBloom2ParamFilename2 = paramFilename2;
                    mLastBloom2Param2 = ResourceMgr.Instance.LoadData<Bloom2Parameter>(paramFilename2, false, false, false, false);
                }
            }
            else
                mLastBloom2Param2 = null;
        }

        // アサイン
        EnableBloom2(camera, enable, mLastBloom2Param, mLastBloom2Param2);
    }

    // このパラメータでアサイン
    // nullの時はあるものを使う
    public static void EnableBloom2(Component camera, bool enable, Bloom2Parameter param = null, Bloom2Parameter additionalParam = null)
    {
        // A null camera falls back to FindCamera.
        if (camera == null)
        {
            // 自力で探す。だめだったら調査が必要。
            camera = FindCamera();
            // ないものはない！
            if (camera == null)
                return;
        }

        // The first Bloom2 on the camera holds the main parameters.
        Bloom2 bloom = camera.GetComponent<Bloom2>();
        if (bloom == null)
        {
            // 無効にするのに対象カメラにコンポーネントがなかった
            if (!enable)
                return;
            // 加算でつける
            bloom = camera.gameObject.AddComponent<Bloom2>();
        }
        bloom.enabled = enable;
        bloom.ApplyParam(param);

        // The second Bloom2 on the same object holds the additional parameters; one is added only
        // when exactly one already exists.
        if (additionalParam != null)
        {
            var blooms = camera.GetComponents<Bloom2>();
            Bloom2 additionalBloom = blooms.Length < 2 ? null : blooms[1];
            if (additionalBloom == null)
            {
                // 無効にするのに対象カメラにコンポーネントがなかった
                if (!enable)
                    return;
                // 加算でつける
                if (blooms.Length == 1)
                    additionalBloom = camera.gameObject.AddComponent<Bloom2>();
                else
                    return;
            }
            additionalBloom.enabled = enable;
            additionalBloom.ApplyParam(additionalParam);
        }
    }

    /// <summary>
    /// Handle of the running fade, cleared when it finishes or is stopped.
    /// </summary>
    Coroutine mFadeCoroutine;
    public void EnableTiltShift(bool enable)
    {
        Camera camera = FindCamera();
        if (camera == null)
            return;

        // Tilt-shift always gets the same fixed iris-mode settings; only enabled varies.
        var tiltShift = camera.gameObject.SafeGetComponent<TiltShift>();
        tiltShift.enabled = enable;
        tiltShift.mode = TiltShift.TiltShiftMode.IrisMode;
        tiltShift.quality = TiltShift.TiltShiftQuality.Normal;
        tiltShift.blurArea = 1.5f;
        tiltShift.maxBlurSize = 2.4f;
        tiltShift.downsample = 1;
    }

    // エフェクトゲームオブジェクトにアウトラインをかける
    public void EnableOutline(bool enable, GameObject[] gos = null)
    {
        Camera camera = FindCamera();
        if (camera == null)
            return;

        var outline = camera.gameObject.SafeGetComponent<OutlineImageEffect>();
        outline.enabled = enable;
        // Passing null replaces any previously assigned objects.
        outline.GameObjects = gos;
    }

    public OutlineImageEffect GetOutlineImageEffect()
    {
        // Adds the outline component to the found camera if it lacks one.
        Camera camera = FindCamera();
        if (camera == null)
            return null;
        return camera.gameObject.SafeGetComponent<OutlineImageEffect>();
    }

    /// <summary>
    /// Variant for a caller-supplied camera; a null camera does nothing rather than searching.
    /// </summary>
    public void EnableOutline(Camera camera, bool enable, bool opaque = false, GameObject gos = null)
    {
        if (camera == null)
            return;
        
        var outline = camera.gameObject.SafeGetComponent<OutlineImageEffect>();
        outline.enabled = enable;
        outline.SetRecursive(gos);
        outline.Opaque = opaque;
    }
}
