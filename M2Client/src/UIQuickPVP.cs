/*
 * Drives the quick PvP entry button. It registers the button's event indicator with IndicatorMgr,
 * moves the button between a town anchor and a default anchor, and toggles a glow. On click it
 * opens the quick PvP selection page, unless the player is in multiplay battle content or an
 * invitation is showing.
 */
using UnityEngine;

public class UIQuickPVP : MonoBehaviour
{
  public UIPanel Panel;
  public Transform DefaultRoot;
  public Transform TownRoot;
  public UIEventListener QuickPVPListener;
  public GameObject Glow;
  public UIIndicator EventIndicator;

  #region MonoFunction
  void Awake()
  {
    QuickPVPListener.onClick = OnClickQuickPVP;
    UIAutoTestButton.SetAutoTestButton(QuickPVPListener, 
        AutoTestSystem.ButtonKind.QUICK_PVP);
    EventIndicator.UpdateIndicatorPos(QuickPVPListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    if (IndicatorMgr.Instance != null)
    {
      IndicatorMgr.Instance.QuickPvpIndicator = EventIndicator;
    }
  }

  void OnEnable()
  {
    if (IndicatorMgr.Instance != null)
    {
      // Registration is repeated on each enable, and an indicator refresh is queued, so the badge
      // is current when the button reappears.
      IndicatorMgr.Instance.QuickPvpIndicator = EventIndicator;
      IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUICK_PVP);
    }
  }
  #endregion

  public void SetRoot(bool townPage)
  {
    Transform trans = townPage ? TownRoot : DefaultRoot;
    QuickPVPListener.transform.parent = trans;
    QuickPVPListener.transform.ResetLocal();
  }

  public void UpdateIcon(bool enable)
  {
    if (enable == true)
    {
      // The glow's tweens are reset before it is shown, so its animation restarts from the
      // beginning.
      UITweenReset.Reset(Glow);

      Glow.SetActive(true);
    }
    else
    {
      Glow.SetActive(false);
    }

    IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUICK_PVP);
  }

  #region Events
  void OnClickQuickPVP(GameObject obj)
  {
    bool isBattleZone = M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;
    bool isMultiPlay = GBattleZoneHelper.IsMultiPlayContents();

    // Both conditions must hold; a battle-zone page without multiplay content still opens the
    // page.
    if (isBattleZone == true
        && isMultiPlay == true)
    {
      //상대 찾기 또는 매칭 중이면 못 들어감
      return;
    }

    if (EventInviteMgr.Instance.IsShow() == true)
    {
      //초대 중이면 들어가지 않음
      return;
    }

    M2.UI.PushAdditivePage(UIPageKind.Page_QuickPVPSelect);
  }
  #endregion
}
