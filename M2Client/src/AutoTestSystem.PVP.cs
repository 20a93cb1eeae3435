/*
 * Automates matchmaking tests for real-time PvP modes. Co_AutoPVP draws a mode and a cancel chance
 * from config files and turns on the server and client ignore switches. It then polls: when the
 * player may register, it walks the mode's quick-PvP menus to the party-setting page, where
 * Co_AutoPVP_Start grants keys and presses start. When the match-confirm page appears,
 * Co_AutoPVP_MatchConfirm confirms or cancels at random. A completed match restarts the scenario
 * runner with a result handler, which clears reward popups and then runs the postProcess
 * enumerator it was given.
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
using ContentsErrorCode = SytaVia.ContentsErrorCode;
using CGPacket = M2Share.Packet.CGPacket;



using Object = UnityEngine.Object;

public partial class AutoTestSystem
{
    public void AutoConnectCreatePcPVP()
    {
        // This is the same start guard as the outpost entry point: only the server selector or
        // title may be current, with nothing stacked, or the system is switched off with a dialog.
        if ((!IsPageOpen(UIPageKind.Main_ServerSelecter) && !IsPageOpen(UIPageKind.Main_Title)) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePcPVP());
    }

    private IEnumerator Co_AutoConnectCreatePcPVP()
    {
        int deviceIdNum = GetDeviceIdNum();
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        yield return Co_AutoConnect(deviceIdNum, -1, true);
        yield return Co_SkipBaseAction();
        yield return Co_Cheat_ClearStageAll();
        yield return Co_AutoPVP();
    }

    public void AutoPVP()
    {
        if (!IsPageOpen(UIPageKind.Page_Town_Main) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("로비에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoPVP());
    }

    private IEnumerator Co_AutoPVP()
    {
        // The mode and cancel chance are drawn once per start of Co_AutoPVP. After each completed
        // match a fresh Co_AutoPVP runs as postProcess, so the next round draws again.
        StageType type = GetMatchSelect();
        int cancelChance = GetCancelChance();
        // The server-side ignore admin command and the client cheat flag are both switched on
        // before any match is queued, and nothing in this loop turns them off.
        yield return Co_AdminCommand(string.Format("ignore {0}", "true"));
        GM2Enum.CHEAT_IGNORECLIENT = true;
        while (true)
        {
            // 매칭 가능할때
            if (Player.Instance.CanRegisterMatching(false))
            {
                // 매칭 등록
                yield return Co_AutoPVP_RegisterMatch(type);
            }

            // 매칭완료 확인창 떴을때
            if (IsPageOpen(UIPageKind.Page_RealTimePvpMatchConfirm))
            {
                // A new, not-yet-started Co_AutoPVP is passed as postProcess. It runs only if the
                // match completes and the result handler reaches its end, which restarts the whole
                // loop.
                yield return Co_AutoPVP_MatchConfirm(type, cancelChance, Co_AutoPVP());
            }

            yield return WaitForNextInterval();
        }
    }

    /// <summary>
    /// Dispatches on the drawn mode. A StageType outside these four cases registers nothing, and
    /// the caller simply polls again next interval.
    /// </summary>
    private IEnumerator Co_AutoPVP_RegisterMatch(StageType type)
    {
        switch (type)
        {
            case StageType.PVP1:
                yield return Co_AutoPVP_RegisterPVP1();
                break;
            case StageType.REALTIME_PVP_3VS3:
                yield return Co_AutoPVP_RegisterPVP3();
                break;
            case StageType.RAID:
                yield return Co_AutoPVP_RegisterRaid();
                break;
            case StageType.BATTLE_FIELD_1:
                yield return Co_AutoPVP_RegisterBattleField1();
                break;
        }
    }

    private IEnumerator Co_AutoPVP_RegisterPVP1()
    {
        // 결과창
        if (IsPageOpen(UIPageKind.Page_BattleZone_Raid_Result))
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_TOWN, UIPageKind.Page_Loading_Default);

            yield return WaitForPageExist(UIPageKind.Page_Town_Main);
            yield return Co_SkipBaseAction();
        }

        // 빠른 대전
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP, UIPageKind.Page_QuickPVPSelect);
        // 1vs1
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP_1VS1_SELECT, UIPageKind.Page_PartySetting);

        // 시작
        yield return Co_AutoPVP_Start(StageType.PVP1);
    }

    /// <summary>
    /// Follows the same flow as the 1vs1 registration, with only the selection button and the
    /// StageType passed to Co_AutoPVP_Start changed.
    /// </summary>
    private IEnumerator Co_AutoPVP_RegisterPVP3()
    {
        // 결과창
        if (IsPageOpen(UIPageKind.Page_BattleZone_Raid_Result))
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_TOWN, UIPageKind.Page_Loading_Default);

            yield return WaitForPageExist(UIPageKind.Page_Town_Main);
            yield return Co_SkipBaseAction();
        }

        // 빠른 대전
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP, UIPageKind.Page_QuickPVPSelect);
        // 3vs3
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP_3VS3_SELECT, UIPageKind.Page_PartySetting);

        // 시작
        yield return Co_AutoPVP_Start(StageType.REALTIME_PVP_3VS3);
    }

    /// <summary>
    /// Raid works differently after a match: from its result page it uses the rematch button, which
    /// leads straight to party setting, instead of returning to town.
    /// </summary>
    private IEnumerator Co_AutoPVP_RegisterRaid()
    {
        // 결과창
        if (IsPageOpen(UIPageKind.Page_BattleZone_Raid_Result))
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_REMATCH, UIPageKind.Page_PartySetting);

            // 시작
            yield return Co_AutoPVP_Start(StageType.RAID);
        }
        else
        {
            // 빠른 대전
            yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP, UIPageKind.Page_QuickPVPSelect);
            // 레이드
            yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP_RAID_SELECT, UIPageKind.Page_RaidSelect);
            // Raid spot info is checked for existence rather than openness, so clicking stops once
            // the page is loaded, even while another page is on top.
            yield return TryClickUntilPageExist(ButtonKind.RAID_SELECT_INDEX_0, UIPageKind.Page_RaidSpotInfo);
            yield return TryClickUntilPageOpen(ButtonKind.RAID_STAGE_INDEX_0, UIPageKind.Page_PartySetting);

            // 시작
            yield return Co_AutoPVP_Start(StageType.RAID);
        }
    }

    /// <summary>
    /// Before the menus are walked, this makes sure the player has a guild and switches the
    /// battlefield to phase 1 by admin command.
    /// </summary>
    private IEnumerator Co_AutoPVP_RegisterBattleField1()
    {
        // 길드 생성
        yield return Co_CreateGuild();
        // 전장1 페이즈 전환
        yield return Co_AdminCommand(string.Format("battlefieldstate {0}", 1));

        // 결과창
        if (IsPageOpen(UIPageKind.Page_BattleZone_Raid_Result))
        {
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_TOWN, UIPageKind.Page_Loading_Default);

            yield return WaitForPageExist(UIPageKind.Page_Town_Main);
            yield return Co_SkipBaseAction();
        }

        // 빠른 대전
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP, UIPageKind.Page_QuickPVPSelect);
        // 전장 1
        yield return TryClickUntilPageOpen(ButtonKind.QUICK_PVP_BATTLE_FIELD_1_SELECT, UIPageKind.Page_BattleFieldSpotInfo);
        yield return TryClickUntilPageOpen(ButtonKind.BATTLE_FIELD_1_STAGE_INDEX_0, UIPageKind.Page_PartySetting);

        // 시작
        yield return Co_AutoPVP_Start(StageType.BATTLE_FIELD_1);
    }

    /// <summary>
    /// Runs only for a player with no guild position. It sends guildcreate with the player's name
    /// and waits for the guild-create answer. Any error code other than SUCCESS builds a new name,
    /// dismisses the dialog and retries, and the loop only ends on success.
    /// </summary>
    private IEnumerator Co_CreateGuild()
    {
        if (Player.Instance.GuildPosition == GuildPosition.NONE)
        {
            string name = Player.Instance.Name;
            bool usableName = false;
            while (!usableName)
            {
                CGPacket.CGAdminCommandReqPacket adminPacket = new CGPacket.CGAdminCommandReqPacket();
                adminPacket.Command = string.Format("guildcreate {0}", name);
                // The packet is sent directly, not through Co_AdminCommand, because the reply
                // being awaited is the guild-create answer, not the generic admin-command answer.
                GGameServer.Instance.Send(adminPacket);
                yield return WaitForPacketReceive(CGPacket.CGPacketId.GC_GuildCreateAnsPacketId, (recvedPacket) =>
                {
                    GCreateGuildAnsPacket guildCreateAnsPacket = null;
                    if (recvedPacket is GCreateGuildAnsPacket)
                    {
                        guildCreateAnsPacket = recvedPacket as GCreateGuildAnsPacket;
                    }
                    if (guildCreateAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
                    {
                        usableName = true;
                    }
                });
                if (!usableName)
                {
                    // Each retry calls GetDeviceIdNum, which also appends the next number to its
                    // file, so repeated name failures use up device numbers.
                    name = string.Format(GetDeviceIdForm(), GetDeviceIdNum());
                    yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
                }
            }

            // Dismisses the dialog shown after the successful create.
            yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
        }
    }

    private IEnumerator Co_AutoPVP_Start(StageType type)
    {
        IPageView partyPage = M2.UI.GetPage(UIPageKind.Page_PartySetting);
        PagePartySetting partyComp = M2UIDefine.GetPageComponent<PagePartySetting>(partyPage);

        // The 1vs1 key name is the default. A non-empty COST_NAME on the mode's stage row
        // overrides it, and that item's ID is granted with dungeonkey and the argument 10.
        string itemTableName = "REALTIME_1VS1_KEY_01";
        Stage_Data stageTableData = GPvpBattleHelper.GetRealtimeMatchStageTableData(type);
        if (!stageTableData.COST_NAME.IsNullOrEmtpyOrZero())
        {
            itemTableName = stageTableData.COST_NAME;
        }
        Item_Data itemTableData = Item.GetDataByNAME(itemTableName);
        yield return Co_AdminCommand(string.Format("dungeonkey {0} {1}", itemTableData.ID, 10));
        // Resets the key counter and empties the inventory (except equipment) and NPC storage, so
        // reward handling later starts with free slots.
        yield return Co_AdminCommand("dungeonkeyreset");
        yield return Co_AdminCommand("clearinvenexceptequip");
        yield return Co_AdminCommand("clearnpcstorage");

        yield return TryClickOnce(ButtonKind.PARTYSETTING_AUTOPARTY);

        // From the tenth pass on, the loop check logs an error on every pass but never stops the
        // loop. The loop ends only when the party-setting page no longer exists.
        LoopCheckData loopCheckData = new LoopCheckData();
        loopCheckData.SetExceedAction(() =>
        {
            Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. Can't register match.");
        });
        while (IsPageExist(UIPageKind.Page_PartySetting))
        {
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            }
            if (IsPageOpen(UIPageKind.Page_DisadventageAttribute))
            {
                yield return TryClickOnce(ButtonKind.DISADVENTAGE_ATTRIBUTE_CONFIRM);
            }
            // 1vs1 enters directly from party setting, while the other modes press auto-match.
            if (type == StageType.PVP1)
            {
                yield return TryClickOnce(ButtonKind.PARTYSETTING_ENTER);
            }
            else
            {
                yield return TryClickOnce(ButtonKind.PARTYSETTING_AUTOMATCH);
            }

            loopCheckData.CheckLoop();
        }
    }

    /// <summary>
    /// Decides between confirm and cancel, installs packet handlers that end the wait, and clicks
    /// until the confirm page is gone. It then waits for one of those packets. randomValue is 0 to
    /// 99, so a cancelChance of 30 cancels on rolls 0 to 29. A chance of 0 never cancels, and 100
    /// or more always cancels.
    /// </summary>
    private IEnumerator Co_AutoPVP_MatchConfirm(StageType type, int cancelChance, IEnumerator postProcess)
    {
        bool matchComplete = false;
        ButtonKind buttonKind = ButtonKind.PVP_MATCH_CONFIRM;
        int randomValue = UnityEngine.Random.Range(0, 100);
        if (randomValue < cancelChance)
        {
            buttonKind = ButtonKind.PVP_MATCH_CANCEL;
        }

        bool received = false;
        Action<PacketBase> receivedAction = (recvedPacket) =>
        {
            received = true;
        };

        // On confirm, only the join-battle ack sets matchComplete; the find and confirm answers
        // just end the wait. On cancel, only the confirm answer is watched, so matchComplete stays
        // false.
        if (buttonKind == ButtonKind.PVP_MATCH_CONFIRM)
        {
            PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GCJoinBattleAckPacket, (recvedPacket) =>
            {
                received = true;
                matchComplete = true;
            });
            PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GCRealTimeBattleMatchFindAnsPacket, receivedAction);
            PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GCRealTimeBattleMatchConfirmAnsPacket, receivedAction);
        }
        else
        {
            PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GCRealTimeBattleMatchConfirmAnsPacket, receivedAction);
        }

        yield return TryClickUntilFunc(buttonKind, () =>
        {
            if (!IsPageExist(UIPageKind.Page_RealTimePvpMatchConfirm))
            {
                return true;
            }
            return false;
        });
        while (!received)
        {
            yield return WaitForNextInterval();
        }

        // Removing all three ids clears the handlers of whichever branch was taken.
        PacketHandler.RemovePacketHandler(this, CGPacket.CGPacketId.GCJoinBattleAckPacket);
        PacketHandler.RemovePacketHandler(this, CGPacket.CGPacketId.GCRealTimeBattleMatchFindAnsPacket);
        PacketHandler.RemovePacketHandler(this, CGPacket.CGPacketId.GCRealTimeBattleMatchConfirmAnsPacket);

        // The connecting indicator must be hidden before the outcome is acted on.
        yield return WaitForConnectingEnd();

        // StopAllCoroutines clears everything on mCurrentCoroutine, the PvP or stage chain that
        // called this, and the result handler then starts there on its own. When this is called
        // from the stage invite watcher, which runs on this component, the watcher keeps going.
        if (matchComplete)
        {
            mCurrentCoroutine.StopAllCoroutines();
            mCurrentCoroutine.StartCoroutine(Co_AutoPVP_BattleZoneBattleZoneResult(type, cancelChance, postProcess));
        }
        else
        {
            // After a cancel, or a reply without a join, it pauses one interval and returns to the
            // caller's polling loop.
            yield return WaitForNextInterval();
        }
    }

    /// <summary>
    /// Waits for the real-time match start flag and turns on auto play. It then waits for the
    /// result page that fits the mode: the raid result page for RAID, the real-time result page
    /// otherwise. It dismisses popups one per pass and finally yields postProcess.
    /// </summary>
    private IEnumerator Co_AutoPVP_BattleZoneBattleZoneResult(StageType type, int cancelChance, IEnumerator postProcess)
    {
        while (!GPvpBattleHelper.RealtimePVPMatchStart)
        {
            yield return WaitForNextInterval();
        }

        yield return TryClickAutoPlayToggle();

        UIBattleZoneResultButtons buttons = null;
        if (type == StageType.RAID)
        {
            yield return WaitForPageExist(UIPageKind.Page_BattleZone_Raid_Result);
            IPageView resultPage = M2.UI.GetPage(UIPageKind.Page_BattleZone_Raid_Result);
            PageBattleZoneRaidResult resultComp = M2UIDefine.GetPageComponent<PageBattleZoneRaidResult>(resultPage);
            buttons = resultComp.ResultBottons;
        }
        else
        {
            yield return WaitForPageExist(UIPageKind.Page_BattleZone_RealTime_Result);
            IPageView resultPage = M2.UI.GetPage(UIPageKind.Page_BattleZone_RealTime_Result);
            PageBattleZoneRealTimeResult resultComp = M2UIDefine.GetPageComponent<PageBattleZoneRealTimeResult>(resultPage);
            buttons = resultComp.ResultBottons;
        }

        // The loop is tied to the result page of the match type and ends once the notify queue is empty.
        // It exits as soon as that result page is absent.
        while (IsPageExist(type == StageType.RAID ? UIPageKind.Page_BattleZone_Raid_Result : UIPageKind.Page_BattleZone_RealTime_Result) && NotifyMgr.Instance.IsEmptyNotify() == false)
        {
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                // 다시 했다가 팀원 타임아웃(시스템 메시지) + 파티 해체(시스템 메시지) 
                yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            }
            else if (IsPageOpen(UIPageKind.Page_Reward))
            {
                // needSell is true when free inventory slots are at or below mInventorySellCount
                // (7). With 7 free slots the reward is sold; with 8 free slots and an active equip
                // button it is equipped.
                bool needSell = Player.Instance.GetInventoryEmptyCount() <= mInventorySellCount;
                IPageView rewardPage = M2.UI.GetAdditivePage(UIPageKind.Page_Reward);
                PageReward rewardComp = M2UIDefine.GetPageComponent<PageReward>(rewardPage);
                if (!needSell && rewardComp.ItemInfo.EquipListener.gameObject.activeSelf)
                {
                    yield return TryClickOnce(ButtonKind.REWARD_EQUIP);
                }
                else if (rewardComp.ItemInfo.SellListener.gameObject.activeSelf)
                {
                    // The sell button is pressed until the item list opens, dismissing any dialog
                    // on the way. The list is then confirmed until its answer packet arrives.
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
                    // Selling from class info can lead to either the item list or a
                    // condition-check page. The condition page is confirmed first, and then the
                    // list, if it is open, is confirmed until its packet arrives.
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
                // 엘리트 클리어로 결과창 내려온다해서 바로 이동하지 않고, 컨텍스트 유닉 확인창 끄고 바로 다음판 하러 갈 수 있기 때문에
                // 결과창을 가리고 있는 다른 것들을 끄고서 다음으로 갈수 있도록 한다
                // 누르는곳을 넓히고 액션을 무시하게 해서 이후 판정을 무시할 수 있도록 한다.
                yield return TryClickOnce(ButtonKind.SYSTEM_DISABLE_AREA);
            }
        }

        // postProcess is the enumerator the caller passed in: a fresh Co_AutoPVP for the PvP loop,
        // or Co_AutoStage_Continue for the stage invite watcher.
        if(type == StageType.RAID)
        {
            yield return postProcess;
        }
        else
        {
            yield return postProcess;
        }
    }
}
