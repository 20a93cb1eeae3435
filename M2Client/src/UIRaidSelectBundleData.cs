/*
 * Shows one raid boss entry with an open-time countdown and opens that raid's spot info page on
 * click. SetRaidData stores the boss row and fills the labels and icon. When the boss's spot is
 * open and has schedule data, it starts a coroutine that counts down once per second and calls
 * SetRaidData again when the time is reached.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIRaidSelectBundleData : MonoBehaviour
{
  public UILabel Title;
  public UILabel Desc;
  public UITexture Icon;

  public UIEventListener ShortCutListener;

  public GameObject TimeDescRoot;
  public UILabel TimeDesc;
  public UILabel TimeLabel;

  private Raid_Boss_Data mRaidBossData;

  #region Mono
  void Awake()
  {
    ShortCutListener.onClick = OnClickShortCut;
  }

  void OnDisable()
  {
    Icon.mainTexture = null;
  }
  #endregion Mono

  public void SetRaidData(Raid_Boss_Data data)
  {
    // Stopping first keeps a reused row from running the countdown of the boss it showed before.
    StopAllCoroutines();

    mRaidBossData = data;
    Title.text = M2Util.OutputString(data.STRING, StringType.NORMAL, true);
    Desc.text = M2Util.OutputString(data.STRING_DESC, StringType.NORMAL, true);
    Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(data.ICON);

    Spot_Data spotData;
    bool isOpenTimeData = false;
    // spotData is read only when TryGetOpenSpotData succeeds. Otherwise isOpenTimeData stays
    // false, so the coroutine below never receives an unset spot.
    if (GStageHelper.TryGetOpenSpotData(data.SPOT, out spotData))
    {
      isOpenTimeData = Player.Instance.CheckRaidOpenData((int)spotData.ID, false);
    }

    TimeDescRoot.SafeSetActive(isOpenTimeData);
    if (isOpenTimeData == true)
    {
      DayOfWeek dayOfWeek = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
      StartCoroutine(Co_SetTimeLabel(dayOfWeek, (int)spotData.ID));
    }
  }

  private IEnumerator Co_SetTimeLabel(DayOfWeek day, int raidSpotId)
  {
    Player playerData = Player.Instance;

    bool isClose = playerData.IsRaidOpenTime(day, raidSpotId, false);

    if (isClose == true)
    {
      TimeDesc.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMECLOSE, StringType.UI, true);
    }
    else
    {
      TimeDesc.text = GUIHelper.GetColoredString(
          M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN, StringType.UI, true), Color.red);
    }

    //종료 시간이면 다음 시간을 보고, 오픈 시간이면 오픈 시간 보고 있는 중이다.
    DateTime remainTime
        = playerData.GetRaidOpenTime(raidSpotId, isClose);

    if (remainTime > DateTime.MinValue)
    {
      TimeDescRoot.SetActive(true);
      // Counts down once per second; whole days are folded into the hours.
      while (remainTime > TimeUtil.GetCurrentServerLocalDateTime())
      {
        var diff = TimeUtil.GetDiffRemainLocalTime(remainTime);
        
        if (isClose == true)
        {
          // With 1 day 3 hours 5 minutes 9 seconds left this shows "27:05:09"; in the open state
          // the same text is coloured red.
          TimeLabel.text
              = string.Format("{0:00}:{1:00}:{2:00}", diff.Days * 24 + diff.Hours, diff.Minutes, diff.Seconds);
        }
        else
        {
          TimeLabel.text
              = GUIHelper.GetColoredString(
              string.Format("{0:00}:{1:00}:{2:00}", diff.Days * 24 + diff.Hours, diff.Minutes, diff.Seconds), Color.red);
        }

        yield return new WaitForSeconds(1.0f);
      }

      //종료하기로 함. 갱신됏으니 목록 다시 셋팅
      SetRaidData(mRaidBossData);
    }
    else
    {
      // With no next time, the whole time area is hidden.
      TimeDescRoot.SetActive(false);
    }

    yield return null;
  }

  #region Events
  public void OnClickShortCut(GameObject obj)
  {
    Spot_Data spotData;

    // Nothing happens if the spot is not currently open.
    if (GStageHelper.TryGetOpenSpotData(mRaidBossData.SPOT, out spotData))
    {
      var pageData = new PageRaidSpotInfo.PageData((int)spotData.ID);

      M2.UI.PushAdditivePage(UIPageKind.Page_RaidSpotInfo, pageData);
    }
  }
  #endregion Events
}
