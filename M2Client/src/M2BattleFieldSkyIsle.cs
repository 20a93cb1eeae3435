/*
 * Sky isle for real-time PvP matchmaking on the spot root map, with a countdown to the next
 * battlefield state. UpdateUI sets the label, enables the isle and calls SetTimer. SetTimer gets
 * the current state's text and target time from M2TablesExt and registers UpdateTimer with the sky
 * isle info. UpdateTimer redraws the remaining time whenever the whole second changes, and
 * refreshes the isle once the target time passes. Update shows a matching icon while
 * GetMatchingType returns MATCH.
 */
using System;
using UnityEngine;
using SytaVia;

/// <summary>
/// RealtimePVP 매치메이킹 입장을 위한 스카이아일
/// </summary>
public class M2BattleFieldSkyIsle : M2SkyIsle, ISkyIsleTimer
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.BattleFieldSkyIsle; }
    }

    public override void Init (SpawnPointData point, string name)
    {
        base.Init (point, name);

        Tm.position   = SpawnDataUtil.GetPosition (point, 0.01f);
        Tm.rotation   = SpawnDataUtil.GetSkyIsleRotation (point);
        Tm.localScale = SpawnDataUtil.GetScale (point);
    }
    
    public override void SetFocusInfo ()
    {
        base.SetFocusInfo ();
    }

    public override void Update ()
    {
        base.Update ();

        // 매칭 정보를 바탕으로 갱신
        RealtimeMatchType matchingType = Player.Instance.GetMatchingType ();
        bool hasMatching = (matchingType == RealtimeMatchType.MATCH);
        SkyIsleInfo.SetMatchingIcon (hasMatching);
    }

    public override void UpdateUI ()
    {
        base.UpdateUI ();
        SkyIsleInfo.SetSubText (M2Util.OutputString (M2StrID.COMMON_TEXT_SKYISLE_BATTLEFIELD),
            GUIColor.SkyIsleInfo_BattleField);
        SetEnable (true);

        SetTimer(Player.Instance);
    }

    protected override bool IsVisible ()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot;
    }
    protected override bool IsOpen ()
    {
        // A content lock on PVP_MATCHING closes the isle regardless of mIsOpen.
        if (GContentLockHelper.GetContentsLockType (ContentsLock.PVP_MATCHING) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
        {
            return false;
        }
        return mIsOpen;
    }

    public DateTime StandardTime { get; private set; }
    public int TimeDiffTotalSeconds { get; private set; }

    public void SetTimer(BasePlayer playerData)
    {
        // Outside the spot root map nothing is done, so any previous timer is left as it is.
        if (WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot)
        {
            // 결전장 상태에 맞게
            M2StrID strId = M2StrID.LANGUAGE_TYPE;
            DateTime dateTime = DateTime.MinValue;
            // When no state time is found the timer is hidden, and StandardTime keeps its old
            // value.
            if (M2TablesExt.GetBattleFieldStateTimeString(TimeUtil.GetCurrentServerLocalDateTime(), out strId, out dateTime))
            {
                StandardTime = dateTime;
                SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString (strId, StringType.UI);
                SkyIsleInfo.SetTimer (UpdateTimer, false);
            }
            else
            {
                SkyIsleInfo.HideTimer ();
            }
        }
    }

    public void UpdateTimer ()
    {
        // Once the target time has passed, the isle is refreshed through UpdateSkyIsle instead of
        // drawing a countdown.
        if (TimeUtil.GetCurrentServerLocalDateTime () > StandardTime)
        {
            UpdateSkyIsle ();
        }
        else
        {
            TimeSpan diffTime = StandardTime - TimeUtil.GetCurrentServerLocalDateTime ();
            int diffTotalSeconds = (int) diffTime.TotalSeconds;
            // The clock is read twice, so it may pass StandardTime in between; the clamp keeps the
            // value from going negative.
            if (diffTotalSeconds < 0) diffTotalSeconds = 0;

            // 지금 표시되는 시간이랑 다를경우만 표현한다.
            if (TimeDiffTotalSeconds != diffTotalSeconds)
            {
                TimeDiffTotalSeconds = diffTotalSeconds;
                SkyIsleInfo.SetTimerLabel (diffTime);
            }
        }
    }
}
