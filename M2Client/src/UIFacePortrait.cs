/*
 * Shows a portrait loaded by name. When IsNullOrEmtpyOrZero is true for the name, or the load
 * returns null, the texture object is hidden instead; otherwise the texture is assigned before
 * activation.
 */
using UnityEngine;

public class UIFacePortrait : MonoBehaviour
{
    public UITexture PortraitTexture;

    public void SetPortraitTexture(string name)
    {
        if (name.IsNullOrEmtpyOrZero())
        {
            PortraitTexture.gameObject.SetActive(false);
            return;
        }
        
        var tex = ResourceMgr.LoadTexture(name);

        if (tex == null)
        {
            PortraitTexture.gameObject.SetActive(false);
            return;
        }

        PortraitTexture.mainTexture = tex;
        PortraitTexture.gameObject.SetActive(true);
    }
}
