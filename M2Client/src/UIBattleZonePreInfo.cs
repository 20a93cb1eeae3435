/*
 * Runs the pre-battle screen of a battle zone: match info, a stage clear-info panel and a seconds
 * countdown, then hands over to the battle UI and starts the match. ShowMatchInfo restricts input
 * and ESC, then either sends READY to the battle server or runs a local timed countdown. In the
 * server path, packet handlers set mGameStartTime and start Co_StartRealtimeInfo; any received
 * action broadcast sets the start time to now. Both countdown loops compare wall-clock time with
 * mGameStartTime. ShowClearInfo instead queues a cutscene whose slide-in animation has a two-click
 * skip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;

using M2Share.Packet.CBPacket;

using M2Network;

public class UIBattleZonePreInfo : MonoBehaviour
{
    #region UI Reference
    public UIBattleZoneMatchInfo MatchInfo;

    public UISprite Countdown;

    public TweenScale CountdownScale;
    public TweenAlpha CountdownAlpha;

    public UIBattleZoneClearInfo ClearInfo;
    public UIEventListener ClearInfoSkipListener;
    #endregion
    /// <summary>
    /// First click stops the slide-in; once true, the next click skips the whole cutscene.
    /// Co_StartStageClearInfo also sets it true after the slide-in.
    /// </summary>
    private bool mClearInfoSkip;
    /// <summary>
    /// Moment the countdown loops hand over to the battle; DateTime.MaxValue keeps
    /// Co_StartRealtimeInfo waiting without counting.
    /// </summary>
    private DateTime mGameStartTime;
    #region Unity Methods
    private void Awake()
    {
        // Handlers are registered with this component as owner; the five action-response packets
        // below all end in OnReceiveActionBroadCastResPacket.
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_LoadingDonePacketId, BC_LoadingDonePacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_SendReconnectDataPacketId, BC_SendReconnectDataPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_ReconnectBattleServerAnsPacketId, BC_ReconnectBattleServerAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_SyncDestinationResPacketId, BC_SyncDestinationResPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_TryAttackResPacketId, BC_TryAttackResPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_SpawnPetResPacketId, BC_SpawnPetResPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_DespawnPetResPacketId, BC_DespawnPetResPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacketId.BC_PlayKnockdownResPacketId, BC_PlayKnockdownResPacketHandler);

        ClearInfoSkipListener.onClick = OnClickStageTargetSkip;
    }
    #endregion

    #region Local Methods
    /// <summary>
    /// A count of 0 plays the start effect; otherwise it shows sprite "FONT_B_{count}", so 3 gives
    /// "FONT_B_3".
    /// </summary>
    private void SetCountdown(int count)
    {
        if (count == 0)
        {
            ShowStartFx();
        }
        else
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_46_PVP_COUNT);

            Countdown.gameObject.SetActive(true);
            Countdown.spriteName = string.Format("FONT_B_{0}", count);
            Countdown.MakePixelPerfect();

            // Tweens are reset before playing so each new digit restarts its scale and fade from
            // the beginning.
            CountdownScale.ResetToBeginning();
            CountdownAlpha.ResetToBeginning();
            CountdownScale.PlayForward();
            CountdownAlpha.PlayForward();
        }
    }

    public void ShowStartFx()
    {
        SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_45_PVP_START);

        Countdown.gameObject.SetActive(false);
        Fx Prefab = LocalizeMgr.Instance.CreateAndPlayFx("LOCALIZATION@START_01", Countdown.transform, FxUsage.UI, false);
    }

    public void ShowMatchInfo()
    {
        gameObject.SetActive(true);

        MatchInfo.gameObject.SetActive(true);
        MatchInfo.SetMatchInfo();

        Countdown.gameObject.SetActive(false);
        ClearInfo.gameObject.SetActive(false);

        UpdatePlayerRoomState();
    }

    private void UpdatePlayerRoomState()
    {
        MatchInfo.gameObject.SetActive(true);

        M2.UI.OnRestrictInput();
        M2.UI.OnRestrictESC();

        // In sync content the countdown waits for a start time delivered through the packet
        // handlers; otherwise it runs locally.
        if (GBattleZoneHelper.IsSyncContents())
        {
            CBBattleRoomPlayerStateUpdateNotiPacket SendPacket =
                new CBBattleRoomPlayerStateUpdateNotiPacket()
                {
                    BattleRoomId = (long)GPvpBattleHelper.BattleRoomId,
                    State = BattlePlayerState.READY,
                };

            GBattleServer.Instance.Send(SendPacket);
        }
        else
        {
            StartCoroutine(Co_StartAsyncInfo());
        }
    }

    /// <summary>
    /// Shows match info for 3 scaled seconds, then the clear info, then counts down 5 seconds of
    /// wall-clock time before starting the match.
    /// </summary>
    private IEnumerator Co_StartAsyncInfo()
    {
        yield return new WaitForSeconds(3f);

        MatchInfo.gameObject.SetActive(false);

        LevelController.Instance.StopPvpReadyCamera();

        ClearInfo.gameObject.SetActive(true);
        ClearInfo.SetClearInfo();

        // -1 never equals a truncated remaining time, so the first frame always shows a digit.
        int countTime = -1;
        mGameStartTime = TimeUtil.GetCurrentDateTime().AddSeconds(5);

        while (true)
        {
            var curTime = TimeUtil.GetCurrentDateTime();

            // Once past the start time it shows the battle UI, hides this screen and starts the
            // match.
            if (curTime > mGameStartTime)
            {
                if (LevelController.Instance.BattleUI != null)
                {
                    LevelController.Instance.BattleUI.ShowUI();
                }

                gameObject.SetActive(false);

                GPvpBattleHelper.MatchStart();

                break;
            }

            var remainTimeSpan = (mGameStartTime - curTime);

            // Remaining seconds are truncated, so SetCountdown runs only when the integer changes:
            // 4.99 s gives 4, then 3, 2 and 1, and under one second gives 0, which plays the start
            // effect.
            if (countTime != (int)(remainTimeSpan).TotalSeconds)
            {
                countTime = (int)(remainTimeSpan).TotalSeconds;

                SetCountdown(countTime);
            }

            yield return null;
        }

        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();
    }

    /// <summary>
    /// Same countdown as the async path, but with no initial wait and a start time set by the
    /// packet handlers. It checks the battle server connection every frame, including while
    /// waiting.
    /// </summary>
    private IEnumerator Co_StartRealtimeInfo()
    {
        MatchInfo.gameObject.SetActive(false);

        LevelController.Instance.StopPvpReadyCamera();

        ClearInfo.gameObject.SetActive(true);
        ClearInfo.SetClearInfo();

        int countTime = -1;

        while (true)
        {
            if (mGameStartTime != DateTime.MaxValue)
            {
                var curTime = TimeUtil.GetCurrentDateTime();

                if (curTime > mGameStartTime)
                {
                    if (LevelController.Instance.BattleUI != null)
                    {
                        LevelController.Instance.BattleUI.ShowUI();
                    }

                    gameObject.SetActive(false);

                    GPvpBattleHelper.MatchStart();

                    break;
                }

                var remainTimeSpan = (mGameStartTime - curTime);

                if (countTime != (int)(remainTimeSpan).TotalSeconds)
                {
                    countTime = (int)(remainTimeSpan).TotalSeconds;

                    SetCountdown(countTime);
                }
            }

            GPvpBattleHelper.UpdateBattleServerConnectCheck();

            yield return null;
        }

        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();
    }

    private void BC_LoadingDonePacketHandler(PacketBase _RecvedPacket)
    {
        var recvedPacket = _RecvedPacket as BCLoadingDonePacket;
        // With a future start time, elapsed time is synced to 5 seconds before it. A start 3 s
        // ahead therefore syncs to a point 2 s in the past. A start already passed syncs to the
        // start itself.
        mGameStartTime = recvedPacket.StartTime;

        if (mGameStartTime > TimeUtil.GetCurrentDateTime())
        {
            LevelController.Instance.SyncElapsedTime(mGameStartTime.AddSeconds(-5));
        }
        else
        {
            LevelController.Instance.SyncElapsedTime(mGameStartTime);
        }

        StartCoroutine(Co_StartRealtimeInfo());
    }

    private void BC_SendReconnectDataPacketHandler(PacketBase _RecvedPacket)
    {
        var recvedPacket = _RecvedPacket as BCSendReconnectDataPacket;

        // DateTime.MinValue means no start time yet, so it returns to the ready state and resends
        // READY in sync content.
        if (recvedPacket.StartTime == DateTime.MinValue)
        {
            UpdatePlayerRoomState();
            return;
        }

        mGameStartTime = recvedPacket.StartTime;

        if (mGameStartTime > TimeUtil.GetCurrentDateTime())
        {
            LevelController.Instance.SyncElapsedTime(mGameStartTime.AddSeconds(-5));
        }
        else
        {
            LevelController.Instance.SyncElapsedTime(mGameStartTime);
        }

        StartCoroutine(Co_StartRealtimeInfo());
    }

    private void BC_ReconnectBattleServerAnsPacketHandler(PacketBase _RecvedPacket)
    {
        var recvedPacket = _RecvedPacket as BCReconnectBattleServerAnsPacket;

        // On failure it releases the input and ESC restrictions that ShowMatchInfo set and hides
        // the screen.
        if (recvedPacket.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            M2.UI.OffRestrictInput();
            M2.UI.OffRestrictESC();
            gameObject.SetActive(false);
        }
    }

    private void BC_SyncDestinationResPacketHandler(PacketBase _RecvedPacket)
    {
        OnReceiveActionBroadCastResPacket();
    }

    private void BC_TryAttackResPacketHandler(PacketBase _RecvedPacket)
    {
        OnReceiveActionBroadCastResPacket();
    }

    private void BC_SpawnPetResPacketHandler(PacketBase _RecvedPacket)
    {
        OnReceiveActionBroadCastResPacket();
    }

    private void BC_DespawnPetResPacketHandler(PacketBase _RecvedPacket)
    {
        OnReceiveActionBroadCastResPacket();
    }

    private void BC_PlayKnockdownResPacketHandler(PacketBase _RecvedPacket)
    {
        OnReceiveActionBroadCastResPacket();
    }

    /// <summary>
    /// An action broadcast means the match is already running, so the start time becomes now, the
    /// intro cutscene is skipped and the realtime loop finishes almost at once.
    /// </summary>
    private void OnReceiveActionBroadCastResPacket()
    {
        mGameStartTime = TimeUtil.GetCurrentDateTime();
        CutSceneMgr.Instance.Skip(CutSceneTag.INTRO_PVP);
        StartCoroutine(Co_StartRealtimeInfo());
    }

    /// <summary>
    /// Queues a cutscene that runs Co_StartStageClearInfo and then calls the end callback. The
    /// callback restores the 3D panel, shows the battle UI and starts stage init. It also removes
    /// the time scale the coroutine added under the same GetHashCode key.
    /// </summary>
    public void ShowClearInfo()
    {
        gameObject.SetActive(true);

        MatchInfo.gameObject.SetActive(false);
        Countdown.gameObject.SetActive(false);
        ClearInfo.gameObject.SetActive(true);
        ClearInfo.SetClearInfo();

        LevelController.Instance.StopPvpReadyCamera();

        var Data = new CutSceneEndFuncData(
        Co_StartStageClearInfo(),
        (skip) =>
        {
            LevelController.Instance.BattleUI.UI3DPanelViewEnable = true;
            M2UIDefine.SetUI3dPanelVisible(UIPageKind.Page_BattleZone_Battle, M2UIDefine.UI3DPanelVisibleType.ALPHA);

            gameObject.SetActive(false);
            LevelController.Instance.BattleUI.ShowUI();

            TimeMgr.Instance.RemoveTimeScale(GetHashCode());
            LevelController.Instance.StartStageInit();

            if (GBattleZoneHelper.IsContinuousBattle)
            {
                GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.CURRENT_STAGE_AUTO_START);
            }
        },
        PriorityType.CUTSCENE_FIRST_PRIORITY);

        Data.SetFlag(CutSceneBitFlag.JOYSTICk, CutSceneBitFlag.DISABLE_CHATTING);
        Data.SetTag(CutSceneTag.BATTLEZONE_BATTLE);
        NotifyMgr.Instance.AddNotifyData(Data);

        // Asks NotifyMgr to process its queue now rather than on its own schedule.
        NotifyMgr.Instance.UpdateImmedeately();
    }

    /// <summary>
    /// Time scale is set to 0 under this object's hash, so the animation uses unscaled delta and
    /// realtime waits. Stage name slides from y 520 to 250 and targets from -620 to -230 over 0.5
    /// s; at 0.25 s they sit at 385 and -425. After a 2 s hold they slide back out.
    /// </summary>
    private IEnumerator Co_StartStageClearInfo()
    {
        TimeMgr.Instance.AddTimeScale(GetHashCode(), 0f);

        float waitTime = 0.5f;
        float elapsedTime = 0f;

        Vector3 tempPos = ClearInfo.StageNameRootTween.transform.localPosition;
        tempPos.y = 520f;
        ClearInfo.StageNameRootTween.transform.localPosition = tempPos;

        tempPos = ClearInfo.TargetRootTween.transform.localPosition;
        tempPos.y = -620f;
        ClearInfo.TargetRootTween.transform.localPosition = tempPos;

        mClearInfoSkip = false;

        while (elapsedTime < waitTime)
        {
            elapsedTime += Time.unscaledDeltaTime;

            tempPos = ClearInfo.StageNameRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(520f, 250f, elapsedTime / waitTime);
            ClearInfo.StageNameRootTween.transform.localPosition = tempPos;

            tempPos = ClearInfo.TargetRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(-620f, -230f, elapsedTime / waitTime);
            ClearInfo.TargetRootTween.transform.localPosition = tempPos;

            // A click during the slide-in breaks the loop early, and ResetPosition is then called.
            if (mClearInfoSkip)
            {
                break;
            }

            yield return null;
        }

        ClearInfo.ResetPosition();
        // From here, a click skips the whole cutscene instead.
        mClearInfoSkip = true;

        // The 2 s hold can only be cut short by skipping the cutscene.
        yield return new WaitForSecondsRealtime(2f);

        elapsedTime = 0f;

        while (elapsedTime < waitTime)
        {
            elapsedTime += Time.unscaledDeltaTime;

            tempPos = ClearInfo.StageNameRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(250f, 520f, elapsedTime / waitTime);
            ClearInfo.StageNameRootTween.transform.localPosition = tempPos;

            tempPos = ClearInfo.TargetRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(-230f, -620f, elapsedTime / waitTime);
            ClearInfo.TargetRootTween.transform.localPosition = tempPos;

            yield return null;
        }
    }

    /// <summary>
    /// The first click ends the slide-in early; later clicks skip the BATTLEZONE_BATTLE cutscene.
    /// </summary>
    private void OnClickStageTargetSkip(GameObject go)
    {
        if (!mClearInfoSkip)
        {
            mClearInfoSkip = true;
        }
        else
        {
            CutSceneMgr.Instance.Skip(CutSceneTag.BATTLEZONE_BATTLE);
        }
    }

    #endregion
}
