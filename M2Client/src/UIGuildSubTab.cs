/*
 * Drives the second-level tab strip of the guild page, showing one of six content panels at a time
 * under either the community or the competition main tab. An entry point first sets MainType and
 * SubType and shows the matching panel through OnChangeTab. It then either asks the server for
 * guild info or takes a member list directly. Either way SetTabInit labels and wires the three
 * tabs and replays a click on the current sub tab, which passes mMemberList (and mStreamTime for
 * practice) to that panel's Initialize. SubType is the shared state that every click handler
 * writes before calling OnChangeTab.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildSubTab : MonoBehaviour
{
    public PageGuild.TabType MainType = PageGuild.TabType.COMMUNITY;
    public PageGuild GuildPage;
    public PageGuild.SUB_TAB_TYPE SubType;
    /// <summary>
    /// Only indices 0 to 2 are read, so the array needs at least three elements; what each one
    /// opens is set per main tab in SetTabInit.
    /// </summary>
    public UITab[] Tab;
    public UIGrid TabGrid;
    public UIIndicator HelpIndicator;

    public UIGuildHelp GuildHelp;
    public UIGuildNpcShare GuildNpcShare;
    public UIGuildPractice GuildPractice;
    public UIGuildWorldBoss GuildWorldBoss;
    public UIGuildBattleField GuildBattleField;
    public UIGuildGuildWar GuildWarField;

    /// <summary>
    /// Member list handed to whichever content panel opens. The list overload of Initialize
    /// replaces it by reference; the guild info answer clears and refills it.
    /// </summary>
    private List<GuildMemberInfo> mMemberList = new List<GuildMemberInfo>();
    /// <summary>
    /// Set to the local time on each Initialize and passed only to GuildPractice.
    /// </summary>
    private DateTime mStreamTime = new DateTime();

    /// <summary>
    /// Registers HelpIndicator with IndicatorMgr and anchors it to the first tab's top right. Gives
    /// the first three tabs focus ids 1 to 3 under the community sub tab focus kind, whatever
    /// MainType later becomes.
    /// </summary>
    private void Awake()
    {
        IndicatorMgr.Instance.HelpIndicator = HelpIndicator;
        HelpIndicator.UpdateIndicatorPos(Tab[0].transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        
        UIFocusInfo.SetFocusInfo(Tab[0].EventListener, UIFocusKind.GUILD_INFO_COMMUNITY_SUB_TAB, 1); // 커뮤니티 > 도움요청
        UIFocusInfo.SetFocusInfo(Tab[1].EventListener, UIFocusKind.GUILD_INFO_COMMUNITY_SUB_TAB, 2); // 커뮤니티 > 동료에게 NPC 선물
        UIFocusInfo.SetFocusInfo(Tab[2].EventListener, UIFocusKind.GUILD_INFO_COMMUNITY_SUB_TAB, 3); // 커뮤니티 > 길드 수련회
    }

    // 메인, 서브 타입까지 초기화 해주는게 목적인 함수
    private void Initialize(PageGuild.TabType initType, PageGuild.SUB_TAB_TYPE subInitType)
    {
        MainType = initType;
        SubType = subInitType;

        // A NONE request picks the main tab's first sub tab, COMMUNITY_HELP or
        // COMPETITION_WORLDBOSS. Any other main type keeps NONE, so OnChangeTab hides all six
        // panels.
        if (subInitType == PageGuild.SUB_TAB_TYPE.NONE)
        {
            if (MainType == PageGuild.TabType.COMMUNITY)
            {
                SubType = PageGuild.SUB_TAB_TYPE.COMMUNITY_HELP;
            }
            else if (MainType == PageGuild.TabType.COMPETITION_TAB)
            {
                SubType = PageGuild.SUB_TAB_TYPE.COMPETITION_WORLDBOSS;
            }
        }
        else
        {
            SubType = subInitType;
        }
        // Runs before the tabs are labeled or wired, so the right panel is already visible while a
        // guild info request is pending.
        OnChangeTab();

        mStreamTime = DateTime.Now;
    }

    /// <summary>
    /// Sets up tab state, then requests this guild's info. HandlePacket receives the answer, and
    /// only then does SetTabInit label the tabs and open the panel with the fetched members.
    /// </summary>
    public void Initialize(long guildId, PageGuild.TabType initType = PageGuild.TabType.COMMUNITY, PageGuild.SUB_TAB_TYPE subInitType = PageGuild.SUB_TAB_TYPE.NONE)
    {
        Initialize(initType, subInitType);

        CGGuildGetInfoReqPacket packet = new CGGuildGetInfoReqPacket();
        packet.GuildId = guildId;
        GGameServer.Instance.Send(packet, HandlePacket, null, null);
    }
    // 길드 생성했을때 호출되는 함수. memberList는 내 정보만 들어있는 상황
    public void Initialize(List<GuildMemberInfo> memberList, PageGuild.TabType initType = PageGuild.TabType.COMMUNITY, PageGuild.SUB_TAB_TYPE subInitType = PageGuild.SUB_TAB_TYPE.NONE)
    {
        Initialize(initType, subInitType);

        // 길드 생성시에 캐래터 정보를 이쪽으로 넘겨 받음
        mMemberList = memberList;
        // The member list is already known here, so tab setup runs at once without a server round
        // trip.
        SetTabInit();
    }

    /// <summary>
    /// Needs MainType and SubType set first. Community tabs are always shown. In the competition
    /// tab, world boss always shows, while battlefield and guild war hide when their content lock
    /// state is LOCK. Click handlers are reassigned on every call, replacing earlier ones.
    /// </summary>
    private void SetTabInit()
    {
        if (MainType == PageGuild.TabType.COMMUNITY)
        {
            Tab[0].SafeSetActive(true);
            Tab[1].SafeSetActive(true);
            Tab[2].SafeSetActive(true);

            Tab[0].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_HELP, StringType.UI);
            Tab[1].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_NPC_SHARE, StringType.UI);
            Tab[2].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_PRATICE, StringType.UI);

            Tab[0].EventListener.onClick = OnClickGuildHelpTab;
            Tab[1].EventListener.onClick = OnClickGuildNpcShareTab;
            Tab[2].EventListener.onClick = OnClickGuildPracticeTab;
        }
        else if (MainType == PageGuild.TabType.COMPETITION_TAB)
        {
            // Hidden for the competition tabs; nothing in this class shows it again.
            HelpIndicator.SafeSetActive(false);
            Tab[0].SafeSetActive(true);
            Tab[1].SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.GuildBattleField) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);
            Tab[2].SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_WAR) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            Tab[0].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_WORLD_BOSS, StringType.UI);
            Tab[1].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_BATTLEFIELD, StringType.UI);
            Tab[2].Label = M2Util.OutputString(M2StrID.GUILD_TAB_LABEL_GUILD_WAR, StringType.UI);

            Tab[0].EventListener.onClick = OnClickGuildWorldBossTab;
            Tab[1].EventListener.onClick = OnClickBattleFieldTab;
            Tab[2].EventListener.onClick = OnClickGuildWarTab;
        }
        // Lays the grid out again right after tab visibility changes.
        TabGrid.RepositionImmediately();

        // Replays a click on the current sub tab with a null sender, which the handlers ignore, so
        // the chosen panel gets the current member list. Example: COMPETITION_BATTLEFIELD calls
        // OnClickBattleFieldTab, which hands mMemberList to GuildBattleField. NONE reaches default
        // and opens nothing.
        switch (SubType)
        {
            case PageGuild.SUB_TAB_TYPE.COMMUNITY_HELP:
                {
                    OnClickGuildHelpTab(null);
                    break;
                }
            case PageGuild.SUB_TAB_TYPE.COMMUNITY_SHARE:
                {
                    OnClickGuildNpcShareTab(null);
                    break;
                }
            case PageGuild.SUB_TAB_TYPE.COMMUNITY_PRACTICE:
                {
                    OnClickGuildPracticeTab(null);
                    break;
                }
            case PageGuild.SUB_TAB_TYPE.COMPETITION_WORLDBOSS:
                {
                    OnClickGuildWorldBossTab(null);
                    break;
                }
            case PageGuild.SUB_TAB_TYPE.COMPETITION_BATTLEFIELD:
                {
                    OnClickBattleFieldTab(null);
                    break;
                }
            case PageGuild.SUB_TAB_TYPE.COMPETITION_GUILD_WAR:
                {
                    OnClickGuildWarTab(null);
                    break;
                }              
            default:
                break;
        }
    }

    /// <summary>
    /// One flag per sub tab is derived from SubType, so at most one panel is active and the other
    /// five are hidden. Tab highlight values are set only for the current main tab. The page's web
    /// help listener is on only while the community help panel shows.
    /// </summary>
    private void OnChangeTab()
    {
        bool isHelp = SubType == PageGuild.SUB_TAB_TYPE.COMMUNITY_HELP;
        bool isShare = SubType == PageGuild.SUB_TAB_TYPE.COMMUNITY_SHARE;
        bool isPractice = SubType == PageGuild.SUB_TAB_TYPE.COMMUNITY_PRACTICE;

        bool isWorldBoss = SubType == PageGuild.SUB_TAB_TYPE.COMPETITION_WORLDBOSS;
        bool isBattleField = SubType == PageGuild.SUB_TAB_TYPE.COMPETITION_BATTLEFIELD;
        bool isGuildWar = SubType == PageGuild.SUB_TAB_TYPE.COMPETITION_GUILD_WAR;

        GuildHelp.SafeSetActive(isHelp);
        GuildNpcShare.SafeSetActive(isShare);
        GuildPractice.SafeSetActive(isPractice);
        GuildWorldBoss.SafeSetActive(isWorldBoss);
        GuildBattleField.SafeSetActive(isBattleField);
        GuildWarField.SafeSetActive(isGuildWar);

        if (MainType == PageGuild.TabType.COMMUNITY)
        {
            Tab[0].Value = isHelp;
            Tab[1].Value = isShare;
            Tab[2].Value = isPractice;

            GuildPage.SetWebHelpListenerActive(isHelp);
        }
        else if (MainType == PageGuild.TabType.COMPETITION_TAB)
        {
            Tab[0].Value = isWorldBoss;
            Tab[1].Value = isBattleField;
            Tab[2].Value = isGuildWar;

            GuildPage.SetWebHelpListenerActive(false);
        }
    }

    /// <summary>
    /// Every click handler follows the same order: store SubType, refresh visibility with
    /// OnChangeTab, then initialize the panel that was just activated.
    /// </summary>
    private void OnClickGuildHelpTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMMUNITY_HELP;
        OnChangeTab();

        GuildHelp.Initialize();
    }

    private void OnClickGuildNpcShareTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMMUNITY_SHARE;
        OnChangeTab();

        GuildNpcShare.Initialize();        
    }

    private void OnClickGuildPracticeTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMMUNITY_PRACTICE;
        OnChangeTab();

        // Practice is the only panel that also receives mStreamTime.
        GuildPractice.Initialize(mMemberList, mStreamTime);
    }

    private void OnClickGuildWorldBossTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMPETITION_WORLDBOSS;
        OnChangeTab();

        GuildWorldBoss.Initialize(mMemberList);
    }

    private void OnClickBattleFieldTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMPETITION_BATTLEFIELD;
        OnChangeTab();

        GuildBattleField.Initialize(mMemberList);
    }

    private void OnClickGuildWarTab(GameObject obj)
    {
        SubType = PageGuild.SUB_TAB_TYPE.COMPETITION_GUILD_WAR;
        OnChangeTab();
        GuildWarField.Initialize(mMemberList);
    }

    #region --- 길드 서버 패킷

    /// <summary>
    /// Unwraps the server's answer bundle and dispatches each contained result by packet id. Only
    /// the guild info answer is handled; other ids are skipped.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            PacketBase packetBase = ansPacket.ResultList[i];
            switch (packetBase.PacketId)
            {
                case (int)CGPacketId.GC_GuildGetInfoAnsPacketId:
                    GuildGetInfoAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    #region --- 길드 수련회

    private void GuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildGetInfoAnsPacket getAnsPacket = recvedPacket as GCGuildGetInfoAnsPacket;
        // Any error code other than SUCCESS changes nothing, so the tabs stay unlabeled and no
        // panel is initialized.
        if (getAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            GuildInfo guildInfo = new GuildInfo(getAnsPacket.Info);
            guildInfo.SetGuildInfoServerData(getAnsPacket.Rank, getAnsPacket.GuildIntro, getAnsPacket.GuildNotice, getAnsPacket.SkillValue);

            // Cleared before refilling so a repeated request does not add to earlier members; a
            // null MemberList leaves the list empty.
            mMemberList.Clear();
            if (getAnsPacket.MemberList != null)
            {
                for (int i = 0; i < getAnsPacket.MemberList.Count; i++)
                {
                    mMemberList.Add(new GuildMemberInfo(getAnsPacket.MemberList[i]));
                }
            }

            // Tab setup waits until here so the panels open with the fetched members.
            SetTabInit();
        }
    }

    #endregion

    #endregion
}
