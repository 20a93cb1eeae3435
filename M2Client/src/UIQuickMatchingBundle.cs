/*
 * Renders one row of the quick PvP selection list from a Quick_Matching_Data row and wires its
 * shortcut button to the page's click handler. When the recycler asks for an index,
 * UpdateWrapContent either hides the row or fills it. Filling sets the title, description and icon
 * and tags the button for automated testing by stage type. It also sets the button's label and
 * enabled state from the player's current realtime matching. If the stage has an event schedule, a
 * coroutine counts down to the next open or close time and then fills the row again.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Linq;
using SytaVia;

public class UIQuickMatchingBundle : UIRecyclingUpdater<PageQuickPVPSelect>
{
  public UITexture Icon;
  public UILabel Title;
  public UILabel Desc;

  public GameObject Timer;
  public UILabel TimeDesc;
  public UILabel TimeLabel;

  public UIEventListener ShortcutListener;
  public UILabel ShortcutLabel;
  public UIIndicator Indicator;
  #region Mono
  void Awake()
  {
    Indicator.UpdateIndicatorPos(ShortcutListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
  }

  void OnDisable()
  {
    // Clears the icon, so a disabled row holds no texture reference.
    Icon.mainTexture = null;
  }
  #endregion Mono

  #region UIRecyclingContent
  public override bool IsExistenceContent(int index)
  {
    if (index < 0
        || index >= mPageView.MatchingDataList.Count)
    {
      return false;
    }
    return true;
  }

  public override void UpdateWrapContent(int index)
  {
    if (IsExistenceContent(index) == true)
    {
      gameObject.SetActive(true);
      Quick_Matching_Data data = mPageView.MatchingDataList[index];
      SetData(data);
      SetListener(data, mPageView.OnClickShortCutQuickMatch);
    }
    else
    {
      gameObject.SetActive(false);
    }
  }

  #endregion UIRecyclingContent

  private void SetData(Quick_Matching_Data data)
  {
    // A reused row may still be counting down for its previous data, so any running timer is
    // stopped before the row is filled again.
    StopAllCoroutines();

    Title.text = M2Util.OutputString(data.STRING, StringType.NORMAL, true);
    Desc.text = M2Util.OutputString(data.STRING_DESC, StringType.NORMAL, true);
    Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(data.ICON);

    StageType stage = M2EnumHelper.ToEnumFast(data.STAGE_TYPE, StageType.NONE);

    // An unknown or empty stage type stops here, which leaves the timer, indicator and shortcut
    // label as they were.
    if (stage == StageType.NONE)
    {
      return;
    }

    switch (stage)
    {
      case StageType.PVP_1VS1:
        UIAutoTestButton.SetAutoTestButton(ShortcutListener, 
            AutoTestSystem.ButtonKind.QUICK_PVP_1VS1_SELECT);
        break;

      case StageType.PVP_3VS3:
        UIAutoTestButton.SetAutoTestButton(ShortcutListener, 
            AutoTestSystem.ButtonKind.QUICK_PVP_3VS3_SELECT);
        break;

      case StageType.PVP_BATTLE_FIELD_1:
        UIAutoTestButton.SetAutoTestButton(ShortcutListener, 
            AutoTestSystem.ButtonKind.QUICK_PVP_BATTLE_FIELD_1_SELECT);
        break;

      case StageType.PVP_RAID:
        UIAutoTestButton.SetAutoTestButton(ShortcutListener, 
            AutoTestSystem.ButtonKind.QUICK_PVP_RAID_SELECT);
        break;

      default:
        UIAutoTestButton.SetAutoTestButton(ShortcutListener, 
            AutoTestSystem.ButtonKind.NONE);
        break;
    }

    bool isOpenTimeData = Player.Instance.CheckPvpEventOpenData(stage, false);
    Timer.SafeSetActive(isOpenTimeData);
    if (isOpenTimeData == true)
    {
      DayOfWeek dayOfWeek = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
      StartCoroutine(Co_SetTimeLabel(dayOfWeek, data, stage));
    }

    // Plain PvP can always be entered, and its indicator follows IndicatorMgr; the other stages
    // depend on the matching state below.
    if (stage == StageType.PVP)
    {
      Indicator.SetVisible(IndicatorMgr.Instance.UpdateQuickPvpEnable());
      ShortcutLabel.text = M2Util.OutputString(M2StrID.QUEST_PROGRESS_LABEL, StringType.UI, true);
      GUIHelper.UpdateButtonEnable(ShortcutListener, true);
    }
    else
    {
      Indicator.SetVisible(false);
      var matchingType = Player.Instance.GetMatchingType();
      // When the player is not matching, the button offers to start. When matching for this same
      // stage, it becomes a cancel button. When matching for a different stage, it is shown but
      // disabled.
      if (matchingType == RealtimeMatchType.None)
      {
        ShortcutLabel.text = M2Util.OutputString(M2StrID.QUEST_PROGRESS_LABEL, StringType.UI, true);
        GUIHelper.UpdateButtonEnable(ShortcutListener, true);
      }
      else if (matchingType == GPvpBattleHelper.GetRealtimeMatchTypeByStageType(stage))
      {
        ShortcutLabel.text = M2Util.OutputString(M2StrID.DIALOG_BUTTON_CANCEL_STRING, StringType.UI, true);
        GUIHelper.UpdateButtonEnable(ShortcutListener, true);
      }
      else
      {
        ShortcutLabel.text = M2Util.OutputString(M2StrID.QUEST_PROGRESS_LABEL, StringType.UI, true);
        GUIHelper.UpdateButtonEnable(ShortcutListener, false);
      }
    }
  }

  private IEnumerator Co_SetTimeLabel(DayOfWeek day, Quick_Matching_Data data, StageType type)
  {
    Player playerData = Player.Instance;

    // True selects the closed text and false the open text; the same flag chooses which boundary
    // time the countdown targets.
    bool isClose = playerData.IsPvpEventOpenTime(day, type, false);

    if (isClose == true)
    {
      TimeDesc.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMECLOSE, StringType.UI, true);
    }
    else
    {
      TimeDesc.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN, StringType.UI, true);
    }

    DateTime remainTime
        = playerData.GetPvpEventOpenTime(type, isClose);

    // DateTime.MinValue means no next time is known, so the timer is hidden instead.
    if (remainTime > DateTime.MinValue)
    {
      Timer.SafeSetActive(true);
      while (remainTime > TimeUtil.GetCurrentServerLocalDateTime())
      {
        var diff = TimeUtil.GetDiffRemainLocalTime(remainTime);
        // Updates once per second as hours, minutes and seconds; for example, 2 hours 5 minutes 9
        // seconds left shows "02:05:09".
        TimeLabel.text
            = string.Format("{0:00}:{1:00}:{2:00}", diff.Hours, diff.Minutes, diff.Seconds);
        yield return new WaitForSeconds(1.0f);
      }

      //종료하기로 함. 갱신됏으니 목록 다시 셋팅
      SetData(data);
    }
    else
    {
      //부분적으로 Timer 안 나타나게 진행하기로 함
      Timer.SafeSetActive(false);
    }

    yield return null;
  }

  private void SetListener(Quick_Matching_Data data, Action<Quick_Matching_Data> onClick)
  {
    // The lambda captures this row's data, and reassigning onClick replaces the handler left from
    // the row's previous contents.
    ShortcutListener.onClick = (obj) =>
    {
      onClick(data);
    };
  }
}
