/*
 * Shows a guild's event log and the guild action buttons that the player's rank allows. Each time
 * the page is enabled it requests the log from the game server and sets the buttons at once, then
 * rebuilds the log list and the buttons again when the answer arrives. Log, leave and dismiss
 * answers all come back through one callback that dispatches on packet id. Leave and dismiss are
 * sent only after the player confirms a dialog; a success answer clears the additive pages. A
 * separate handler, registered in Awake, closes the page when a master-change notification is
 * received.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Network;
using M2Client;
using SytaVia;
using CGPacket = M2Share.Packet.CGPacket;
using GuildInfo = M2Client.GuildInfo;

public class PageGuildLog : PageViewWithPageWindow
{
    /// <summary>
    /// Carries the guild whose log is shown; SetPageData copies it into mGuildInfo before the page
    /// is enabled.
    /// </summary>
    public class PageData : PageBaseData
    {
        public GuildInfo nowGuildInfo;
        public PageData(GuildInfo guildInfo) : base(UIPageKind.Page_Guild_Log)
        {
            nowGuildInfo = guildInfo;
        }
    }
    // Member Variable 
    public UIRecyclingContent LogRecyclingContent;

    public UIIndicator ChangeGuildNameIndicator;

    public UIEventListener ChangeGuildNameListener;
    public UIEventListener DissmissGuildListener;
    public UIEventListener LeaveGuildListener;
    public UIEventListener OkListener;
    public UIEventListener GuildChangeMasterListenter;

    public UIGrid BtnGrid;

    /// <summary>
    /// Member count read here decides whether dismiss is offered and whether change master opens
    /// its page.
    /// </summary>
    private GuildInfo mGuildInfo;
    /// <summary>
    /// Holds the answer's log entries in display order after splitting and reversing; public so the
    /// recycling list can read it.
    /// </summary>
    public List<GuildEventLog> GuildLogList = new List<GuildEventLog>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Guild_Log;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The 'as' cast gives null for any other page data type, so the next line expects this
        // page's PageData.
        PageData data = pageData as PageData;
        mGuildInfo = data.nowGuildInfo;
    }

    public override void OnPostEnable()
    {
        Initialize();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject o) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_GUILD_02 }; }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.GUILD_INFO_GUILD_LOG, StringType.UI, true);
        }
    }

    void Awake()
    {
        // Registered once per instance, so the master-change notice closes this page whenever it
        // arrives, not just in answer to a request here.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildChangeMasterNotifyPacketId, GuildChangeMasterNotifyPacketIdHandler);
        DissmissGuildListener.onClick = OnClickDissmissGuild;
        LeaveGuildListener.onClick = OnClickGuildLeave;
        OkListener.onClick = CloseCallback;
        GuildChangeMasterListenter.onClick = OnClickGuildChangeMaster;
        ChangeGuildNameListener.onClick = OnClickChangeGuildName;
        // Hands this page's indicator to the shared manager.
        IndicatorMgr.Instance.GuildNameChangeGuildInfoIndicator = ChangeGuildNameIndicator;
    }

    void Initialize()
    {
        CGPacket.CGGuildLogReqPacket newPacket = new CGPacket.CGGuildLogReqPacket();
        // The answer comes back through HandlePacket; the same callback serves the leave and
        // dismiss requests.
        GGameServer.Instance.Send(newPacket, HandlePacket);
       
        // Runs before the log answer arrives, so the buttons are correct at once;
        // GuildLogAnsPacketHandler calls it again.
        UpdateUI();
    }

    void UpdateUI()
    {
        // Each button is shown only when its condition holds, e.g. dismiss needs a founding member
        // and exactly one member, so a guild of 3 never shows it.
        GuildChangeMasterListenter.gameObject.SetActive(Player.Instance.GuildPosition == GuildPosition.FOUNDING_MEMBER);

        LeaveGuildListener.gameObject.SetActive(Player.Instance.GuildPosition == GuildPosition.APPLICANT);
        DissmissGuildListener.gameObject.SetActive(Player.Instance.GuildPosition == GuildPosition.FOUNDING_MEMBER && mGuildInfo.CurrentMemberCount == 1);

        ChangeGuildNameListener.gameObject.SetActive(Player.Instance.GuildPosition == GuildPosition.FOUNDING_MEMBER && Player.Instance.CheckGuildChangeName());

        // Re-lays out the buttons after their visibility changes.
        BtnGrid.RepositionImmediately();
        LogRecyclingContent.SortAlphabetically();
    }

    void OnClickGuildLeave(GameObject obj)
    {
        SystemDialogData messageData = new SystemDialogData(
            M2Util.OutputString(M2StrID.GUILD_TEXT_ASKLEAVE, StringType.UI, true),
            DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
            (GameObject gameObject) =>
            {
                CGPacket.CGGuildLeaveReqPacket newPacket = new CGPacket.CGGuildLeaveReqPacket();
                GGameServer.Instance.Send(newPacket, HandlePacket);
            });

        NotifyMgr.Instance.AddNotifyData(messageData);
    }

    void OnClickDissmissGuild(GameObject obj)
    {
        SystemDialogData messageData = null;

        // With other members still present the dialog has no callback, so confirming it sends
        // nothing and only informs the player.
        if (mGuildInfo.CurrentMemberCount > 1)
        {
            messageData = new SystemDialogData(
                M2Util.OutputString(M2StrID.GUILD_TEXT_ASKDISMISS_NO_MEMBER, StringType.UI, true),
                DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null);

            NotifyMgr.Instance.AddNotifyData(messageData);
            return;
        }


        messageData = new SystemDialogData(
            M2Util.OutputString(M2StrID.GUILD_TEXT_ASKDISMISS, StringType.UI, true),
            DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
            (GameObject gameObject) =>
            {
                CGPacket.CGGuildDismissReqPacket newPacket = new CGPacket.CGGuildDismissReqPacket();
                GGameServer.Instance.Send(newPacket, HandlePacket);
            });

        NotifyMgr.Instance.AddNotifyData(messageData);

    }

    void OnClickGuildChangeMaster(GameObject obj)
    {
        // Passing master to someone needs a second member, so a one-member guild gets a message
        // instead of the change-master page.
        if (mGuildInfo.CurrentMemberCount == 1)
        {
            SystemDialogData.Create(M2StrID.GUILD_CHANGEMASTER_ONEMEMBER_MESSAGE, DialogButtonType.ONE_BUTTON).Show();
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Guild_ChangeMaster, null);
    }


    void OnClickChangeGuildName(GameObject obj)
    {
        // Checked again on click, though UpdateUI only shows the button when this holds.
        if (Player.Instance.CheckGuildChangeName())
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_ChangeInfo, new PageChangeInfo.PageData(ChangeInfoType.GuildName));
        }
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        CGPacket.GCRequestAnsPacket basePacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        // One answer can hold several result packets; ids other than the three below are ignored.
        foreach (PacketBase recvPacket in basePacket.ResultList)
        {
            switch (recvPacket.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_GuildLogAnsPacketId:
                    GuildLogAnsPacketHandler(recvPacket);
                    break;

                case (int)CGPacket.CGPacketId.GC_GuildLeaveAnsPacketId:
                    GuildLeaveAnsPacketHandler(recvPacket);
                    break;

                case (int)CGPacket.CGPacketId.GC_GuildDismissAnsPacketId:
                    GuildDismissAnsPacketHandler(recvPacket);
                    break;
            }
        }
    }



    void GuildLogAnsPacketHandler(PacketBase recvPacket)
    {
        CGPacket.GCGuildLogAnsPacket gcLogAns = recvPacket as CGPacket.GCGuildLogAnsPacket;
        // Non-success answers leave the list and buttons as they were.
        if (gcLogAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (gcLogAns.GuildLog == null)
            {
                GuildLogList.Clear();
                UpdateUI();
                return;
            }
            // Shares the answer's list object, so the inserts below also change
            // gcLogAns.GuildLog.Count, which the loop bound re-reads.
            GuildLogList = gcLogAns.GuildLog;
            for (int i = 0; i < gcLogAns.GuildLog.Count; ++i)
            {
                GuildEventLog data = gcLogAns.GuildLog[i];
                // An ally-basecamp-removal entry with several actors is split into one entry per
                // actor. E.g. [A, B(x,y,z), C]: inserting at i=1 gives [A, z, y, x, B, C],
                // removing B gives [A, z, y, x, C], i becomes 1+3-1=3 and ++i moves to C.
                if (data.Type == GuildLogType.ALLY_GUILD_BASECAMP_REMOVE && data.LogActor.Count > 1)
                {
                    for (int a = 0; a < data.LogActor.Count; a++)
                    {
                        GuildEventLog addTemp = new GuildEventLog()
                        {
                            GuildId = data.GuildId,
                            LogActor = new List<KeyValuePair<long, string>>(),
                            RegistTime = data.RegistTime,
                            Type = data.Type
                        };

                        addTemp.LogActor.Add(data.LogActor[a]);
                        // Inserting each copy at the same index puts the actors in reverse order;
                        // the Reverse below restores their order.
                        GuildLogList.Insert(i, addTemp);
                    }

                    GuildLogList.Remove(data);
                    // Skips past the copies just inserted so they are not examined again.
                    i = i + data.LogActor.Count - 1;
                }
            }

            // Continuing the example, [A, z, y, x, C] becomes [C, x, y, z, A].
            GuildLogList.Reverse();
            UpdateUI();
        }

    }


    void GuildLeaveAnsPacketHandler(PacketBase recvPacket)
    {
        CGPacket.GCGuildLeaveAnsPacket gcLeaveAns = recvPacket as CGPacket.GCGuildLeaveAnsPacket;
        if (gcLeaveAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Leaving closes all additive pages, since the guild pages no longer apply; a failure
            // answer does nothing here.
            M2.UI.ClearAdditivePage();
        }
    }

    void GuildDismissAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCGuildDismissAnsPacket gcReason = recvedPacket as CGPacket.GCGuildDismissAnsPacket;

        if (gcReason.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.ClearAdditivePage();
        }
        else
        {
            // Unlike leave, a failed dismiss shows the server's error code to the player.
            NotifyMgr.Instance.AddSystemErrorDialog(gcReason.ErrorCode, false);
        }
    }

    public void GuildChangeMasterNotifyPacketIdHandler(PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }
}
