/*
 * Shows one VIP power's text and an optional star marker. The text is the power's string formatted
 * with its value. For the all-items discount type, the value first goes through ConvertDiscount. A
 * null power clears the text and leaves the star unchanged.
 */
using UnityEngine;
using SytaVia;

public class UIVipInfoBundleData : MonoBehaviour
{
    public UILabel Info;
    public GameObject Star;

    public void SetData(VipSystem.VipPowerInfo info)
    {
        if(info == null)
        {
            Info.text = string.Empty;
            return;
        }

        if (info.Type == VIPPowerType.FIFTYPERCENT_DISCOUNT_ALL)
        {
            Info.text =
                M2Util.OutputStringFormat(info.String, StringType.NORMAL,
                    SDKBinderManager.Instance.ConvertDiscount((int)info.Value));
        }
        else
        {
            Info.text =
                M2Util.OutputStringFormat(info.String, StringType.NORMAL, info.Value);
        }
    }

    public void SetStar(bool show)
    {
        Star.gameObject.SetActive(show);
    }
}
