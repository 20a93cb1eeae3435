/*
 * Shows one help requester's info, combat power and contribution points. A support indicator's
 * visibility follows IndicatorMgr's guild-help check on each SetData.
 */
using UnityEngine;

public class UIGuildHelpRequestBundleData : MonoBehaviour {
    public UIUserInfo UserInfo;

    public UIPoint GuildCombatPoint;
    public UIPoint GuildContributionPoint;

    public UIEventListener SupportListener;
    public UIIndicator SupportIndicator;

    [System.NonSerialized]
    public int Index;

    void Awake()
    {
        // The indicator is placed inside the support button once, when the object wakes.
        SupportIndicator.UpdateIndicatorPos(SupportListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetData(M2Client.GuildMemberInfo data)
    {
        UserInfo.SetSimplePcData(data, true);

        GuildCombatPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.CombatPower);
        GuildContributionPoint.SetValue(SytaVia.ItemCategory.CONTRIBUTION_POINT, (long)data.ContributionPoint);

        SupportIndicator.SafeSetActive(IndicatorMgr.Instance.IsGuildHelpEnable());
    }
}
