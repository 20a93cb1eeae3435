/*
 * Loads a logo image from StreamingAssets once and caches it as a clamped texture. It then puts
 * that texture on the first material of every child renderer, active or not, whose name contains
 * TITLE_LOGO. OnDestroy destroys the cached texture.
 */
using M2;
using System.Collections;
using UnityEngine;

public class UIDynamicLogoLoader : MonoBehaviour
{
    private Texture2D mTargetTexture;

    public UIDynamicLogoLoader()
    {
    }

    public IEnumerator Co_LoadLogo()
    {
        if (mTargetTexture == null)
        {
            string path = GFileUtility.GetStreamingAssetsPath("movie/ZH_CN/LOGO_PUBLISHER.png");

            using (var logoRequest = new WWW(path))
            {
                yield return logoRequest;
                // On a load error the coroutine ends quietly and the renderers keep their current
                // textures.
                if (!string.IsNullOrEmpty(logoRequest.error))
                {
                    yield break;
                }
                mTargetTexture = logoRequest.texture;
                mTargetTexture.wrapMode = TextureWrapMode.Clamp;
            }
        }

        if (mTargetTexture)
        {
            var renderers = GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; ++i)
            {
                if (renderers[i].name.Contains("TITLE_LOGO"))
                {
                    renderers[i].materials[0].mainTexture = mTargetTexture;
                }
            }
        }
    }

    void OnDestroy()
    {
        // The texture was created from the download, so this component destroys it.
        if (mTargetTexture)
        {
            Object.Destroy(mTargetTexture);
        }
        mTargetTexture = null;
    }
}
