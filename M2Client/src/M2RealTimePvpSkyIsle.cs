/*
 * Real-time 1vs1 PvP isle with a countdown, shown on the real-time PvP root map. UpdateUI gates
 * enabling on the required stage and the REALTIME_PVP_1VS1 lock, sets the indicator and event
 * icon, and then calls SetTimer. SetTimer picks open or close text from the TRAINING event state.
 * UpdateTimer, handed to the widget, redraws the remaining time and calls UpdateSkyIsle once the
 * deadline passes, so the next deadline is fetched.
 */
using SytaVia;
using System;
using UnityEngine;

public class M2RealTimePvpSkyIsle : M2SkyIsle, ISkyIsleTimer
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.RealTimePvpSkyIsle;
        }
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        Tm.position = SpawnDataUtil.GetPosition(point);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_PVP1VS1);
    }

    public override void Update()
    {
        base.Update();

        RealtimeMatchType matchType = Player.Instance.GetMatchingType();

        // Only PVP_FRIENDLY lights the matching icon; a 3vs3 match does not.
        bool isPvpMatching = matchType == RealtimeMatchType.PVP_FRIENDLY;

        SkyIsleInfo.SetMatchingIcon(isPvpMatching);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        SkyIsleInfo.InitUpdateTimer();

        SkyIsleInfo.SetCenterTextRootActive(false);
        Stage_Data stageData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.PVP_FRIENDLY);

        Player playerData = Player.Instance;
        // Both conditions must hold. UseLock checks the same pair, so a disabled isle also shows
        // the lock.
        bool isSetEnable = playerData.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false) &&
                            GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_1VS1) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
        SetEnable(isSetEnable);
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRealTimePvPEnable(RealtimeMatchType.PVP_FRIENDLY));
        // Cooldown or play notifications for friendly PvP, or a content event for the TRAINING
        // stage of the player's faction, light the icon.
        bool hasPvpEvent = playerData.HasOperationEvent(OperationEventType.CONTENT_COOL_DOWN_NOTIFY_REALTIME_PVP_FRIENDLY, false) ||
                            playerData.HasOperationEvent(OperationEventType.CONTENT_PLAY_NOTI_REALTIME_PVP_FRIENDLY, false) ||
                            playerData.HasOperationEventOfContent(new StageContentInfo(StageType.TRAINING, Player.Instance.Faction, (int)stageData.ID));
        SkyIsleInfo.SetEventIcon(hasPvpEvent);

        SetTimer(playerData);
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot;
    }

    protected override bool UseLock()
    {
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_1VS1) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) return true;

        Stage_Data stageData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.PVP_FRIENDLY);
        return !Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
    }
    public DateTime StandardTime { get; private set; }
    public int TimeDiffTotalSeconds { get; private set; }
    public void SetTimer(BasePlayer playerData)
    {
        // Skipped unless the target map is the real-time PvP root and TRAINING event open data
        // exists. In that case the label and StandardTime keep their earlier values.
        if (WorldMapController.Instance.TargetType != WorldMapTargetType.RealTimePvpRoot) return;
        if (false == playerData.CheckPvpEventOpenData(StageType.TRAINING, false)) return;

        bool eventOpenTime = playerData.IsPvpEventOpenTime(StageType.TRAINING, false);

        if (eventOpenTime) SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMECLOSE, StringType.UI);
        else SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN, StringType.UI);

        // eventOpenTime is passed on, so the fetched time matches the open or close label chosen
        // above.
        StandardTime = playerData.GetPvpEventOpenTime(StageType.TRAINING, eventOpenTime);

        // A MinValue result hides the timer instead of counting toward it.
        if (DateTime.MinValue != StandardTime)
            SkyIsleInfo.SetTimer(UpdateTimer);
        else
            SkyIsleInfo.HideTimer();
    }

    public void UpdateTimer()
    {
        // After the deadline, UpdateSkyIsle runs again, and its UpdateUI pass calls SetTimer,
        // which replaces StandardTime.
        if (TimeUtil.GetCurrentServerLocalDateTime() > StandardTime)
            UpdateSkyIsle();
        else
        {
            TimeSpan diff = TimeUtil.GetDiffRemainLocalTime(StandardTime);

            // For example, 4.2 s remaining truncates to 4. The label is redrawn only when this
            // differs from the stored count, so at most once per whole-second change.
            int diffSeconds = (int)diff.TotalSeconds;
            if (TimeDiffTotalSeconds != diffSeconds)
            {
                TimeDiffTotalSeconds = diffSeconds;
                SkyIsleInfo.SetTimerLabel(diff);
            }
        }
    }

    protected override bool IsOpen()
    {
        // A LOCK state closes the isle regardless of the open flag from spawn data.
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_1VS1) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            return false;

        return mIsOpen;
    }
}
