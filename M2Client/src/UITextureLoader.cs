/*
 * Loads the texture named by TextureName into the sibling UITexture each time the object is
 * enabled, and clears it on disable. Names beginning with LOCALIZATION@ go through LocalizeMgr,
 * and all others through ResourceMgr. A failed load leaves the current texture in place.
 */
using UnityEngine;
using SytaVia;

public class UITextureLoader : MonoBehaviour
{
    public string TextureName;

    UITexture mUITexture;

    void Awake()
    {
        mUITexture = GetComponent<UITexture>();
    }

    void OnEnable()
    {
        if (mUITexture != null && !string.IsNullOrEmpty(TextureName))
        {
            Texture tex = null;

            if (TextureName.StartsWith("LOCALIZATION@"))
            {
                tex = LocalizeMgr.Instance.LoadTextureByVendorType(TextureName, false);
            }
            else
            {
                tex = ResourceMgr.LoadTexture(TextureName, false, false, false);
            }

            if (tex != null)
            {
                mUITexture.mainTexture = tex;
            }
        }
    }

    void OnDisable()
    {
        if (mUITexture != null)
        {
            mUITexture.mainTexture = null;
        }
    }
}
