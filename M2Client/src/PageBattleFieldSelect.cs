/*
 * Shows the battle field spot selection page. On enable it loads every Battle_Field_Spot row,
 * takes the player's current spot index as the selection, refreshes the list and labels, and asks
 * the server for per-spot guild counts. Only a guild master can change the selection, by clicking
 * spots and then confirming, which sends a select request after a yes/no dialog. Everyone else
 * sees a single confirm button that just closes the page. Server answers arrive through
 * HandlePacket, and a select-battle-field notification re-reads the player's spot index so the
 * view follows the server's selection.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageBattleFieldSelect : PageViewWithPageWindow
{
    public UILabel Desc;
    public UILabel TimerTitle;
    public UILabel TimerTime;

    public UIRecyclingContent RecyclingContent;

    public UIGrid ButtonGrid;
    public UILabel ConfirmLabel;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;

    /// <summary>
    /// Refilled from the spot table on each enable, and cleared first so repeated opens don't stack
    /// duplicate rows.
    /// </summary>
    public List<Battle_Field_Spot_Data> BattleFieldSpotDataList = new List<Battle_Field_Spot_Data>();
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleFieldSelect;
    }
    public override void OnPostEnable()
    {
        BattleFieldSpotDataList.Clear();
        BattleFieldSpotDataList.AddRange(M2TableDB.Battle_Field_Spot.Rows);

        // The selection starts from the player's saved spot, so confirming without clicking
        // another spot counts as no change in OnClickConfirm.
        SelectSpotIndex = Player.Instance.GetBattleFieldSelectSpotIndex();

        UpdateUI(true);

        CGLoadBattleFieldSpotGuildCountReqPacket packet = new CGLoadBattleFieldSpotGuildCountReqPacket();
        // The guild count answer comes back through HandlePacket and only triggers a redraw that
        // resets children rather than re-sorting.
        GGameServer.Instance.Send(packet, HandlePacket);

        GameManager.Instance.TutorialSystem.CheckTutorial();
    }
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }
    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.BATTLE_FIELD_TITLE, StringType.UI); }
    }
    /// <summary>
    /// Written by OnClickSpot for masters, and overwritten with the server's selection on enable
    /// and on each notification.
    /// </summary>
    public int SelectSpotIndex { get; private set; }
    // Unity Events
    private void Awake()
    {
        // Awake wires the notification handler and both buttons; Cancel and the page's close
        // callback share OnClickClose.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_SelectBattleFieldNotiPacketId, SelectBattleFieldNotiPacketHandler);

        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = OnClickClose;
    }

    private void UpdateUI(bool resetPosition)
    {
        //====================================
        // scroll view
        if (resetPosition)
        {
            // true re-sorts the recycling content, which only the enable path asks for; false
            // resets the existing children, as used after clicks and packets.
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }

        //====================================
        // desc
        if (Player.Instance.GuildPosition == GuildPosition.MASTER)
        {
            // Masters get the select wording with both Confirm and Cancel; others get the default
            // dialog label and Confirm alone, so the grid is repositioned after the buttons are
            // toggled.
            Desc.text = M2Util.OutputString(M2StrID.BATTLE_FIELD_SELECT_DESC_MASTER, StringType.UI);
            ConfirmLabel.text = M2Util.OutputString(M2StrID.BATTLE_FIELD_SELECT_BUTTON_LABEL, StringType.UI);
            ConfirmListener.gameObject.SetActive(true);
            CancelListener.gameObject.SetActive(true);
            ButtonGrid.RepositionImmediately();
        }
        else
        {
            Desc.text = M2Util.OutputString(M2StrID.BATTLE_FIELD_SELECT_DESC_NORMAL, StringType.UI);
            ConfirmLabel.text = M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI);
            ConfirmListener.gameObject.SetActive(true);
            CancelListener.gameObject.SetActive(false);
            ButtonGrid.RepositionImmediately();
        }

        // Stopping first keeps a single timer coroutine alive, since UpdateUI runs again on every
        // click and packet.
        StopAllCoroutines();
        StartCoroutine(Co_UpdateTimer());
    }
    private IEnumerator Co_UpdateTimer()
    {
        M2StrID strId = M2StrID.LANGUAGE_TYPE;
        System.DateTime next = System.DateTime.MinValue;
        while (true)
        {
            // On success the call yields the label id for the current state and the time of the
            // next change; otherwise both labels are blanked and it retries each second.
            if (M2TablesExt.GetBattleFieldStateTimeString(TimeUtil.GetCurrentServerLocalDateTime(), out strId, out next))
            {
                while (true)
                {
                    var diff = next - TimeUtil.GetCurrentServerLocalDateTime();
                    if ((diff < System.TimeSpan.Zero))
                    {
                        diff = System.TimeSpan.Zero;
                    }

                    TimerTitle.text = M2Util.OutputString(strId, StringType.UI);
                    // Hours use TotalHours so spans over a day don't wrap: 27h 5m 3s prints as
                    // 27:05:03.
                    TimerTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)diff.TotalHours, diff.Minutes, diff.Seconds);

                    // diff was clamped at zero, so once the target passes, the label shows
                    // 00:00:00 and the outer loop asks for the next state without waiting.
                    if (diff <= System.TimeSpan.Zero)
                    {
                        break;
                    }
                    yield return new WaitForSecondsRealtime(1f);
                }
            }
            else
            {
                TimerTitle.text = string.Empty;
                TimerTime.text = string.Empty;
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }

    // Button Events
    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleFieldSelect);
    }
    void OnClickConfirm(GameObject obj)
    {
        // Non-masters, or a master whose selection still matches the saved spot, just close the
        // page without sending a request.
        if (Player.Instance.GuildPosition != GuildPosition.MASTER ||
            Player.Instance.GetBattleFieldSelectSpotIndex() == SelectSpotIndex)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BattleFieldSelect);
            return;
        }

        SystemDialogData.Create(M2Util.OutputString(M2StrID.BATTLE_FIELD_CHANGE_SELECT, StringType.UI),
                              DialogButtonType.TWO_BUTTON)
            .SetPositiveListener(delegate (GameObject oj)
            {
                CGSelectBattleFieldReqPacket packet = new CGSelectBattleFieldReqPacket();
                // The index is narrowed to a byte for the packet.
                packet.SpotIndex = (byte)SelectSpotIndex;
                // The answer is routed by HandlePacket to SelectBattleFieldAnsPacketHandler, which
                // closes the page.
                GGameServer.Instance.Send(packet, HandlePacket);
            })
            .Show();
    }
    public void OnClickSpot(Battle_Field_Spot_Data data)
    {
        // Clicks from non-masters are ignored, so their highlighted spot stays the saved one.
        if (Player.Instance.GuildPosition == GuildPosition.MASTER)
        {
            SelectSpotIndex = (int)data.SPOT_INDEX;
            UpdateUI(false);
        }
    }

    // Packet Handlers

    void SelectBattleFieldNotiPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        SelectSpotIndex = Player.Instance.GetBattleFieldSelectSpotIndex();
        UpdateUI(false);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        // Each result in the batched answer is dispatched by packet id; ids not listed here are
        // ignored.
        for (int i = 0; i < ansPacket.ResultList.Count; i++)
        {
            PacketBase result = ansPacket.ResultList[i];
            switch (result.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_SelectBattleFieldAnsPacketId:
                    {
                        SelectBattleFieldAnsPacketHandler(result);
                    }
                    break;
                case (int)CGPacket.CGPacketId.GC_LoadBattleFieldSpotGuildCountAnsPacketId:
                    {
                        LoadBattleFieldSpotGuildCountAnsPacketHandler(result);
                    }
                    break;
            }
        }
    }
    void SelectBattleFieldAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleFieldSelect);
    }
    void LoadBattleFieldSpotGuildCountAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        UpdateUI(false);
    }
}
