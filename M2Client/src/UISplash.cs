/*
 * Plays a sequence of splash screens. Awake hides every entry and anchors backgrounds to the
 * parent panel. Co_Start then shows the entries in order: it fades each one in (except the first),
 * waits its Duration, fades it out over 0.5 seconds and hides it. Co_CustomSplash loads the
 * publisher and background images from streaming assets into the first entry and removes that
 * entry on any failure. Textures it loads are kept in mReleaseTextureList and destroyed in
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISplash : MonoBehaviour
{
    [System.Serializable]
    public class SplashInfo
    {
        public GameObject Object;
        public UITexture Background;
        public float Duration;
    }

    public List<SplashInfo> SplashList = new List<SplashInfo>();
    private List<Texture2D> mReleaseTextureList = new List<Texture2D>();

    private void Awake()
    {
        var parent = GetComponentInParent<UIPanel>();
        for (int i = 0; i < SplashList.Count; i++)
        {
            SplashList[i].Object.SetActive(false);

            if (parent != null)
            {
                if (SplashList[i].Background != null)
                {
                    // Zero offsets on every side make the background stretch to the panel.
                    SplashList[i].Background.SetAnchor(parent.gameObject, 0, 0, 0, 0);
                }
            }
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < mReleaseTextureList.Count; ++i)
        {
            // Unity's object check skips textures that were already destroyed.
            if (mReleaseTextureList[i])
            {
                Destroy(mReleaseTextureList[i]);
            }
        }

        mReleaseTextureList.Clear();
    }

    public IEnumerator Co_Start()
    {
        for (int i = 0; i < SplashList.Count; ++i)
        {
            var splash = SplashList[i];
            splash.Object.SetActive(true);

            // The first splash appears at once at full alpha.
            if (i > 0)
            {
                var tween = TweenAlpha.Begin(splash.Object, 0.5f, 1.0f);
                tween.from = 0.0f;
            }

            // This real-time wait ignores Time.timeScale, while the fade-out wait below uses
            // scaled time.
            yield return new WaitForSecondsRealtime(splash.Duration);

            var tween0 = TweenAlpha.Begin(splash.Object, 0.5f, 0.0f);
            tween0.from = 1.0f;

            // The wait matches the 0.5-second fade, so the object is hidden only after it has
            // faded out.
            yield return new WaitForSeconds(0.5f);
            splash.Object.SetActive(false);
        }
    }

    private IEnumerator Co_CustomSplash()
    {
        var iconPath = GFileUtility.GetStreamingAssetsPath("movie/ZH_CN/SPLASH_PUBLISHER.png");
        using (var iconRequest = new WWW(iconPath))
        {
            yield return iconRequest;

            if (!string.IsNullOrEmpty(iconRequest.error))
            {
                // Removing entry 0 drops the publisher splash, so Co_Start starts from the next
                // entry.
                SplashList.RemoveAt(0);
                yield break;
            }

            var go = SplashList[0].Object.FindInChildren("Publisher");
            if (go == null)
            {
                SplashList.RemoveAt(0);
                yield break;
            }

            var publisher = go.GetComponent<UITexture>();
            if (publisher == null)
            {
                SplashList.RemoveAt(0);
                yield break;
            }

            var iconTexture = iconRequest.texture;
            publisher.mainTexture = iconTexture;
            publisher.MakePixelPerfect();
            // Textures loaded at runtime are kept here so that OnDestroy can destroy them.
            mReleaseTextureList.Add(iconTexture);

            var bgPath = GFileUtility.GetStreamingAssetsPath("movie/ZH_CN/SPLASH_BG.png");
            using (var bgRequest = new WWW(bgPath))
            {
                yield return bgRequest;

                if (!string.IsNullOrEmpty(bgRequest.error))
                {
                    // If the background fails, the publisher texture is already tracked for
                    // release, but the entry is still removed.
                    SplashList.RemoveAt(0);
                    yield break;
                }

                var bgTexture = bgRequest.texture;
                SplashList[0].Background.mainTexture = bgTexture;
                mReleaseTextureList.Add(bgTexture);
            }
        }
    }
}
