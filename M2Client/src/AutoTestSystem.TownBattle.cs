/*
 * Runs an unattended town battle test as a chain of coroutines on the test host. A launcher checks
 * the start page, then runs login, character setup and stage clearing before handing off to the
 * town battle flow. That flow goes from the world map to the town battle and then to party
 * setting. It grants keys and currency through admin commands, searches for a match, starts from
 * the preview page and clears the result popups. When the result offers research, the loop calls
 * itself, so each repeated round nests one level deeper. Every wait polls once per interval and
 * none has a timeout.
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
    /// Entry point for TOWNBATTLE mode. It only checks the page and starts the chain on
    /// mCurrentCoroutine, so SetAutoTestSystem can stop it.
    /// </summary>
    public void AutoConnectCreatePcTownBattle()
    {
        // Either the debug selector or the title page is accepted, but any open overlay page fails
        // the check and turns the system off.
        if ((!IsPageOpen(UIPageKind.Main_ServerSelecter) && !IsPageOpen(UIPageKind.Main_Title)) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePcTownBattle());
    }

    private IEnumerator Co_AutoConnectCreatePcTownBattle()
    {
        // Taken before the 3-second delay, this number advances the counter file and serves as
        // both the machine id and the name of any new character.
        int deviceIdNum = GetDeviceIdNum();
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        // usePreset true means a newly created account also receives a random preset from
        // AUTOTEST_PRESET.txt.
        yield return Co_AutoConnect(deviceIdNum, -1, true);
        yield return Co_SkipBaseAction();
        yield return Co_Cheat_ClearStageAll();
        yield return Co_AutoTownBattle();
    }

    /// <summary>
    /// Invincibility and one-hit kills are set for the run. The cleanup after the loop is reached
    /// only when the result screen offers no research button.
    /// </summary>
    private IEnumerator Co_AutoTownBattle()
    {
        // 무적, 즉사
        GM2Enum.CHEAT_PC_KILL = true;
        // Both flags are global statics, so they stay on for the whole client until the reset
        // below runs.
        GM2Enum.CHEAT_PC_INVINCIBLE = true;
        // 월드맵 이동
        yield return Co_AutoTownBattle_MovePVPRoot();
        yield return Co_AutoTownBattle_OpenTownBattle();
        yield return Co_AutoTownBattle_EnterTownBattle();
        yield return Co_AutoTownBattle_Search();
        // Returns only once a result screen shows no research button, because each rematch
        // recurses inside this call.
        yield return Co_AutoTownBattle_Loop();

        // 버그 방지용
        GM2Enum.CHEAT_PC_KILL = false;
        GM2Enum.CHEAT_PC_INVINCIBLE = false;
        SetAutoTestSystem(false);
    }

    private IEnumerator Co_AutoTownBattle_MovePVPRoot()
    {
        // 월드맵 이동
        yield return TryClickUntilPageOpen(ButtonKind.TOWN_MAIN_WORLDMAP, UIPageKind.Page_WorldMap_Main);

        // Waits for the camera to stop, so the next world map button is pressed on a settled map.
        while (WorldMapController.Instance.IsCameraMoving)
        {
            yield return WaitForNextInterval();
        }
    }

    private IEnumerator Co_AutoTownBattle_OpenTownBattle()
    {
        // Success is read from the world map controller's target type rather than from a page.
        yield return TryClickUntilFunc(ButtonKind.WORLDMAP_PVPROOT_SKYISLE, () =>
        {
            if (WorldMapController.Instance.TargetType == WorldMapTargetType.PvpRoot)
            {
                return true;
            }
            return false;
        });

        while (WorldMapController.Instance.IsCameraMoving)
        {
            yield return WaitForNextInterval();
        }
        // Checks for exist rather than open, so the town battle page counts even with another page
        // above it.
        yield return TryClickUntilPageExist(ButtonKind.WORLDMAP_PVP_SKYISLE, UIPageKind.Page_TownBattle);

        while (WorldMapController.Instance.IsCameraMoving)
        {
            yield return WaitForNextInterval();
        }
    }

    private IEnumerator Co_AutoTownBattle_EnterTownBattle()
    {
        // Co_AutoTownBattle_Search reads its start cost from the party setting page, so that page
        // must be present before search runs.
        yield return TryClickUntilPageExist(ButtonKind.TOWNBATTLE_READY, UIPageKind.Page_PartySetting);
    }

    private IEnumerator Co_AutoTownBattle_Loop()
    {
        // Search is entered again here although the outer flow already ran it. The first loop pass
        // searches a second time, on whatever party page is then open.
        yield return Co_AutoTownBattle_Search();
        // Start and result run only after search has closed the party page.
        yield return Co_AutoTownBattle_Start();
        // The result step may call this method again, so every rematch adds another nested
        // coroutine to the chain.
        yield return Co_AutoTownBattle_BattleZoneBattleZoneResult();
    }

    /// <summary>
    /// Gives one town battle key and exactly the rubit the start button needs, clears the inventory
    /// and storage, then searches until the party page closes.
    /// </summary>
    private IEnumerator Co_AutoTownBattle_Search()
    {
        IPageView partyPage = M2.UI.GetPage(UIPageKind.Page_PartySetting);
        PagePartySetting partyComp = M2UIDefine.GetPageComponent<PagePartySetting>(partyPage);

        Item_Data itemTableData = Item.GetDataByNAME("TOWNBATTLE_KEY_01");
        // The cost shown on the start button is granted as read. For example, a button showing 300
        // sends "rubit 300".
        int rubit = (int)partyComp.StartGoodsPointButton.Point.GetValueAmount();
        // One key is granted per search. A rematch comes back through here and grants another.
        yield return Co_AdminCommand(string.Format("dungeonkey {0} {1}", itemTableData.ID, 1));
        yield return Co_AdminCommand(string.Format("rubit {0}", rubit));
        yield return Co_AdminCommand("clearinvenexceptequip");
        yield return Co_AdminCommand("clearnpcstorage");

        // Pressed once before the loop. The loop below never presses it again.
        yield return TryClickOnce(ButtonKind.PARTYSETTING_AUTOPARTY);

        while (IsPageExist(UIPageKind.Page_PartySetting))
        {
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                // The dialog button is pressed until the party page is back on top, so the enter
                // click below is not blocked.
                yield return TryClickUntilPageOpen(ButtonKind.SYSTEM_DIALOG_BUTTON_01, UIPageKind.Page_PartySetting);
            }
            if (IsPageOpen(UIPageKind.Page_DisadventageAttribute))
            {
                yield return TryClickUntilPageOpen(ButtonKind.DISADVENTAGE_ATTRIBUTE_CONFIRM, UIPageKind.Page_PartySetting);
            }
            if (IsPageOpen(UIPageKind.Page_InventoryExpand))
            {
                // The expansion cost is looked up in the inventory cost table by the next slot
                // size. The stone needed is granted first, so the expand click cannot fail for
                // lack of funds. A missing row gives a cost of 0.
                int nextSize = Player.Instance.GetNextInventoryExtendSize(0, true);
                bool canExtendInventory = Player.Instance.IsCanExtendInventory();

                // The first row whose ADD_SLOT equals nextSize sets the cost. For example,
                // nextSize 10 and a row with ADD_SLOT 10 and MAGICSTONE 50 sends "stone 50".
                List<Storage_Cost_Data> list = Storage_Cost.SelectByCATEGORY("INVENTORY");
                int cost = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ADD_SLOT == nextSize)
                    {
                        cost = (int)list[i].MAGICSTONE;
                        break;
                    }
                }
                yield return Co_AdminCommand(string.Format("stone {0}", cost));
                // Waits for the expand answer, so the next enter click sees the larger inventory.
                yield return TryClickUntilPacketReceive(ButtonKind.INVENTORY_EXPAND, CGPacket.CGPacketId.GCOpenStorageExpandAnsPacket);
            }

            yield return WaitForNextInterval();

            // 매칭큐 제한도 안되어있고, 인벤 늘려서 검색 버튼 활성화 되어있는데 눌러도 검색 요청이 안보내질수 있음. 그래서 기다림
            yield return TryClickUntilPacketReceive(ButtonKind.PARTYSETTING_ENTER, CGPacket.CGPacketId.GCTownBattlePartyAutoMatchAnsPacket);
        }
    }

    /// <summary>
    /// Waits for the preview page with no timeout, then starts the battle.
    /// </summary>
    private IEnumerator Co_AutoTownBattle_Start()
    {
        // Polls until the preview page is on top. A search that never finds a match keeps this
        // loop running.
        while (!IsPageOpen(UIPageKind.Page_TownBattle_Preview))
        {
            yield return WaitForNextInterval();
        }
        // The start button is pressed until the server's start answer arrives, and then the
        // connecting overlay is waited out.
        yield return TryClickUntilPacketReceive(ButtonKind.TOWNBATTLE_PREVIEW_START, CGPacket.CGPacketId.GCTownBattleStartAnsPacket);
    }

    private IEnumerator Co_AutoTownBattle_BattleZoneBattleZoneResult()
    {
        // Toggles only from manual, so a round already on auto is left as it is.
        yield return TryClickAutoPlayToggle();

        // No timeout here, so this wait lasts as long as the battle does.
        yield return WaitForPageExist(UIPageKind.Page_BattleZone_TownBattle_Result);

        IPageView resultPage = M2.UI.GetPage(UIPageKind.Page_BattleZone_TownBattle_Result);
        PageBattleZoneTownBattleResult resultComp = M2UIDefine.GetPageComponent<PageBattleZoneTownBattleResult>(resultPage);
        UIBattleZoneResultButtons buttons = resultComp.ResultBottons;
        // The button set is fetched once. Popups are handled until it becomes active, which marks
        // the result screen as ready.
        while (buttons == null || !buttons.gameObject.activeSelf)
        {
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            }
            else if (IsPageOpen(UIPageKind.Page_Reward))
            {
                // With 5 empty slots and mInventorySellCount 7, needSell is true, so an equip
                // offer is skipped and sell is used if shown.
                bool needSell = Player.Instance.GetInventoryEmptyCount() <= mInventorySellCount;
                IPageView rewardPage = M2.UI.GetAdditivePage(UIPageKind.Page_Reward);
                PageReward rewardComp = M2UIDefine.GetPageComponent<PageReward>(rewardPage);
                if (!needSell && rewardComp.ItemInfo.EquipListener.gameObject.activeSelf)
                {
                    yield return TryClickOnce(ButtonKind.REWARD_EQUIP);
                }
                else if (rewardComp.ItemInfo.SellListener.gameObject.activeSelf)
                {
                    // Sell dialogs are confirmed inside the wait condition, so the reward list can
                    // still open.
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
                    // Confirms the item list until the server answers, so the sale completes
                    // before the next popup check.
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
                    // Selling from class info can open either the reward list or a condition page,
                    // so either one ends the click loop.
                    yield return TryClickUntilPageOpen(ButtonKind.CLASSINFO_SELL, UIPageKind.Page_RewardList, UIPageKind.Page_Npc_CheckCondition);
                    if (IsPageOpen(UIPageKind.Page_Npc_CheckCondition))
                    {
                        yield return TryClickOnce(ButtonKind.NPC_CHECK_CONDITION_CONFIRM);
                    }
                    if (IsPageOpen(UIPageKind.Page_RewardList))
                    {
                        // This path waits for the massive item condition answer, not the item list
                        // answer used for rewards.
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
                // No known popup is on top, so a tap on the disable area is sent to move the
                // result screen along.
                yield return TryClickOnce(ButtonKind.SYSTEM_DISABLE_AREA);
            }
        }

        // A dialog can still appear after the button set turns active. It is closed so the
        // research click is not blocked.
        if (PageSystem.Instance.IsShowSystemDialog())
        {
            yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
        }

        // 다시하기
        if (buttons.ResearchListener.gameObject.activeSelf)
        {
            // Research returns to party setting for the same town battle, where the next round
            // searches again.
            yield return TryClickUntilPageOpen(ButtonKind.BATTLEZONE_RESULT_BUTTONSET_RESEARCH, UIPageKind.Page_PartySetting);
            // This round stays suspended until the next one returns. When no research button
            // appears, the chain unwinds back to the cleanup in Co_AutoTownBattle.
            yield return Co_AutoTownBattle_Loop();
        }
    }
}
