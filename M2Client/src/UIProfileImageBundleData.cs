/*
 * Applies the same cell logic as the frame cell to a profile picture: texture, selection mark, new
 * indicator, and a dimmed cover explaining why the picture is locked.
 */
using SytaVia;
using UnityEngine;

public class UIProfileImageBundleData : MonoBehaviour
{
    public UITexture Image;
    public GameObject Select;
    public UIIndicator Indicator;
    public GameObject Dimmed;
    public UILabel RequireLevel;

    [HideInInspector] public UIEventListener Listener;


    void Awake()
    {
        Indicator.UpdateIndicatorPos(Image.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT, false);
    }

    public void SetData(VIP_Profile_Data data, bool select)
    {
        Image.mainTexture = ResourceMgr.LoadTexture(data.IMAGE);
        Select.SetActive(select);

        Indicator.SetVisible(IndicatorMgr.Instance.IsNewProfileByProfileTableId((int)data.ID));

        int reqVipLevel = (int)data.REQUIRE_LEVEL;
        // Order matters here. A VIP requirement above the player's level wins over the item rule.
        // The item rule then dims the picture only when USE_REQUIRE_ITEM is set and the player
        // lacks this profile id. Otherwise the cover is removed.
        if (reqVipLevel > Player.Instance.VipLevel)
        {
            Dimmed.SetActive(true);
            RequireLevel.text = M2Util.OutputStringFormat(M2StrID.VIP_PROFILE_REQUIRE_VIP_LEVEL_FORMAT, reqVipLevel);
        }
        else if (data.USE_REQUIRE_ITEM.ToBool())
        {
            if (Player.Instance.HasProfile((int)data.ID))
                Dimmed.SetActive(false);
            else
            {
                Dimmed.SetActive(true);
                RequireLevel.text = M2Util.OutputString(M2StrID.VIP_PROFILE_REQUIRE_PORTRAIT_ASSET, StringType.UI);
            }
        }
        else
            Dimmed.SetActive(false);
    }

}
