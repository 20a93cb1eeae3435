/*
 * Shows an honor title over a background texture loaded from the title's image. The label holds
 * the localized text, or stays empty when the title string is null, empty or zero.
 */
using UnityEngine;

public class UIHonorTitle : MonoBehaviour
{
    public UITexture BackGround;
    public UILabel HonorTitleLabel;


    void Awake()
    {
        if (this.BackGround != null)
        {
            BackGround.mainTexture = null;
        }
    }

    public void SetHonorTitleData(Item_Title_Data data)
    {
        // The old texture is cleared before the new one is loaded.
        if (BackGround != null)
        {
            BackGround.mainTexture = null;
        }

        if (StringExt.IsNullOrEmtpyOrZero(data.TITLE_STRING))
        {
            HonorTitleLabel.text = string.Empty;
        }
        else
        {
            HonorTitleLabel.text = M2Util.OutputString(data.TITLE_STRING);
        }

        BackGround.mainTexture = LocalizeMgr.Instance.LoadTexture(data.TITLE_IMAGE);
    }
}
