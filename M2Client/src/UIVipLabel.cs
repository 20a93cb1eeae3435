/*
 * Shows a VIP level label, optionally with a power value badge. Both public methods go through
 * SetData, which activates the object and formats the level text. The badge is shown only for a
 * non-empty string.
 */
using SytaVia;
using UnityEngine;

public class UIVipLabel : MonoBehaviour
{
    #region 객체 캐싱
    public UILabel Level;

    public GameObject PowerValueRoot;

    public UISprite PowerBackground;
    public UILabel PowerValue;
    #endregion

    public void SetVipLabel(int vipLevel)
    {
        SetData(vipLevel, null);
    }

    public void SetVipLabelWithPowerValue(int vipLevel, string str)
    {
        SetData(vipLevel, str);
    }

    void SetData(int vipLevel, string str)
    {
        gameObject.SetActive(true);

        Level.text = M2Util.OutputStringFormat(M2StrID.VIP_MARK_LEVEL_FORMAT, vipLevel);

        if (string.IsNullOrEmpty(str) == true)
        {
            PowerValueRoot.SetActive(false);
        }
        else
        {
            PowerValueRoot.SetActive(true);
            PowerValue.text = str;
            // Recomputes the background's anchors after the text changes.
            PowerBackground.ResetAndUpdateAnchors();
        }
    }
}
