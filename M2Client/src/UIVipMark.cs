/*
 * Shows a VIP icon and level text. SetLobbyIcon uses the level row's MARK_ICON, SetVipMark uses
 * its MARK, and both then go through SetData.
 */
using UnityEngine;
using M2Client;

public class UIVipMark : MonoBehaviour
{
    #region 객체 캐싱
    public UITexture Icon;
    public UILabel Level;
    #endregion

    public void SetLobbyIcon(int vipLevel)
    {
        var vipData = M2TableDB.VIP_SET.GetDataByLEVEL(vipLevel);

        SetData(vipLevel, vipData.MARK_ICON);

    }

    public void SetVipMark(int vipLevel)
    {
        var vipData = M2TableDB.VIP_SET.GetDataByLEVEL(vipLevel);

        SetData(vipLevel, vipData.MARK);
    }

    void SetData(int vipLevel, string textureName)
    {
        // Loads the texture in English only for a name that is not empty or zero; otherwise the
        // icon is cleared.
        if (textureName.IsNullOrEmtpyOrZero() == false)
        {
            Icon.mainTexture = LocalizeMgr.Instance.LoadTexture(textureName, SytaVia.LanguageType.English);
        }
        else
        {
            Icon.mainTexture = null;
        }

        Level.text = M2Util.OutputStringFormat(M2StrID.VIP_MARK_LEVEL_FORMAT, vipLevel);
    }
}
