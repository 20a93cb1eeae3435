/*
 * Shows and fills a VIP banner for a level. It reads the level's VIP table row, loads the row's
 * banner texture in English when the row's MARK is set, and formats the level text.
 */
using SytaVia;
using UnityEngine;
using M2Client;

public class UIVipBanner : MonoBehaviour
{
    #region 객체 캐싱

    public UITexture Banner;
    public UILabel Level;

    #endregion

    public void SetVipBanner(int vipLevel)
    {
        gameObject.SetActive(true);

        var VipData = M2TableDB.VIP_SET.GetDataByLEVEL(vipLevel);

        // The MARK field decides whether a texture is shown; when MARK is empty or zero, the
        // banner texture is cleared.
        if (VipData.MARK.IsNullOrEmtpyOrZero() == false)
        {
            Banner.mainTexture = LocalizeMgr.Instance.LoadTexture(VipData.BANNER, SytaVia.LanguageType.English);
        }
        else
        {
            Banner.mainTexture = null;
        }

        Level.text = M2Util.OutputStringFormat(M2StrID.VIP_MARK_LEVEL_FORMAT, vipLevel);

    }
}
