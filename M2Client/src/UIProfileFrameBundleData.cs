/*
 * Draws one profile frame cell: its texture, a selection mark, a new-item indicator, and a dimmed
 * cover with a reason text when the local player cannot use the frame.
 */
using SytaVia;
using UnityEngine;

public class UIProfileFrameBundleData : MonoBehaviour
{
    public UITexture Frame;
    public GameObject Select;
    public UIIndicator Indicator;
    public GameObject Dimmed;
    public UILabel RequireLevel;

    [HideInInspector] public UIEventListener Listener;


    void Awake()
    {
        Indicator.UpdateIndicatorPos(Frame.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT, false);
    }

    public void SetData(VIP_Profile_Data data, bool select)
    {
        Frame.mainTexture = ResourceMgr.LoadTexture(data.IMAGE);
        Select.SetActive(select);

        Indicator.SetVisible(IndicatorMgr.Instance.IsNewProfileByProfileTableId((int)data.ID));

        int reqVipLevel = (int)data.REQUIRE_LEVEL;
        // The VIP level requirement is checked first, so a frame above the player's level shows
        // the level text even if an item would also be needed. Only after that does the item rule
        // apply: it dims the frame when USE_REQUIRE_ITEM is set and the player lacks this profile
        // id.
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
