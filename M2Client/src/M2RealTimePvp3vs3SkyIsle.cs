/*
 * Real-time 3vs3 PvP isle with a countdown, shown on the real-time PvP root map. UpdateUI enables
 * it only when the required stage is cleared and 3vs3 content is UNLOCK, sets the event icon, and
 * then calls SetTimer. SetTimer stores the next deadline in StandardTime and hands UpdateTimer to
 * the widget. Once that deadline passes, UpdateTimer calls UpdateSkyIsle, which runs UpdateUI and
 * therefore SetTimer again.
 */
using SytaVia;
using System;
using UnityEngine;

public class M2RealTimePvp3vs3SkyIsle : M2SkyIsle, ISkyIsleTimer
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.RealTimePvp3vs3SkyIsle;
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
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_PVP3VS3);
    }

    public override void Update()
    {
        base.Update();

        RealtimeMatchType matchType = Player.Instance.GetMatchingType();

        // Only a PVP_FRIENDLY_3USER match lights this isle's matching icon. The root isle lights
        // its own icon for 1vs1 matches as well.
        bool isPvP3vs3Matching = matchType == RealtimeMatchType.PVP_FRIENDLY_3USER;

        SkyIsleInfo.SetMatchingIcon(isPvP3vs3Matching);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        // Called before SetTimer, which can return early without setting a new timer.
        SkyIsleInfo.InitUpdateTimer();

        SkyIsleInfo.SetCenterTextRootActive(false);
        Stage_Data stageData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.PVP_FRIENDLY_3USER);

        Player playerData = Player.Instance;
        bool isSetEnable = playerData.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false) &&
                           GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_3VS3) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
        SetEnable(isSetEnable);
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRealTimePvPEnable(RealtimeMatchType.PVP_FRIENDLY_3USER));

        // The third check looks up content events under the TRAINING stage type, using this
        // stage's ID.
        bool hasPvpEvent = playerData.HasOperationEvent(OperationEventType.CONTENT_COOL_DOWN_NOTIFY_REALTIME_PVP_FRIENDLY_3USER, false) ||
                           playerData.HasOperationEvent(OperationEventType.CONTENT_PLAY_NOTI_REALTIME_PVP_FRIENDLY_3USER, false) ||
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
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_3VS3) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) return true;

        Stage_Data stageData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.PVP_FRIENDLY_3USER);
        return !Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
    }
    public DateTime StandardTime { get; private set; }
    public int TimeDiffTotalSeconds { get; private set; }

    public void SetTimer(BasePlayer playerData)
    {
        // The timer is set only while the real-time PvP root map is the target and the player has
        // PVP event open data. Otherwise the label and StandardTime are left as they were.
        if (WorldMapController.Instance.TargetType != WorldMapTargetType.RealTimePvpRoot) return;
        if (false == playerData.CheckPvpEventOpenData(StageType.PVP, false)) return;

        // The same flag picks the close or open label and is passed to GetPvpEventOpenTime, so the
        // text and the fetched time follow one state.
        bool eventOpenTime = playerData.IsPvpEventOpenTime(StageType.PVP, false);
        if (eventOpenTime) SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMECLOSE, StringType.UI);
        else SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN, StringType.UI);

        StandardTime = playerData.GetPvpEventOpenTime(StageType.PVP, eventOpenTime);

        // DateTime.MinValue means no time was returned, so the timer is hidden.
        if (DateTime.MinValue != StandardTime)
            SkyIsleInfo.SetTimer(UpdateTimer);
        else
            SkyIsleInfo.HideTimer();
    }

    public void UpdateTimer()
    {
        // Once server time passes StandardTime, the whole isle is refreshed, and that refresh
        // recomputes StandardTime.
        if (TimeUtil.GetCurrentServerLocalDateTime() > StandardTime)
            UpdateSkyIsle();
        else
        {
            TimeSpan diff = TimeUtil.GetDiffRemainLocalTime(StandardTime);
            int diffSeconds = (int)diff.TotalSeconds;
            // Seconds are truncated, so 90.7 s left gives 90. The label is redrawn only when that
            // whole number changes, not on every call.
            if (TimeDiffTotalSeconds != diffSeconds)
            {
                TimeDiffTotalSeconds = diffSeconds;
                SkyIsleInfo.SetTimerLabel(diff);
            }
        }
    }

    protected override bool IsOpen()
    {
        // Only LOCK forces the isle closed. Other states fall back to mIsOpen.
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.REALTIME_PVP_3VS3) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            return false;

        return mIsOpen;
    }
}
