/*
 * Loads a shop banner texture from the configured URL each time it is enabled. Once a texture is
 * present, it cycles through the number markers every five real seconds, shifting the banner's
 * border and lighting the current marker. Disabling clears the texture and the web texture store
 * for this type.
 */
using SytaVia;
using System.Collections;
using UnityEngine;

public class UIShopBanner : MonoBehaviour
{
    public UITexture Banner;

    public GameObject[] NumberSelects;
    public GUIHelper.WebTextureType WebTextureType;

    //---------------------------------------------

    int mCurrentNumberIndex = 0;

    //---------------------------------------------

    private void OnEnable()
    {
        // The first callback hides every marker. The second starts the cycle only if a texture was
        // loaded, stopping any earlier cycle so two do not run at once.
        GUIHelper.LoadWebTexture(
            WebTextureType,
            Banner,
            PatchConfig.ShopBannerUrl,
            gameObject,
            () =>
            {
                for (int i = 0; i < NumberSelects.Length; i++)
                {
                    NumberSelects[i].SetActive(false);
                }
            },
            () =>
            {
                if (Banner.mainTexture != null)
                {
                    mCurrentNumberIndex = 0;
                    StopAllCoroutines();
                    StartCoroutine(Co_UpdateBanner());
                }
            });
    }

    void OnDisable()
    {
        Banner.mainTexture = null;
        GUIHelper.ClearWebTextureDic(WebTextureType);
    }

    IEnumerator Co_UpdateBanner()
    {
        while (true)
        {
            var newBorder = Banner.border;
            // The border y steps down by the banner height per position: height 200 at index 1
            // gives -400.
            newBorder.y = Banner.height * (mCurrentNumberIndex + 1) * -1;
            Banner.border = newBorder;

            for (int i = 0; i < NumberSelects.Length; i++)
            {
                NumberSelects[i].SetActive(i == mCurrentNumberIndex);
            }

            // After the last marker the index wraps to 0; with three markers it goes 0, 1, 2, 0.
            if (mCurrentNumberIndex == NumberSelects.Length - 1)
            {
                mCurrentNumberIndex = 0;
            }
            else
            {
                mCurrentNumberIndex++;
            }

            yield return new WaitForSecondsRealtime(5);
        }
    }
}
