/*
 * Automates an outpost channel-hopping test. AutoConnectCreatePcOutpost starts from the server
 * selector or title page. It selects the server, logs in (creating a character when the account is
 * new), clears lobby popups and marks all stages cleared by cheat, then enters Co_AutoOutpost.
 * AutoOutpost enters the same loop directly from the town main page. The loop alternates between
 * locations: inside an outpost it opens the move dialog, types the next channel number, confirms,
 * and then returns to town; inside town it travels back to the outpost. Both entry points refuse
 * to start while any additive page is stacked.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public partial class AutoTestSystem
{
    public void AutoConnectCreatePcOutpost()
    {
        // The check passes only when the server selector or title is the current main page and no
        // additive page is stacked. Otherwise the whole test system is switched off and a
        // one-button dialog is shown.
        if ((!IsPageOpen(UIPageKind.Main_ServerSelecter) && !IsPageOpen(UIPageKind.Main_Title)) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePcOutpost());
    }

    private IEnumerator Co_AutoConnectCreatePcOutpost()
    {
        int deviceIdNum = GetDeviceIdNum();
        // Waits three real-time seconds before Co_ServerSelect writes the machine id into the
        // selector page.
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        yield return Co_AutoConnect(deviceIdNum, -1, true);
        yield return Co_SkipBaseAction();
        yield return Co_Cheat_ClearStageAll();
        yield return Co_AutoOutpost();
    }

    public void AutoOutpost()
    {
        if (!IsPageOpen(UIPageKind.Page_Town_Main) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("로비에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoOutpost());
    }

    private IEnumerator Co_AutoOutpost()
    {
        // channelMoved allows one channel hop per outpost visit. It is set after a hop and cleared
        // only in the town branch, so the cycle is hop, town, outpost, hop.
        bool channelMoved = false;
        // currentChannel is incremented before use, so the first requested channel is 2. For
        // example, with maxChannel 100, after 99 the increment gives 100, which is not below the
        // cap, so it wraps to 1.
        long currentChannel = 1;
        long maxChannel = 100;
        while (true)
        {
            if (WorldMgr.Instance.CurrentTownType == TownType.Outpost && !channelMoved)
            {
                currentChannel++;
                if (currentChannel >= maxChannel)
                {
                    currentChannel = 1;
                }

                yield return TryClickUntilPageOpen(ButtonKind.TOWN_MOVE_OUTPOST, UIPageKind.Page_MoveOutpost);
                IPageView page = M2.UI.GetAdditivePage(UIPageKind.Page_MoveOutpost);
                PageMoveOutpost pageComp = M2UIDefine.GetPageComponent<PageMoveOutpost>(page);
                pageComp.ChannelInput.value = currentChannel.ToString();
                // MaxChannel from the answer packet replaces the starting cap of 100. Because the
                // wrap check runs before this click, the new cap applies from the following hop
                // on.
                yield return TryClickUntilPacketReceive(ButtonKind.MOVE_OUTPOST_CONFIRM, CGPacket.CGPacketId.GC_ChangeOutpostChannelAnsPacketId, (recvedPacket) =>
                {
                    CGPacket.GCChangeOutpostChannelAnsPacket ansPacket = recvedPacket as CGPacket.GCChangeOutpostChannelAnsPacket;
                    maxChannel = ansPacket.MaxChannel;
                });
                // A system dialog left after the move is dismissed so the wait for the town main
                // page can finish.
                if (PageSystem.Instance.IsShowSystemDialog())
                {
                    yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
                }
                yield return WaitForPageExist(UIPageKind.Page_Town_Main);

                // 스킵
                yield return Co_SkipBaseAction();

                // Goes back to town through the default loading page, then clears lobby popups
                // again before the next pass.
                yield return TryClickUntilPageOpen(ButtonKind.TOWN_MAIN_TOWN, UIPageKind.Page_Loading_Default);

                yield return WaitForPageExist(UIPageKind.Page_Town_Main);
                yield return Co_SkipBaseAction();
                channelMoved = true;
            }

            if (WorldMgr.Instance.CurrentTownType == TownType.Town)
            {
                channelMoved = false;

                yield return TryClickUntilPageOpen(ButtonKind.TOWN_MAIN_OUTPOST, UIPageKind.Page_Loading_Default);

                yield return WaitForPageExist(UIPageKind.Page_Town_Main);
                yield return Co_SkipBaseAction();
            }

            // Each pass of the endless loop is paced at one real-time second.
            yield return WaitForNextInterval();
        }
    }
}
