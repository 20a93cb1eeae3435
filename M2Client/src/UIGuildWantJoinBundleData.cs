/*
 * Displays one applicant's user info and combat power and holds the accept and refuse listeners.
 */
using M2Client;
using UnityEngine;

public class UIGuildWantJoinBundleData : MonoBehaviour
{
    public UIUserInfo UserInfo;
    public UIPoint CombatPoint;

    public UIEventListener AcceptListener;
    public UIEventListener RefuseListener;

    public UIIndicator AcceptIndicator;

    /// <summary>
    /// Runtime-only list index, set by UIGuildWantJoinBundle and read by the click handlers.
    /// </summary>
    [System.NonSerialized]
    public int Index;

    private void Awake()
    {
        AcceptIndicator.UpdateIndicatorPos(AcceptListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetData(SimplePcData data)
    {
        UserInfo.SetSimplePcData(data, true);
        CombatPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.CombatPower);
        // Accept indicator visibility follows IndicatorMgr's guild join state on every refresh.
        AcceptIndicator.SafeSetActive(IndicatorMgr.Instance.IsGuildWantJoinEnable());
    }
}
