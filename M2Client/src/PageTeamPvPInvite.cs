/*
 * A Unity page for inviting friends or guild members into a team PvP party room. Each enable
 * selects the friend tab, which asks the game server for invite candidates. The answer comes back
 * through HandlePacket, replaces ConnectList, drops the local player and shows or hides the empty
 * label. An invite click checks the stage rule and the open party setting page before it sends an
 * invite request. The invite answer arrives through the handler registered in Awake, which uses
 * the remembered target name. SetPageData must supply the stage type and table id before any
 * invite is sent.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

public class PageTeamPvPInvite : PageViewWithPageWindow
{
    public enum TabType
    {
        FRIEND_TAB,
        GUILD_TAB
    }

    /// <summary>
    /// Carries the stage type and stage table id into SetPageData; both are set only by the
    /// constructor.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(StageType stageType, int stageTableId) : base(UIPageKind.Page_TeamPVP_Invite)
        {
            StageType    = stageType;
            StageTableId = stageTableId;
        }

        public          StageType StageType    { get; private set; }
        public          int       StageTableId { get; private set; }
    }

    /// <summary>
    /// OnClickInvite reads this to set packet.Friend, so it should match the tab whose list is on
    /// screen.
    /// </summary>
    public TabType Type;

    // UI
    #region [UI Esentials]
    public UITab         Friend;
    public UITab         Guild;
    public UILabel       EmptyInviteUser;
    public UIRecyclingContent RecyclingContent;

    // runtime
    #region [Public Field]
    public List<SimplePcData>  ConnectList = new List<SimplePcData>();
    #endregion
    #endregion

    #region [Private Field]
    private StageType mStageType;
    private int mStageTableId;
    /// <summary>
    /// Stored when an invite is sent so the asynchronous target-not-exists answer can name the
    /// target; a second invite sent before the first answer arrives overwrites it.
    /// </summary>
    private string mLastInviteTargetName;
    #endregion
    #region [Property]
    public override UIPageKind      GetPageKind()
    {
        return UIPageKind.Page_TeamPVP_Invite;
    }

    /// <summary>
    /// Expects a PageData; any other type gives null from the as-cast, and the next line then
    /// throws.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;

        mStageType    = data.StageType;
        mStageTableId = data.StageTableId;
    }

    public override void OnPostEnable()
    {
        // Every enable goes back to the friend tab and requests a fresh candidate list.
        Initialize();
    }    
    
    #region [Close Buttons delegate]
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate (GameObject obj)
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Registers the invite-answer handler and wires the tab clicks; the list answer is not
    /// registered here but passed as the Send callback.
    /// </summary>
    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchInvitePartyRoomAnsPacketId, RealtimeMatchInvitePartyRoomAnsPacketHandler);
        Friend.EventListener.onClick = OnClickFriendTab;
        Guild.EventListener.onClick = OnClickGuildTab;
    }
    
    public void Initialize()
    {
        Type = TabType.FRIEND_TAB;
        MoveTab(Type);
        RecyclingContent.SortAlphabetically();
    }
    
    /// <summary>
    /// Dispatches to the click handlers with a null sender, so switching tabs from code also sends
    /// a list request.
    /// </summary>
    public void MoveTab(TabType type)
    {
        switch (type)
        {
        case TabType.FRIEND_TAB:
            OnClickFriendTab(null);
            break;
        case TabType.GUILD_TAB:
            OnClickGuildTab(null);
            break;
        }
    }
    
    /// <summary>
    /// Keeps exactly one tab toggle on, matching Type.
    /// </summary>
    private void OnChangeTab()
    {
        bool friend = (Type == TabType.FRIEND_TAB);
        bool guild = (Type == TabType.GUILD_TAB);
        
        Friend.Value = friend;
        Guild.Value = guild;
    }

    #region [Button Clicked Delegate]
    /// <summary>
    /// The two tab handlers differ only in InviteType; both answers go to the same handler, so
    /// whichever answer arrives last fills the list.
    /// </summary>
    private void OnClickFriendTab(GameObject obj)
    {
        Type = TabType.FRIEND_TAB;
        OnChangeTab();
        CGRealtimeMatchPartyInviteListReqPacket packet = new CGRealtimeMatchPartyInviteListReqPacket();
        packet.InviteType = PartyPvpInviteType.FRIEND;
        GGameServer.Instance.Send(packet, HandlePacket);
    }
    
    private void OnClickGuildTab(GameObject obj)
    {
        Type = TabType.GUILD_TAB;
        OnChangeTab();
        CGRealtimeMatchPartyInviteListReqPacket packet = new CGRealtimeMatchPartyInviteListReqPacket();
        packet.InviteType = PartyPvpInviteType.GUILD;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// obj is inside a list entry whose UITeamPvPInviteBundleData supplies guild id, pc id and
    /// name; checks run as stage rule, open party page, free slot, not already a member, and the
    /// request is sent only if all pass.
    /// </summary>
    public void OnClickInvite(GameObject obj)
    {
        UITeamPvPInviteBundleData sc = obj.GetComponentInParent<UITeamPvPInviteBundleData>();

        // In CLASS_SPECIALTY stages a target with guild id 0 or below is rejected before any other
        // check.
        if (mStageType == StageType.CLASS_SPECIALTY)
        {
            long guildId = sc.GuildId;

            if (guildId <= 0)
            {
                SystemMessageData.Create(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_NOT_GUILD_MEMBER, SystemMessageType.NORMAL).Show();
                return;
            }
        }

        long targetPcId = sc.UserPcId;

        var page = M2.UI.GetAdditivePage(UIPageKind.Page_PartySetting) as PagePartySetting;

        // With no party setting page open the click does nothing and shows no message.
        if (page == null)
        {
            return;
        }

        // Full-slot and already-member failures are queued as realtime notifications instead of
        // being shown at once.
        if (page.IsFullSlot())
        {
            NotifyMgr.Instance.AddNotifyData(new SystemMessageData(M2Util.OutputString(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_NOT_EMPTY_SLOT, StringType.UI), NotifyType.SYSTEM_MESSAGE,
                SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY));
        }
        else if (page.IsAlreadyMember(targetPcId))
        {
            NotifyMgr.Instance.AddNotifyData(new SystemMessageData(M2Util.OutputString(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_ALREADY_JOIN_PARTY, StringType.UI), NotifyType.SYSTEM_MESSAGE,
                SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY));
        }
        else
        {
            mLastInviteTargetName = sc.UserName;

            CGRealtimeMatchInvitePartyRoomReqPacket packet = new CGRealtimeMatchInvitePartyRoomReqPacket();
            packet.StageId = mStageTableId;
            packet.TargetPcId = targetPcId;
            packet.TargetName = mLastInviteTargetName;
            packet.Friend = (Type == TabType.FRIEND_TAB);

            // Sent without a callback; the answer reaches
            // RealtimeMatchInvitePartyRoomAnsPacketHandler through the handler set in Awake.
            GGameServer.Instance.Send(packet);
        }
    }
    #endregion

    #region [Packet Implement]
    /// <summary>
    /// The callback answer bundles several packets in ResultList; only the invite-list answer is
    /// acted on, and any others are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int index = 0; index < packet.ResultList.Count; index++)
        {
            PacketBase ansPacket = packet.ResultList[index];

            switch (ansPacket.PacketId)
            {
            case (int)CGPacketId.GC_RealtimeMatchPartyInviteListAnsPacketId:
				{ // 실시간 매칭 파티 초대 대상 리스트 조회
                    RealtimeMatchPartyInviteListAnsPacketHandler(ansPacket);
                }
                break;
            }
        }
    }

	// 실시간 매칭 파티 초대 대상 리스트 조회
	private void RealtimeMatchPartyInviteListAnsPacketHandler(PacketBase recvedPacket)
	{
        // When InviteDataList is non-null, ConnectList then refers to that list, so the removal
        // below changes it. Example: [A, self, B] drops self at index 1 and leaves [A, B]; the
        // count is 2, so the empty label is hidden. Because of the break, only the first matching
        // entry is removed.
        var packet = recvedPacket as GCRealtimeMatchPartyInviteListAnsPacket;
        ConnectList.Clear();
        if (packet != null)
        {
            if (packet.InviteDataList != null)
            {
                ConnectList = packet.InviteDataList;
            }
            for (int index = 0; index < ConnectList.Count; index++)
            {
                if (ConnectList[index].Id == Player.Instance.PcDbId)
                {
                    ConnectList.RemoveAt(index);
                    break;
                }
            }

            RecyclingContent.SortAlphabetically();
            
            EmptyInviteUser.SafeSetActive(ConnectList.Count <= 0);
        }
        else
        {
            // An answer of another type leaves ConnectList cleared and shows the empty label.
            EmptyInviteUser.SafeSetActive(true);
        }
    }

    // 실시간 매칭 파티 초대
    private void RealtimeMatchInvitePartyRoomAnsPacketHandler(PacketBase recvedPacket)
    {
        // Only target-not-exists is reported, formatted with mLastInviteTargetName; success and
        // other error codes show nothing here.
        GCRealtimeMatchInvitePartyRoomAnsPacket packet = recvedPacket as GCRealtimeMatchInvitePartyRoomAnsPacket;

        if (packet == null)
        {
            return;
        }

        if (packet.ErrorCode == ContentsErrorCode.ERROR_REALTIME_MATCH_INVITE_TARGET_NOT_EXISTS)
        {
            SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_COMMON_TARGET_NOT_EXISTS, mLastInviteTargetName), SystemMessageType.NORMAL).Show();
        }
    }
	#endregion
}
