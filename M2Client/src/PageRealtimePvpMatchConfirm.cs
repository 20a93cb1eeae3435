using SytaVia;
using M2Network;
using M2Share;
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup for a found real-time match with three states: confirm (accept or decline with a
/// countdown), cancel notice, and waiting for the battle to start. It closes itself on timeout, on
/// a rejecting answer or on a failed battle-server step.
/// </summary>
public class PageRealtimePvpMatchConfirm : PageView
{
    public enum REAL_TIME_INVITE_TYPE
    {
        MATCHING_CONFIRM,
        MATCHING_CANCEL,
        MATCHING_WAIT
    }

    public class PageData : PageBaseData
    {
        public REAL_TIME_INVITE_TYPE Type;
        public MatchingBattleType BattleType;
        public DateTime MatchingTime = DateTime.MinValue;

        public PageData(REAL_TIME_INVITE_TYPE type, DateTime matchingTime, MatchingBattleType battleType) : base(UIPageKind.Page_RealTimePvpMatchConfirm)
        {
            Type = type;
            MatchingTime = matchingTime;
            BattleType = battleType;
        }
    }

    /// <summary>
    /// Each subclass fixes the state. Cancel carries no matching time, and Wait stamps the current
    /// time as its start.
    /// </summary>
    public class ConfirmPageData : PageData
    {
        public ConfirmPageData(DateTime time, MatchingBattleType battleType) : base(REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM, time, battleType)
        {
        }
    }

    public class CancelPageData : PageData
    {
        public CancelPageData(MatchingBattleType battleType) : base(REAL_TIME_INVITE_TYPE.MATCHING_CANCEL, DateTime.MinValue, battleType)
        {
        }
    }

    public class WaitPageData : PageData
    {
        public WaitPageData(MatchingBattleType battleType) : base(REAL_TIME_INVITE_TYPE.MATCHING_WAIT, TimeUtil.GetCurrentDateTime(), battleType)
        {
        }
    }

    public UILabel Desc;
    public UIGrid IconRootGrid;
    public UIGrid FriendlyGrid;
    public UIGrid EnemyGrid;
    public GameObject EnemyIconsRoot;
    public UISprite[] FriendlyIcons;
    public UISprite[] EnemyIcons;
    public GameObject TimerRoot;
    public UISlider Timer;
    public UIEventListener Confirm;
    public UIEventListener Cancel;

    public REAL_TIME_INVITE_TYPE InviteType { get; private set; }

    private RealTimeConfirmType[] mLastConfirms;
    private int mLastOwnIndex;
    private DateTime mMatchingEndTime = DateTime.MinValue;
    private DateTime mMatchingTime = DateTime.MinValue;
    /// <summary>
    /// SetPageData and Initialize both reset this to false. Until then, the countdown end never
    /// sends a cancel.
    /// </summary>
    private bool mMatchConfirmed = true;

    private const int BATTLE_ROOM_ENTER_PACKET_SEND_RETRY_COUNT = 10;
    private const float PACKET_RETRY_WAIT_TIME = 5f;
    private MatchingBattleType mBattleType;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_RealTimePvpMatchConfirm;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // This is cleared before the type check, so confirm states from a previous match are
        // dropped even when the page data is not a PageData.
        mLastConfirms = null;
        mLastOwnIndex = 0;

        PageData data = pageData as PageData;
        if (null == data)
            return;

        mMatchingTime = data.MatchingTime;
        InviteType = data.Type;
        mBattleType = data.BattleType;

        mMatchConfirmed = false;

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            GNetworkHelper.TestSendChatMessage("Open Matching Confirm Window");
        }
    }

    /// <summary>
    /// The time sync is requested before the page is shown, so the countdowns below can read
    /// server-aligned time.
    /// </summary>
    public override void OnPreEnable()
    {
        TimeUtil.SendTimeSyncPacket();
    }

    public override void OnPostEnable()
    {
        Initialize();

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            // If the window already expired before the page appeared (for example, a late open),
            // the match is cancelled at once instead of showing a dead countdown.
            DateTime endTime = mMatchingTime.AddSeconds(M2SharedConfig.Instance.REALTIME_PVP_MATCHINGTIMER);
            if (TimeUtil.GetDiffRemainTime(endTime).TotalSeconds <= 0)
            {
                Player.Instance.SetMatchingType(RealtimeMatchType.Null);
                SendMatchRegisterCancelPacket(M2Util.OutputString(M2StrID.TEAM_PVP_INVITE_FAIL, StringType.UI));
            }
        }
    }

    public override void OnPreDisable()
    {
        M2.UI.OffRestrictESC();

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            // This must use the same key as the AddTimeScale call in UpdateConfirmUI, or the zero
            // time scale stays in effect after the popup closes.
            TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        }

        // The player is still queued but the game server is gone, so local matching state is
        // cleared and the player is told.
        if (!Player.Instance.HasMatchingQueue() || GGameServer.Instance.Connected)
            return;

        if (mBattleType == MatchingBattleType.Pvp)
        {
            M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket reqPacket = new M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket();
            GGameServer.Instance.Send(reqPacket);
        }

        Player.Instance.SetMatchingType(RealtimeMatchType.Null);
        SystemMessageData.Create(M2StrID.MSG_MATCHING_CANCEL_BY_NETWORK, SystemMessageType.NORMAL).Show();
    }

    private void Awake()
    {
        Confirm.onClick = OnClickConfirm;
        Cancel.onClick = OnClickCancel;

        // The handlers are registered once per instance in Awake, so they also fire while the page
        // is in its wait state.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RealtimeMatchRegisterCancelAnsPacketId, RealtimeMatchRegisterCancelAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RealtimeMatchConfirmMatchingAnsPacketId, RealtimeMatchConfirmMatchingAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ReconnectAnsPacketId, ReconnectAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_MatchingConditionNotiPacketId, MatchingConditionNotiPacketHandler);

        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_GuildWarInvitationAcceptAnsPacketId, GuildWarInvitationAcceptAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_GuildWarInvitationRefuseAnsPacketId, GuildWarInvitationRefuseAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, M2Share.Packet.CBPacket.CBPacketId.BC_LoginBattleServerResPacketId, BC_LoginBattleServerResPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CBPacket.CBPacketId.BC_BattleRoomEnterResPacketId, BC_BattleRoomEnterResPacketHandler);

        UIAutoTestButton.SetAutoTestButton(Confirm, AutoTestSystem.ButtonKind.PVP_MATCH_CONFIRM);
        UIAutoTestButton.SetAutoTestButton(Cancel, AutoTestSystem.ButtonKind.PVP_MATCH_CANCEL);
    }

    private void Initialize()
    {
        mMatchConfirmed = false;

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            UpdateConfirmUI();
        }
        else if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CANCEL)
        {
            UpdatePVPCancelUI();
        }
        else if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_WAIT)
        {
            UpdateWaitUI();
        }
    }

    private void UpdatePVPCancelUI()
    {
        InviteType = REAL_TIME_INVITE_TYPE.MATCHING_CANCEL;

        Desc.transform.localPosition = Vector3.up * 30f;
        Desc.text = M2Util.OutputString(M2StrID.QUICK_PVP_MATCH_CANCEL, StringType.UI);
        TimerRoot.SetActive(false);
        IconRootGrid.gameObject.SetActive(false);
        Confirm.SafeSetActive(true);
        Cancel.SafeSetActive(true);
    }

    /// <summary>
    /// Each call starts a countdown coroutine. Only UpdateWaitUI and UpdateAcceptWaitUI stop
    /// earlier coroutines.
    /// </summary>
    private void UpdateConfirmUI()
    {
        // 사운드 실행 #알림용
        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX);

        InviteType = REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM;
        Desc.transform.localPosition = Vector3.up * 80f;
        Desc.text = M2Util.OutputString(M2StrID.REALTIME_PVP_INVITE_COMPLETE_DESC, StringType.UI);
        TimerRoot.SetActive(true);
        IconRootGrid.gameObject.SetActive(true);

        ResetMatchingIcon();

        Confirm.SafeSetActive(true);
        Cancel.SafeSetActive(true);

        // 수락 대기 시간 타이머 가동
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0f);
        DateTime endTime = mMatchingTime.AddSeconds(M2SharedConfig.Instance.REALTIME_PVP_MATCHINGTIMER);
        StartCoroutine(Co_WaitRealTimePVPMessage(endTime));
        OptionData.Instance.Vibrate(VibrateNotify.PVP_MATCHING);
    }

    private void UpdateWaitUI()
    {
        M2.UI.OnRestrictESC();

        Desc.transform.localPosition = Vector3.up * 30f;
        Desc.text = M2Util.OutputString(M2StrID.REALTIME_PVP_INVITE_WAIT, StringType.UI);
        TimerRoot.SetActive(false);
        IconRootGrid.gameObject.SetActive(false);
        Confirm.SafeSetActive(false);
        Cancel.SafeSetActive(false);

        // This stops the confirm countdown so it cannot fire a cancel while waiting.
        StopAllCoroutines();
        // The wait window is the confirm window plus 10 s of grace. For example, a 15 s timer
        // gives 25 s after the matching time.
        DateTime endTime = mMatchingTime.AddSeconds(M2SharedConfig.Instance.REALTIME_PVP_MATCHINGTIMER).AddSeconds(10);
        StartCoroutine(Co_WaitRealTimePVPMessage(endTime));
    }

    private void UpdateAcceptWaitUI()
    {
        M2.UI.OnRestrictESC();

        Desc.text = M2Util.OutputString(M2StrID.REALTIME_PVP_INVITE_ACCEPT_WAIT, StringType.UI);
        TimerRoot.SetActive(false);
        Confirm.SafeSetActive(false);
        Cancel.SafeSetActive(false);

        StopAllCoroutines();
        // After accepting, the player waits for the others for the same window plus 10 s. If
        // mMatchConfirmed is true when it ends, nothing is sent.
        DateTime endTime = mMatchingTime.AddSeconds(M2SharedConfig.Instance.REALTIME_PVP_MATCHINGTIMER).AddSeconds(10);
        StartCoroutine(Co_WaitRealTimePVPMessage(endTime));
    }

    private void ResetMatchingIcon()
    {
        RealtimeMatchType matchingType = Player.Instance.GetMatchingType();
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(matchingType);

        if (GPvpBattleHelper.IsFriendlyMatchType(matchingType))
        {
            EnemyIconsRoot.SetActive(false);

            switch (matchingType)
            {
                case RealtimeMatchType.FriendliPlaceInter1V1:
                case RealtimeMatchType.GuildAssault1V1:
                    // These 1v1 types show only the player's own icon, whatever member count the
                    // helper returns.
                    memberCount = 1;
                    break;
            }

            for (int i = 0; i < FriendlyIcons.Length; i++)
            {
                if (i < memberCount)
                {
                    FriendlyIcons[i].color = GUIColor.MatchingIconColors[(int)RealTimeConfirmType.None];
                    FriendlyIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    FriendlyIcons[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            EnemyIconsRoot.SetActive(true);

            // This loop also indexes EnemyIcons with FriendlyIcons.Length, so EnemyIcons must be
            // at least as long.
            for (int i = 0; i < FriendlyIcons.Length; i++)
            {
                if (i < memberCount)
                {
                    FriendlyIcons[i].color = GUIColor.MatchingIconColors[(int)RealTimeConfirmType.None];
                    FriendlyIcons[i].gameObject.SetActive(true);

                    EnemyIcons[i].color = GUIColor.MatchingIconColors[(int)RealTimeConfirmType.None];
                    EnemyIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    FriendlyIcons[i].gameObject.SetActive(false);
                    EnemyIcons[i].gameObject.SetActive(false);
                }
            }
        }

        IconRootGrid.RepositionImmediately();
        FriendlyGrid.RepositionImmediately();
        EnemyGrid.RepositionImmediately();
    }

    private void UpdateMatchingIcon()
    {
        RealtimeMatchType matchingType = Player.Instance.GetMatchingType();
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(matchingType);

        List<RealTimeConfirmType> friendlies = new List<RealTimeConfirmType>();
        List<RealTimeConfirmType> enemies = new List<RealTimeConfirmType>();

        if (null != mLastConfirms)
        {
            // For team-vs-team, the first half of the array is one team and the second half the
            // other. With length 6 the half is 3, and an own index of 4 makes indices 3–5 the
            // player's team.
            int halfLength = (mLastConfirms.Length / 2);
            bool isFriendly = false;
            if (GPvpBattleHelper.IsFriendlyMatchType(matchingType))
                isFriendly = true;
            else if (mLastOwnIndex < halfLength)
                isFriendly = true;

            for (int i = 0; i < mLastConfirms.Length; ++i)
            {
                // The player's own slot is skipped here and inserted from the local flag below, so
                // a click shows before the server echoes it.
                if (i == mLastOwnIndex) // 본인 이건 이미 따로 받아오게 해놨으니 제외한다.
                    continue;

                if (GPvpBattleHelper.IsFriendlyMatchType(matchingType) ||
                    i < halfLength)
                {
                    if (isFriendly)
                        friendlies.Add(mLastConfirms[i]);
                    else
                        enemies.Add(mLastConfirms[i]);
                }
                else
                {
                    if (isFriendly)
                        enemies.Add(mLastConfirms[i]);
                    else
                        friendlies.Add(mLastConfirms[i]);
                }
            }
        }

        RealTimeConfirmType own = mMatchConfirmed ? RealTimeConfirmType.Confirm : RealTimeConfirmType.None;
        // The player's own state is always the first friendly icon. The other allies follow in
        // server order.
        friendlies.Insert(0, own);

        // Both bounds are checked, because the server array may hold more entries than there are
        // icons.
        for (int i = 0; i < FriendlyIcons.Length && i < friendlies.Count; ++i)
        {
            Color32 color = GUIColor.MatchingIconColors[(int)friendlies[i]];
            FriendlyIcons[i].color = color;
        }

        for (int i = 0; i < EnemyIcons.Length && i < enemies.Count; ++i)
        {
            Color32 color = GUIColor.MatchingIconColors[(int)enemies[i]];
            EnemyIcons[i].color = color;
        }
    }

    private IEnumerator Co_WaitRealTimePVPMessage(DateTime endTime)
    {
        // 초대 및 수락/거절 대기 타임아웃 체크용
        double waitSec = TimeUtil.GetDiffRemainTime(endTime).TotalSeconds;
        // If endTime is already past, waitSec is 0 or less and the loop is skipped, so the cancel
        // is sent on the first frame.
        double timer = waitSec;

        while (timer > 0)
        {
            // The slider runs from 1 down to 0 over the remaining time. For example, with 8 s
            // left, 2 s in gives 0.75.
            Timer.value = (float)(timer / waitSec);
            // Unscaled time is used because the confirm state sets the game time scale to 0.
            timer -= Time.unscaledDeltaTime;

            yield return null;
        }

        if (!mMatchConfirmed)
            SendMatchRegisterCancelPacket();
    }

    public void OnClickConfirm(GameObject obj)
    {
        // Clicks are ignored while disconnected. OnPreDisable handles cleanup for that case.
        if (!GNetworkHelper.IsConnectedGameServer())
            return;

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            GNetworkHelper.TestSendChatMessage("Matching Accept");

            // This is set before sending, so a countdown ending during the round trip does not
            // cancel an accepted match.
            mMatchConfirmed = true;

            if (mBattleType == MatchingBattleType.Pvp)
            {
                M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket reqPacket = new M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket();
                reqPacket.Type = RealTimeConfirmType.Confirm;
                GGameServer.Instance.Send(reqPacket);
            }
            else if (mBattleType == MatchingBattleType.Guild_War)
            {
                M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket reqPacket = new M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket();
                GGameServer.Instance.Send(reqPacket);
            }

            // The accept-wait UI stops the confirm countdown first. The icon update then shows the
            // player's own slot as confirmed.
            UpdateAcceptWaitUI();
            UpdateMatchingIcon();
        }
        else
        {
            SendMatchRegisterCancelPacket();
        }
    }

    public void OnClickCancel(GameObject obj)
    {
        if (!GNetworkHelper.IsConnectedGameServer())
            return;

        if (InviteType == REAL_TIME_INVITE_TYPE.MATCHING_CONFIRM)
        {
            GNetworkHelper.TestSendChatMessage("Matching Reject");

            mMatchConfirmed = false;
            // The matching type is cleared before the reject is sent, so the player no longer
            // counts as queued when the page closes.
            Player.Instance.SetMatchingType(RealtimeMatchType.Null);

            if (mBattleType == MatchingBattleType.Pvp)
            {
                M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket reqPacket = new M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket();
                reqPacket.Type = RealTimeConfirmType.Reject;
                GGameServer.Instance.Send(reqPacket);
            }
            else if (mBattleType == MatchingBattleType.Guild_War)
            {
                M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket reqPacket = new M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket();
                GGameServer.Instance.Send(reqPacket);
            }
            M2.UI.PopAdditivePage(GetPageKind());
        }
        else
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void SendMatchRegisterCancelPacket(string message = null)
    {
        if (mBattleType == MatchingBattleType.Pvp)
        {
            M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket reqPacket = new M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket();
            GGameServer.Instance.Send(reqPacket);

            // Without a message, this returns before closing. The page then closes when
            // REALTIME_MATCH_REGISTER_CANCEL_ANS arrives.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            SystemMessageData.Create(message, SystemMessageType.NORMAL).Show();
        }
        else if (mBattleType == MatchingBattleType.Guild_War)
        {
            M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket reqPacket = new M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket();
            GGameServer.Instance.Send(reqPacket);
        }

        M2.UI.PopAdditivePage(GetPageKind());
    }

    private void RealtimeMatchRegisterCancelAnsPacketHandler(PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }

    private void RealtimeMatchConfirmMatchingAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket;
        // The page closes only on a successful answer whose type is not Confirm. An accepted
        // confirm keeps the page waiting for the battle server.
        if (ContentsErrorCode.Ok == ansPacket.ErrorCode &&
            RealTimeConfirmType.Confirm != ansPacket.Type)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void GuildWarInvitationAcceptAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket;

        // An accepted guild war closes the party setting page, not this one.
        M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
    }

    private void GuildWarInvitationRefuseAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket;
    }

    private void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket notiPacket = recvedPacket as M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket;
        if (null != notiPacket && notiPacket.ReRegister)
        {
            // 다른 Confirm 메시지가 올테니까 창을 닫자.
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void ReconnectAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCReconnectAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCReconnectAnsPacket;
        if (ContentsErrorCode.Ok == ansPacket.ErrorCode)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void MatchingConditionNotiPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket;
        // Without a condition, the previous confirm states stay and only the icons are redrawn.
        if (null != ansPacket.MatchingCondition)
        {
            mLastConfirms = ansPacket.MatchingCondition.RealTimeConfirmTypeArray;
            mLastOwnIndex = ansPacket.OwnIndex;
        }

        UpdateMatchingIcon();
    }

    private void BC_LoginBattleServerResPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CBPacket.BCLoginBattleServerResPacket ansPacket = recvedPacket as M2Share.Packet.CBPacket.BCLoginBattleServerResPacket;
        if (SytaVia.ContentsErrorCode.Ok == ansPacket.ReturnCode)
        {
            // The room-enter request is sent only after the battle-server login succeeds. Any
            // other login result closes the popup.
            StartCoroutine(Co_SendBattleRoomEnter());
        }
        else
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void BC_BattleRoomEnterResPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket ansPacket = recvedPacket as M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket;
        // AlreadyEnterBattle counts as success, since a retry may arrive after the first enter
        // worked.
        if (SytaVia.ContentsErrorCode.Ok != ansPacket.ReturnCode && SytaVia.ContentsErrorCode.AlreadyEnterBattle != ansPacket.ReturnCode)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    /// <summary>
    /// There are up to 10 sends, each after a 5 s real-time wait, and the page closes 5 s after the
    /// last one. That is 55 s in total, unless the page is closed sooner.
    /// </summary>
    private IEnumerator Co_SendBattleRoomEnter()
    {
        for (int i = 0; i < BATTLE_ROOM_ENTER_PACKET_SEND_RETRY_COUNT; i++)
        {
            yield return new WaitForSecondsRealtime(PACKET_RETRY_WAIT_TIME);
            M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket reqPacket = new M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket();
            reqPacket.BattleRoomId = GPvpBattleHelper.BattleRoomId;
            M2Network.GBattleServer.Instance.Send(reqPacket);
        }

        yield return new WaitForSecondsRealtime(PACKET_RETRY_WAIT_TIME);
        M2.UI.PopAdditivePage(GetPageKind());
    }
}
