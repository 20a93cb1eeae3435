/*
 * Automates repeated story-stage runs on the world map, optionally mixing in PvP matchmaking
 * during a stage. AutoStage checks a start and a destination given as difficulty 1 to 3, spot 1 to
 * 7 and stage 1 to 7. Co_AutoStage then turns on kill and invincibility cheats and opens the world
 * map. Each loop selects the difficulty, opens the spot, enters the stage and runs
 * Co_AutoStage_Loop, which plays the battle with auto play and clears the result page. With
 * usePvp, a watcher on this component handles matches found mid-stage and afterwards restarts
 * stage runs where the party was.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using static M2TableDB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GGameServer = M2Network.GGameServer;
using GCreateGuildAnsPacket = M2Share.Packet.CGPacket.GCGuildCreateAnsPacket;
using CGPacket = M2Share.Packet.CGPacket;



using Object = UnityEngine.Object;

public partial class AutoTestSystem
{
    /// <summary>
    /// Holds the invite watcher, which runs on this component rather than on mCurrentCoroutine, so
    /// a newer watcher can stop the older one.
    /// </summary>
    private Coroutine mPVPInviteControlCoroutine;

    public void AutoConnectCreatePcStage()
    {
        if ((!IsPageOpen(UIPageKind.Main_ServerSelecter) && !IsPageOpen(UIPageKind.Main_Title)) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePcStage());
    }

    private IEnumerator Co_AutoConnectCreatePcStage()
    {
        int deviceIdNum = GetDeviceIdNum();
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        yield return Co_AutoConnect(deviceIdNum, -1, true);
        yield return Co_SkipBaseAction();
        yield return Co_Cheat_ClearStageAll();
        // Runs a fixed range from difficulty 1, spot 1, stage 1 to difficulty 3, spot 7, stage 7,
        // with no loop limit and PvP off.
        yield return Co_AutoStage(1, 1, 1, 3, 7, 7, int.MaxValue, false);
    }

    public void AutoStage(int difficulty = -1, int spotIndex = -1, int stageIndex = -1, int destDifficulty = -1, int destSpotIndex = -1, int destStageIndex = -1, int loopCount = -1, bool usePvp = false)
    {
        if (!IsPageOpen(UIPageKind.Page_Town_Main) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("로비에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        // Each -1 argument takes a default: start 1/1/1, destination 3/7/7, and int.MaxValue
        // loops.
        if (difficulty == -1)
        {
            difficulty = 1;
        }
        if (spotIndex == -1)
        {
            spotIndex = 1;
        }
        if (stageIndex == -1)
        {
            stageIndex = 1;
        }
        if (destDifficulty == -1)
        {
            destDifficulty = 3;
        }
        if (destSpotIndex == -1)
        {
            destSpotIndex = 7;
        }
        if (destStageIndex == -1)
        {
            destStageIndex = 7;
        }
        if (loopCount == -1)
        {
            loopCount = int.MaxValue;
        }

        bool validInput = true;
        // Bounds: difficulty 1 to 3, spot and stage 1 to 7 for both ends, and at least one loop.
        if (difficulty < 1 || difficulty > 3 || spotIndex < 1 || spotIndex > 7 || stageIndex < 1 || stageIndex > 7 || loopCount < 1
            || destDifficulty < 1 || destDifficulty > 3 || destSpotIndex < 1 || destSpotIndex > 7 || destStageIndex < 1 || destStageIndex > 7)
        {
            validInput = false;
        }

        // The destination must not come before the start in (difficulty, spot, stage) order. For
        // example, start 2/3/5 with destination 2/3/4 is rejected, while destination 2/4/1 is
        // accepted.
        if (destDifficulty < difficulty)
        {
            validInput = false;
        }
        else if (destDifficulty == difficulty)
        {
            if (destSpotIndex < spotIndex)
            {
                validInput = false;
            }
            else if (destSpotIndex == spotIndex && destStageIndex < stageIndex)
            {
                validInput = false;
            }
        }

        if (validInput)
        {
            // The start stage must also be openable for this player. Its table id comes from the
            // open spot data.
            int stageTableId = GetStageTableIdByIndex(difficulty, spotIndex, stageIndex);
            if (!Player.Instance.CanOpenStage(stageTableId, false))
            {
                validInput = false;
            }
        }

        if (!validInput)
        {
            SystemDialogData.Create("잘못된 값을 입력 하셨습니다.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoStage(difficulty, spotIndex, stageIndex, destDifficulty, destSpotIndex, destStageIndex, loopCount, usePvp));
    }

    /// <summary>
    /// Drives the stage runs. The cheat flags are set first because every battle after this relies
    /// on them.
    /// </summary>
    private IEnumerator Co_AutoStage(int difficulty, int spotIndex, int stageIndex, int destDifficulty, int destSpotIndex, int destStageIndex, int loopCount, bool usePvp)
    {
        // 무적, 즉사
        GM2Enum.CHEAT_PC_KILL = true;
        GM2Enum.CHEAT_PC_INVINCIBLE = true;

        // 월드맵 이동
        yield return Co_AutoStage_MoveSpotRoot();

        // int.MaxValue marks an unlimited run. This while loop never exits, so the cleanup below
        // is reached only after a finite count.
        if (loopCount == int.MaxValue)
        {
            while (true)
            {
                // 난이도 조정
                yield return Co_AutoStage_SelectDifficulty(difficulty);

                // 스팟 정보 열기
                yield return Co_AutoStage_OpenSpotInfo(spotIndex);

                // 스테이지 입장
                yield return Co_AutoStage_EnterStage(stageIndex);

                // 루프
                yield return Co_AutoStage_Loop(difficulty, spotIndex, stageIndex, destDifficulty, destSpotIndex, destStageIndex, loopCount, usePvp);
            }
        }

        // The remaining count passed on is loopCount - i: a loopCount of 3 gives 3, 2, 1.
        for (int i = 0; i < loopCount; i++)
        {
            // 난이도 조정
            yield return Co_AutoStage_SelectDifficulty(difficulty);

            // 스팟 정보 열기
            yield return Co_AutoStage_OpenSpotInfo(spotIndex);

            // 스테이지 입장
            yield return Co_AutoStage_EnterStage(stageIndex);

            // 루프
            yield return Co_AutoStage_Loop(difficulty, spotIndex, stageIndex, destDifficulty, destSpotIndex, destStageIndex, loopCount - i, usePvp);
        }

        // 버그 방지용
        GM2Enum.CHEAT_PC_KILL = false;
        GM2Enum.CHEAT_PC_INVINCIBLE = false;
        SetAutoTestSystem(false);
    }

    private IEnumerator Co_AutoStage_MoveSpotRoot()
    {
        // 월드맵 이동
        yield return TryClickUntilPageOpen(ButtonKind.TOWN_MAIN_SPOTROOT, UIPageKind.Page_WorldMap_Main);

        // Spot buttons are clicked only after the world-map camera stops moving.
        while (WorldMapController.Instance.IsCameraMoving)
        {
            yield return WaitForNextInterval();
        }
    }

    private IEnumerator Co_AutoStage_SelectDifficulty(int difficulty)
    {
        yield return TryClickOnce(ButtonKind.SPOTINFO_DIFFICULTY_CHANGE);
        ButtonKind difficultyButtonKind = string.Format("SPOTINFO_DIFFICULTY_{0:00}", difficulty).ToEnumFast(ButtonKind.SPOTINFO_DIFFICULTY_01);
        yield return TryClickOnce(difficultyButtonKind);
    }

    private IEnumerator Co_AutoStage_OpenSpotInfo(int spotIndex)
    {
        // spotIndex 4 gives WORLDMAP_SPOT_SKYISLE_04. Clicking repeats until the spot info page
        // exists, then waits for the camera again.
        ButtonKind spotButtonKind = string.Format("WORLDMAP_SPOT_SKYISLE_{0:00}", spotIndex).ToEnumFast(ButtonKind.WORLDMAP_SPOT_SKYISLE_01);
        yield return TryClickUntilPageExist(spotButtonKind, UIPageKind.Page_WorldMap_NormalSpotInfo);

        while (WorldMapController.Instance.IsCameraMoving)
        {
            yield return WaitForNextInterval();
        }
    }

    private IEnumerator Co_AutoStage_EnterStage(int stageIndex)
    {
        IPageView spotInfoPage = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo);
        PageWorldMapNormalSpotInfo spotInfoComp = M2UIDefine.GetPageComponent<PageWorldMapNormalSpotInfo>(spotInfoPage);
        // Each pass scrolls the stage list so the zero-based entry stageIndex - 1 is placed last,
        // waits one interval, and clicks the matching SPOTINFO_ENTER_STAGE button. This repeats
        // until party setting opens.
        while (!IsPageOpen(UIPageKind.Page_PartySetting))
        {
            // 스토리 스팟이아니라 스크롤 뷰가 맞을 수 있음.
            GUIHelper.SetScrollViewPosition(spotInfoComp.RecyclingGrid, stageIndex-1, spotInfoComp.StageList.Count, ScrollViewPosition.Last);
            yield return WaitForNextInterval();
            ButtonKind stageButtonKind = string.Format("SPOTINFO_ENTER_STAGE_{0:00}", stageIndex).ToEnumFast(ButtonKind.SPOTINFO_ENTER_STAGE_01);
            yield return TryClickOnce(stageButtonKind);
        }
    }

    /// <summary>
    /// Runs one stage: start, periodic screenshots if enabled, battle, result. The result step may
    /// call this method again for the next stage, so consecutive stages nest instead of returning.
    /// </summary>
    private IEnumerator Co_AutoStage_Loop(int difficulty, int spotIndex, int stageIndex, int destDifficulty, int destSpotIndex, int destStageIndex, int leftLoopCount, bool usePvp)
    {
        yield return Co_AutoStage_Start();

        if (UseAutoScreenShot)
        {
            mScreenShotCoroutine.StopAllCoroutines();
            // Restarting the screenshot runner keeps only one capture loop alive. It is stopped
            // again once the result page exists.
            mScreenShotCoroutine.StartCoroutine(Co_CaptureScreenShot());
        }

        // Asset counters are set back to zero before each battle, so gathered values cover one
        // stage.
        ResetAssetInfo();
        yield return Co_AutoStage_BattleZone(destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp);
        yield return Co_AutoStage_BattleZoneResult(difficulty, spotIndex, stageIndex, destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp);
    }

    private IEnumerator Co_AutoStage_Start()
    {
        IPageView partyPage = M2.UI.GetPage(UIPageKind.Page_PartySetting);
        PagePartySetting partyComp = M2UIDefine.GetPageComponent<PagePartySetting>(partyPage);
        // The AP cost shown on the start button is granted by admin command before the inventory
        // and NPC storage are cleared.
        int ap = (int)partyComp.StartGoodsPointButton.Point.GetValueAmount();
        yield return Co_AdminCommand(string.Format("ap {0}", ap));
        yield return Co_AdminCommand("clearinvenexceptequip");
        yield return Co_AdminCommand("clearnpcstorage");

        yield return TryClickOnce(ButtonKind.PARTYSETTING_AUTOPARTY);

        // While party setting exists, dialogs and the attribute-disadvantage prompt are confirmed
        // until party setting is open again, and then ENTER is pressed.
        while (IsPageExist(UIPageKind.Page_PartySetting))
        {
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                yield return TryClickUntilPageOpen(ButtonKind.SYSTEM_DIALOG_BUTTON_01, UIPageKind.Page_PartySetting);
            }
            if (IsPageOpen(UIPageKind.Page_DisadventageAttribute))
            {
                yield return TryClickUntilPageOpen(ButtonKind.DISADVENTAGE_ATTRIBUTE_CONFIRM, UIPageKind.Page_PartySetting);
            }
            yield return TryClickOnce(ButtonKind.PARTYSETTING_ENTER);
        }
    }

    private IEnumerator Co_AutoStage_BattleZone(int destDifficulty, int destSpotIndex, int destStageIndex, int leftLoopCount, bool usePvp)
    {
        yield return WaitForPageExist(UIPageKind.Page_BattleZone_Battle);

        // Without usePvp, registerMatch stays false and these PvP values are unused.
        bool registerMatch = false;
        StageType type = StageType.PVP1;
        int cancelChance = 0;
        if (usePvp)
        {
            int registerChance = GetRegisterChance();
            // The roll is 0 to 99 against registerChance, which defaults to 100 from its file: 100
            // always registers and 0 never does.
            int randomValue = UnityEngine.Random.Range(0, 100);
            if (randomValue < registerChance)
            {
                registerMatch = true;
            }
            type = GetMatchSelect();
            cancelChance = GetCancelChance();
        }

        // Each pass keeps auto play on, skips an active cutscene and advances any open story
        // dialog until the battle page is gone.
        while (IsPageExist(UIPageKind.Page_BattleZone_Battle))
        {
            yield return TryClickAutoPlayToggle();
            if (PageSystem.Instance.CutsceneSkipRoot.activeSelf)
            {
                yield return TryClickOnce(ButtonKind.SYSTEM_CUTSCENE_SKIP);
            }
            if(IsPageOpen(UIPageKind.Page_StoryDialog))
            {
                yield return TryClickOnce(ButtonKind.STORYDIALOG_INPUT_AREA);
            }

            // While registerMatch holds, every pass sends the ignore command again and tries to
            // register whenever the player is allowed to.
            if (registerMatch)
            {
                // 매칭 등록 체크할정도 인게임으로 넘어왔을때
                yield return Co_AdminCommand(string.Format("ignore {0}", "true"));
                GM2Enum.CHEAT_IGNORECLIENT = true;
                // 매칭 가능할때
                if (Player.Instance.CanRegisterMatching(false))
                {
                    // 매칭 등록
                    yield return Co_AutoPVP_RegisterMatch(type);
                    // 매칭 확인을 눌러도 false가 안되서 대기 매칭큐가 있으면 무조건 다음으로 가는 로직
                    if (Player.Instance.HasMatchingQueue())
                    {
                        // Started on this component, not on mCurrentCoroutine, so it survives the
                        // StopAllCoroutines in match confirmation. Each queued match in a battle
                        // replaces the earlier copy, so only one watcher runs.
                        if (mPVPInviteControlCoroutine != null)
                        {
                            StopCoroutine(mPVPInviteControlCoroutine);
                        }
                        mPVPInviteControlCoroutine = StartCoroutine(Co_AutoStage_PVPInviteControl(type, cancelChance, destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp));
                    }
                }
            }

            yield return WaitForNextInterval();
        }
    }

    private IEnumerator Co_AutoStage_BattleZoneResult(int difficulty, int spotIndex, int stageIndex, int destDifficulty, int destSpotIndex, int destStageIndex, int leftLoopCount, bool usePvp)
    {
        // Screenshots stop as soon as the stage result page exists.
        yield return WaitForPageExist(UIPageKind.Page_BattleZone_Result);
        StopAutoScreenShotCoroutine();
        WriteAutoStageResult(Player.Instance.CurrentPartyStageId);

        IPageView resultPage = M2.UI.GetPage(UIPageKind.Page_BattleZone_Result);
        PageBattleZoneResult resultComp = M2UIDefine.GetPageComponent<PageBattleZoneResult>(resultPage);
        UIBattleZoneResultButtons buttons = resultComp.ResultBottons;
        // One popup is handled per pass until the result buttons are active. The branches match
        // the PvP result handler.
        while (buttons == null || !buttons.gameObject.activeSelf)
        {
            if(PageSystem.Instance.IsShowSystemDialog())
            {
                yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            }
            else if (IsPageOpen(UIPageKind.Page_Reward))
            {
                // Free slots at or below 7 mean the reward is sold instead of equipped.
                bool needSell = Player.Instance.GetInventoryEmptyCount() <= mInventorySellCount;
                IPageView rewardPage = M2.UI.GetAdditivePage(UIPageKind.Page_Reward);
                PageReward rewardComp = M2UIDefine.GetPageComponent<PageReward>(rewardPage);
                if (!needSell && rewardComp.ItemInfo.EquipListener.gameObject.activeSelf)
                {
                    yield return TryClickOnce(ButtonKind.REWARD_EQUIP);
                }
                else if (rewardComp.ItemInfo.SellListener.gameObject.activeSelf)
                {
                    yield return TryClickUntilFunc(ButtonKind.REWARD_SELL, () =>
                    {
                        if (PageSystem.Instance.IsShowSystemDialog())
                        {
                            TryClick(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
                        }
                        if (IsPageOpen(UIPageKind.Page_RewardList))
                        {
                            return true;
                        }
                        return false;
                    });
                    yield return TryClickUntilPacketReceive(ButtonKind.ITEMLIST_CONFIRM, CGPacket.CGPacketId.GCItemListConfirmAnsPacket);
                }
                else
                {
                    yield return TryClickOnce(ButtonKind.REWARD_CONFIRM);
                }
            }
            else if (IsPageOpen(UIPageKind.Page_RewardList))
            {
                yield return TryClickOnce(ButtonKind.REWARDLIST_CONFIRM);
            }
            else if (IsPageOpen(UIPageKind.Page_ClassInfo))
            {
                IPageView infoPage = M2.UI.GetAdditivePage(UIPageKind.Page_ClassInfo);
                PageClassInfo infoComp = M2UIDefine.GetPageComponent<PageClassInfo>(infoPage);
                if (infoComp.SellListener.gameObject.activeSelf)
                {
                    yield return TryClickUntilPageOpen(ButtonKind.CLASSINFO_SELL, UIPageKind.Page_RewardList, UIPageKind.Page_Npc_CheckCondition);
                    if (IsPageOpen(UIPageKind.Page_Npc_CheckCondition))
                    {
                        yield return TryClickOnce(ButtonKind.NPC_CHECK_CONDITION_CONFIRM);
                    }
                    if (IsPageOpen(UIPageKind.Page_RewardList))
                    {
                        yield return TryClickUntilPacketReceive(ButtonKind.ITEMLIST_CONFIRM, CGPacket.CGPacketId.GCMassiveItemConditionConfirmAnsPacket);
                    }
                }
                else
                {
                    yield return TryClickOnce(ButtonKind.CLASSINFO_CONFIRM);
                }
            }
            else if (IsPageOpen(UIPageKind.Page_ContentUnlock))
            {
                yield return TryClickOnce(ButtonKind.CONTENT_UNLOCK_CONFIRM);
            }
            else
            {
                yield return TryClickOnce(ButtonKind.SYSTEM_DISABLE_AREA);
            }
        }

        if (PageSystem.Instance.IsShowSystemDialog())
        {
            // 예외처리
            yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
        }

        // When the stage just cleared is the destination, the world-map button is pressed until
        // the world map opens.
        int destStageTableId = GetStageTableIdByIndex(destDifficulty, destSpotIndex, destStageIndex);
        if (destStageTableId == Player.Instance.CurrentPartyStageId)
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_WORLDMAP, UIPageKind.Page_WorldMap_Main);
        }

        // If a next-stage button is active, it opens party setting for the next stage and recurses
        // with the same arguments. Otherwise control returns to Co_AutoStage, which starts again
        // from the configured start.
        if (buttons.NextStageListener.gameObject.activeInHierarchy)
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_NEXTSTAGE, UIPageKind.Page_PartySetting);
            yield return Co_AutoStage_Loop(difficulty, spotIndex, stageIndex, destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp);
        }
    }

    /// <summary>
    /// Polls forever for the match-confirm page. When it appears, it turns the party's current spot
    /// and stage into difficulty, spot index and stage index. It then gives Co_AutoPVP_MatchConfirm
    /// a continuation that resumes stage runs from there.
    /// </summary>
    private IEnumerator Co_AutoStage_PVPInviteControl(StageType type, int cancelChance, int destDifficulty, int destSpotIndex, int destStageIndex, int leftLoopCount, bool usePvp)
    {
        while (true)
        {
            if (IsPageOpen(UIPageKind.Page_RealTimePvpMatchConfirm))
            {
                int spotTableId = Player.Instance.CurrentPartySpotId;
                Spot_Data spotTableData = null;
                if (GStageHelper.TryGetOpenSpotData(spotTableId, out spotTableData))
                {
                    // Difficulty is 1 when the spot row has no DIFFICULTY name; otherwise it is
                    // the ID of that difficulty row.
                    int currentDifficulty = 1;
                    if (!spotTableData.DIFFICULTY.IsNullOrEmtpyOrZero())
                    {
                        currentDifficulty = (int)Stage_Difficulty.GetDataByNAME(spotTableData.DIFFICULTY).ID;
                    }
                    int currentSpotIndex = (int)spotTableData.SPOT_INDEX;
                    Stage_Data stageTableData = Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
                    // The stage index is the 1-based position of the current stage name in the
                    // spot's STAGE_ list. A match at element 2 gives 3, and no match leaves 1.
                    int currentStageIndex = 1;
                    for (int i = 0; i < spotTableData.STAGE_.Length; i++)
                    {
                        if (spotTableData.STAGE_[i] == stageTableData.NAME)
                        {
                            currentStageIndex = i + 1;
                            break;
                        }
                    }

                    // Co_AutoStage_Continue is passed unstarted and runs only when the match
                    // result handler finishes.
                    yield return Co_AutoPVP_MatchConfirm(type, cancelChance, Co_AutoStage_Continue(currentDifficulty, currentSpotIndex, currentStageIndex, destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp));
                }
            }

            yield return WaitForNextInterval();
        }
    }

    /// <summary>
    /// Runs after a completed match's results. It returns to town, clears lobby popups, and then
    /// replaces everything on mCurrentCoroutine with a fresh Co_AutoStage. That run starts at the
    /// recorded position and keeps the original destination and remaining loop count.
    /// </summary>
    private IEnumerator Co_AutoStage_Continue(int currentDifficulty, int currentSpotIndex, int currentStageIndex, int destDifficulty, int destSpotIndex, int destStageIndex, int leftLoopCount, bool usePvp)
    {
        yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_TOWN, UIPageKind.Page_Loading_Default);
        yield return Co_SkipBaseAction();

        // Clears the runner this chain itself runs on, then starts the new stage run there.
        mCurrentCoroutine.StopAllCoroutines();
        mCurrentCoroutine.StartCoroutine(Co_AutoStage(currentDifficulty, currentSpotIndex, currentStageIndex, destDifficulty, destSpotIndex, destStageIndex, leftLoopCount, usePvp));
    }

    public void AutoConnectCreatePcStagePVP()
    {
        if ((!IsPageOpen(UIPageKind.Main_ServerSelecter) && !IsPageOpen(UIPageKind.Main_Title)) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePcStagePVP());
    }

    private IEnumerator Co_AutoConnectCreatePcStagePVP()
    {
        int deviceIdNum = GetDeviceIdNum();
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        yield return Co_AutoConnect(deviceIdNum, -1, true);
        yield return Co_SkipBaseAction();
        yield return Co_Cheat_ClearStageAll();
        // Same sequence as the stage connect test, but with usePvp on.
        yield return Co_AutoStage(1, 1, 1, 3, 7, 7, int.MaxValue, true);
    }

    public void AutoStagePVP()
    {
        if (!IsPageOpen(UIPageKind.Page_Town_Main) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("로비에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        // Fixed range 1/1/1 to 3/7/7, unlimited, with PvP. Unlike AutoStage, it skips range and
        // stage-open validation.
        mCurrentCoroutine.StartCoroutine(Co_AutoStage(1, 1, 1, 3, 7, 7, int.MaxValue, true));
    }
}
