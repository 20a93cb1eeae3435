/*
 * Runs the end-of-battle result screen as a chain of cut-scene steps. SetPageData records the
 * party's stage, spot and stage type. Each enable hides the reward widgets and resets them, then
 * SetCutSceneData wraps coroutines for the pose, background slide, reward slides and buttons in
 * CutSceneBaseData entries and adds them to NotifyMgr with their PriorityType. With continuous
 * battle on, it adds a stop check and a 2-second wait that sends the next auto-battle request;
 * otherwise it adds the higher-equipment check, the quest-complete check and an end step.
 * Co_PlayBackGround shifts the camera projection, and OnPostDisable resets it.
 */
using System;
using System.Collections;
using SytaVia;
using M2Network;
using UnityEngine;

public class PageBattleZoneResult : PageView
{
    /// <summary>
    /// Recorded from the player's current party in SetPageData; Co_EndProcess passes ResultStageId
    /// to the content-unlock dialog.
    /// </summary>
    [NonSerialized]
    public int ResultStageId;

    [NonSerialized]
    public int ResultSpotId;

    [NonSerialized]
    public StageType ResultStageType;

    public GameObject RewardRoot;
    public GameObject RewardMidRoot;
    public UISprite RewardBackground;
    /// <summary>
    /// Its local x, divided by half the panel window width, gives the final horizontal projection
    /// offset in Co_PlayBackGround.
    /// </summary>
    public Transform CharacterCenterPositionRoot;

    public UIGoodsBonusList GoodsBonusList;
    public UIBattleZoneResultClearInfo ResultClearInfo;
    public UIBattleZoneResultRewardBoxSlot ResultRewardBoxSlot;
    public UIBattleZoneResultMiniInfoSlot ResultMiniInfoSlot;
    public UIBattleZoneResultRewardEXPSlot ResultExpSlot;
    public UIBattleZoneResultRewardSlot ResultRewardSlot;
    public UIBattleZoneResultButtons ResultBottons;
    public UIEventListener DamageMeterListener;

    [NonSerialized]
    public bool IsTopbarVisible;

    /// <summary>
    /// Marks that the three origin positions below have been recorded; the slide coroutines start
    /// each slot 1000 units off these points and end exactly on them.
    /// </summary>
    private bool mPosSet;
    private Vector3 mResultRewardBoxSlotOriginPos;
    private Vector3 mRewardExpRootOriginPos;
    private Vector3 mResultRewardSlotOriginPos;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_Result;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        ResultStageId = Player.Instance.CurrentPartyStageId;
        ResultSpotId = Player.Instance.CurrentPartySpotId;
        ResultStageType = Player.Instance.CurrentStageType;
    }

    public override void OnPostEnable()
    {
        // Origins are recorded only on the first enable, so later showings keep the layout
        // positions even if an earlier showing left a slot partway through its slide.
        if (!mPosSet)
        {
            mPosSet = true;

            mResultRewardBoxSlotOriginPos = ResultRewardBoxSlot.gameObject.transform.localPosition;
            mRewardExpRootOriginPos = ResultExpSlot.gameObject.transform.localPosition;
            mResultRewardSlotOriginPos = ResultRewardSlot.gameObject.transform.localPosition;
        }

        Initalize();
    }

    public override void OnPostDisable()
    {
        // Puts back the camera's own projection, undoing the offsets that Co_PlayBackGround wrote
        // into the projection matrix.
        OrbitGameObject.Instance.Cam.ResetProjectionMatrix();
    }

    private new void Awake()
    {
        DamageMeterListener.onClick = OnClickDamageMeter;
    }

    /// <summary>
    /// Runs on every enable: lifts the ESC restriction, clears the top bar flag, then rebuilds the
    /// reward UI and its cut-scene queue.
    /// </summary>
    public void Initalize()
    {
        M2.UI.OffRestrictESC();
        IsTopbarVisible = false;

        InitalizeRewardUI();
    }

    /// <summary>
    /// Hides the mid area, buttons, bonus list and clear info until Co_VisibleButton turns them on,
    /// adds this page's steps, then lets each slot initialize and add its own; the bonus list uses
    /// land-event data for LANDEVENT stages and stage data otherwise.
    /// </summary>
    public void InitalizeRewardUI()
    {
        PageSystem.Instance.UpdateStopContinuousBattle(false);

        RewardMidRoot.SafeSetActive(false);
        ResultBottons.SafeSetActive(false);
        GoodsBonusList.SafeSetActive(false);
        ResultClearInfo.gameObject.SetActive(false);

        // Runs before the slots' Initialize calls, but a Co_ method's body does not start until
        // its enumerator is first advanced, so the BoxRewardItemList check in
        // Co_ResultRewardBoxUIMove sees the slot after Initialize.
        SetCutSceneData();
        ResultMiniInfoSlot.Initialize();
        ResultMiniInfoSlot.SetCutSceneData();
        ResultRewardBoxSlot.Initialize();
        ResultRewardBoxSlot.SetCutSceneData();
        ResultExpSlot.Initialize();
        ResultExpSlot.SetCutSceneData();

        if (Player.Instance.CurrentStageType == StageType.LANDEVENT)
        {
            LandEventContentInfo cd = new LandEventContentInfo(Player.Instance.Faction, Player.Instance.CurrentPartyStageId, Player.Instance.CurrentPartyLandEventLevel, Player.Instance.CurrentPartySpawnEventType);
            GoodsBonusList.UpdateBonusList(cd, true);
        }
        else
        {
            StageContentInfo cd = new StageContentInfo(Player.Instance.CurrentStageType, Player.Instance.Faction, Player.Instance.CurrentPartyStageId);
            GoodsBonusList.UpdateBonusList(cd, true);
        }

        ResultRewardSlot.Initialize();
    }

    /// <summary>
    /// Hides the background and the three slide targets so that each one appears only when its
    /// coroutine activates it. Most steps block both input and ESC, and every step is set to
    /// continue straight into the next cut scene.
    /// </summary>
    public void SetCutSceneData()
    {
        RewardBackground.gameObject.SafeSetActive(false);
        ResultRewardBoxSlot.gameObject.SafeSetActive(false);
        ResultExpSlot.gameObject.SafeSetActive(false);
        ResultRewardSlot.gameObject.SafeSetActive(false);

        // 승리, 패배 캐릭터 모션
        CutSceneBaseData cutSceneData = new CutSceneBaseData(Co_PlayCharacterMotion(), PriorityType.RESULT_READY);
        cutSceneData.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneData.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneData);

        // 배경 흰화면에서 변경
        CutSceneBaseData cutSceneDataPlayBackGround = new CutSceneBaseData(Co_PlayBackGround(), PriorityType.RESULT_START);

        cutSceneDataPlayBackGround.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneDataPlayBackGround.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneDataPlayBackGround);

        // 상자 UI
        CutSceneBaseData cutSceneDataRewardBoxUI = new CutSceneBaseData(Co_ResultRewardBoxUIMove(), PriorityType.RESULT_BOX_SLOT_MOVE);

        cutSceneDataRewardBoxUI.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneDataRewardBoxUI.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneDataRewardBoxUI);

        CutSceneBaseData cutSceneDataMidUI = new CutSceneBaseData(Co_MidUIMove(), PriorityType.RESULT_MID_SLOT_MOVE);

        cutSceneDataMidUI.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneDataMidUI.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneDataMidUI);

        CutSceneBaseData cutSceneDataRewardUI = new CutSceneBaseData(Co_RewardUIMove(), PriorityType.RESULT_REWARD_SLOT_MOVE);

        cutSceneDataRewardUI.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneDataRewardUI.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneDataRewardUI);

        CutSceneBaseData cutSceneDataButton = new CutSceneBaseData(Co_VisibleButton(), PriorityType.RESULT_END);

        cutSceneDataButton.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_INPUT,
            CutSceneBitFlag.RESTRIC_ESC
        });
        cutSceneDataButton.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutSceneDataButton);


        // 자동 전투
        if (GBattleZoneHelper.IsContinuousBattle)
        {
            
            // 자동전투 스탑 체크
            CutSceneBaseData cutSceneAutoBattleEndCheck = new CutSceneBaseData(Co_AutoBattleEndCheck(), PriorityType.RESULT_AUTO_BATTLE_END_CHECK);

            // The two auto-battle steps block ESC but not input, so a damage meter click can still
            // turn continuous battle off while Co_AutoBattleWait is counting.
            cutSceneAutoBattleEndCheck.SetFlag(new CutSceneBitFlag[]
            {
                CutSceneBitFlag.RESTRIC_ESC
            });
            cutSceneAutoBattleEndCheck.SetContinuousCutSceneImmedeately(true);

            NotifyMgr.Instance.AddNotifyData(cutSceneAutoBattleEndCheck);

            CutSceneBaseData cutSceneAutoBattleWait = new CutSceneBaseData(Co_AutoBattleWait(), PriorityType.RESULT_AUTO_BATTLE_WAIT);

            cutSceneAutoBattleWait.SetFlag(new CutSceneBitFlag[]
            {
                CutSceneBitFlag.RESTRIC_ESC
            });
            cutSceneAutoBattleWait.SetContinuousCutSceneImmedeately(true);

            NotifyMgr.Instance.AddNotifyData(cutSceneAutoBattleWait);
        }
        else
        {
            // Each ESC handler here closes its page only if it is the current additive page, and
            // always returns true.
            CutSceneBaseData cutSceneDataHigherItem = new CutSceneBaseData(GBattleZoneHelper.Co_CheckHigherEquipList(), PriorityType.RESULT_CHECK_HIGHER_EQUIP_LIST);

            cutSceneDataHigherItem.OnHandleESC = () =>
            {
                if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_HigherEquipItemList);
                }

                return true;
            };

            cutSceneDataHigherItem.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneDataHigherItem);

            CutSceneBaseData cutSceneDataMission = new CutSceneBaseData(GBattleZoneHelper.Co_CheckQuestComplete(), PriorityType.RESULT_CHECK_QUEST_COMPLETE);

            cutSceneDataMission.OnHandleESC = () =>
            {
                if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Complete);
                }

                return true;
            };

            cutSceneDataMission.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneDataMission);

            CutSceneEndFuncData cutSceneDataEndProcess = new CutSceneEndFuncData(Co_EndProcess(), EndProcessAction, PriorityType.RESULT_ENDPROCESS);

            cutSceneDataEndProcess.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneDataEndProcess);
        }
    }

    /// <summary>
    /// The one-second wait uses unscaled time, so Time.timeScale does not change it. Any
    /// FinishReason other than CLEAR takes the lose branch, with the fail sound and the lose
    /// motion.
    /// </summary>
    public IEnumerator Co_PlayCharacterMotion()
    {
        if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.CLEAR)
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_44_STAGE_FINISH_POSE, volumeScale: 1.0f, delay: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_A, volumeScale: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1.0f, delay: 0.5f);
            yield return M2.Player.Instance.PlayWin();
        }
        else
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_16_STAGERESULT_FAIL, volumeScale: 1.0f, delay: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1.0f, delay: 0.5f);
            yield return M2.Player.Instance.PlayLose();
        }
    }

    /// <summary>
    /// Over 0.3 seconds of scaled time it slides the background in from 1000 units to the right and
    /// lerps projection element [0,2] from 0 to endHorizontal. The matrix is copied from the camera
    /// once, with [1,2] set to 0. The loop's last frame has time / duration below 1, so the final
    /// position and offset are written after it.
    /// </summary>
    public IEnumerator Co_PlayBackGround()
    {
        RewardBackground.gameObject.SafeSetActive(true);
        RewardBackground.ResetAndUpdateAnchors();

        Vector3 pos = RewardBackground.transform.localPosition;

        UIPanel panel = GetComponent<UIPanel>();
        Vector2 windowSize = panel.GetWindowSize();

        Camera camera = OrbitGameObject.Instance.Cam;
        Matrix4x4 camProjMat = camera.projectionMatrix;
        camProjMat[1, 2] = 0.0f;

        float startHorizontal = 0.0f;
        // Example: with CharacterCenterPositionRoot at x = 200 and a window 1280 wide,
        // endHorizontal = -200 / 640 = -0.3125.
        float endHorizontal = -CharacterCenterPositionRoot.localPosition.x / (windowSize.x * 0.5f);

        const float duration = 0.3f;
        float time = 0.0f;

        Vector3 fromPos = pos + Vector3.right * 1000;
        Vector3 toPos = pos;

        while (time < duration)
        {
            // This is fromPos + (toPos - fromPos) * t, where fromPos = toPos + 1000 right; with
            // t = time / duration it starts 1000 units right and ends at toPos.
            RewardBackground.gameObject.transform.localPosition = fromPos + (toPos - fromPos) * (time / duration);
            camProjMat[0, 2] = Mathf.Lerp(startHorizontal, endHorizontal, time / duration);
            camera.projectionMatrix = camProjMat;
            time += Time.deltaTime;
            yield return null;
        }

        RewardBackground.gameObject.transform.localPosition = toPos;
        camProjMat[0, 2] = endHorizontal;
        camera.projectionMatrix = camProjMat;
    }

    /// <summary>
    /// Final visual step: shows the mid root, buttons and bonus list, initializes the buttons and
    /// clear info, then holds for 0.2 seconds of scaled time.
    /// </summary>
    public IEnumerator Co_VisibleButton()
    {
        RewardMidRoot.SafeSetActive(true);

        ResultBottons.SafeSetActive(true);
        ResultBottons.Initialze();

        GoodsBonusList.SafeSetActive(true);
        ResultClearInfo.Initialize();

        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// With no box reward items the slot stays hidden, as SetCutSceneData left it. Otherwise it
    /// drops in from 1000 units above its origin over 0.3 seconds, keeping x at the origin and z at
    /// 0; the final line restores the full origin, including z.
    /// </summary>
    public IEnumerator Co_ResultRewardBoxUIMove()
    {
        if (ResultRewardBoxSlot.BoxRewardItemList.Count <= 0)
        {
            yield break;
        }

        ResultRewardBoxSlot.gameObject.SafeSetActive(true);

        const float duration = 0.3f;
        float time = 0.0f;

        Vector3 fromPos = mResultRewardBoxSlotOriginPos + Vector3.up * 1000f;
        Vector3 toPos = mResultRewardBoxSlotOriginPos;

        while (time <= duration)
        {
            // Example: at time 0.15, y = origin.y + 1000 + (-1000) * 0.5 = origin.y + 500.
            ResultRewardBoxSlot.gameObject.transform.localPosition = new Vector3(toPos.x, fromPos.y + (toPos.y - fromPos.y) * time / duration, 0f);
            time += Time.deltaTime;
            yield return null;
        }

        ResultRewardBoxSlot.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Same 0.3-second slide as the box slot, but horizontal: it starts 1000 units right of the EXP
    /// slot's origin and keeps y at the origin.
    /// </summary>
    public IEnumerator Co_MidUIMove()
    {
        ResultExpSlot.gameObject.SafeSetActive(true);

        const float duration = 0.3f;
        float time = 0.0f;

        Vector3 fromPos = mRewardExpRootOriginPos + Vector3.right * 1000f;
        Vector3 toPos = mRewardExpRootOriginPos;

        while (time <= duration)
        {
            ResultExpSlot.gameObject.transform.localPosition = new Vector3(fromPos.x + (toPos.x - fromPos.x) * time / duration, toPos.y, 0f);
            time += Time.deltaTime;
            yield return null;
        }

        ResultExpSlot.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Mirrors Co_MidUIMove for the reward slot.
    /// </summary>
    public IEnumerator Co_RewardUIMove()
    {
        ResultRewardSlot.gameObject.SafeSetActive(true);

        const float duration = 0.3f;
        float time = 0.0f;

        Vector3 fromPos = mResultRewardSlotOriginPos + Vector3.right * 1000.0f;
        Vector3 toPos = mResultRewardSlotOriginPos;

        while (time <= duration)
        {
            ResultRewardSlot.gameObject.transform.localPosition = new Vector3(fromPos.x + (toPos.x - fromPos.x) * time / duration, toPos.y, 0.0f);
            time += Time.deltaTime;
            yield return null;
        }

        ResultRewardSlot.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Rechecks continuous battle when the step runs, because it may have been turned off after it
    /// was queued. A stop reported by IsCheckEndAutoBattle turns continuous battle off, and
    /// Co_AutoBattleWait then leaves without sending anything.
    /// </summary>
    public IEnumerator Co_AutoBattleEndCheck()
    {
        if (!GBattleZoneHelper.IsContinuousBattle)
        {
            yield break;
        }

        bool stopAutoBattle = GBattleZoneHelper.IsCheckEndAutoBattle();

        if (stopAutoBattle)
        {
            GBattleZoneHelper.SetContinuousBattle(false, true);
        }

        yield return null;
    }

    /// <summary>
    /// Counts 2 seconds of scaled time and checks every frame whether continuous battle was turned
    /// off, by the stop check or by the damage meter click; only a full wait sends the next
    /// auto-battle request.
    /// </summary>
    public IEnumerator Co_AutoBattleWait()
    {
        if (!GBattleZoneHelper.IsContinuousBattle)
        {
            yield break;
        }

        float waitTime = 2.0f;
        float time = 0.0f;

        while (time < waitTime)
        {
            time += Time.deltaTime;

            if (!GBattleZoneHelper.IsContinuousBattle)
            {
                yield break;
            }

            yield return null;
        }


        // 전투 재개
        GGameServer.Instance.Send(GBattleZoneHelper.GetAutoBattlePacket());
    }

    /// <summary>
    /// With no BattleResultData nothing opens. A clear shows the content-unlock dialog for
    /// ResultStageId, and any other finish reason opens the power-up guide page.
    /// </summary>
    IEnumerator Co_EndProcess()
    {
        if (GBattleZoneHelper.BattleResultData != null)
        {
            if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.CLEAR)
            {
                GContentLockHelper.ShowContentUnlockDialog(ResultStageId);
            }
            else
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_CharPowerUpGuide);
            }
        }

        yield break;
    }

    /// <summary>
    /// End callback of the end step; isSkip is ignored, so the guide check runs whether or not the
    /// step was skipped.
    /// </summary>
    void EndProcessAction(bool isSkip)
    {
        GameManager.Instance.TutorialSystem.CheckGuideInfo();
    }

    /// <summary>
    /// Turns continuous battle off before opening the damage page, which also makes a pending
    /// Co_AutoBattleWait leave without sending.
    /// </summary>
    public void OnClickDamageMeter(GameObject obj)
    {
        GBattleZoneHelper.SetContinuousBattle(false, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_DamegeInfo);
    }
}
