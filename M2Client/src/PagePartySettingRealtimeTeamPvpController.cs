/*
 * Runs the party-setting page for team PvP, guild realtime PvP and realtime match stages. It picks
 * the member slots, top and bottom buttons and start checks by stage type, and keeps the server's
 * party room snapshot in mPartyRoomDataInfo. Server notices registered in Awake reach the packet
 * handlers, which replace or patch that snapshot, copy members into team slots through
 * SetRoomMember and RemoveRoomMember, refresh the UI with RefreshUI, or close the page.
 * SetPageControllerData has to run before any slot lookup, because it builds mTeamPvpSlotList,
 * which the lookups and checks loop over. BattleStageStart sends a register request when the local
 * player is the room master and a ready toggle otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;

using PcClassData = M2Client.PcClassData;

public class PagePartySettingRealtimeTeamPvpController : PagePartySettingBaseController{
    #region Values
    /// <summary>
    /// Ordered slot types for team members, rebuilt by SetPageControllerData from the stage type.
    /// Index order is member order, so the checks that look only at the first N entries (N being
    /// the match member count) treat the earliest slots as the team. It stays null for stage types
    /// the switch does not handle.
    /// </summary>
    PagePartySetting.INFO_SLOT_TYPE[] mTeamPvpSlotList = null;

    //form - data
    PartyPlayRoomDataInfo mPartyRoomDataInfo         = null;
    #endregion

    // 파티장 DB ID
    protected long mMasterPcDbId
    {
        // Yields 0 when there is no room data, so IsMasterMode then compares the player's id
        // against 0.
        get
        {
            if( mPartyRoomDataInfo != null )
            {
                return mPartyRoomDataInfo.MasterId;
            }
            return 0;
        }
    }

    // 파티 TempKey
    protected int mPartyTempKey
    {
        // Exit and kick packets are matched against this key so that notices carrying another
        // room's key are dropped.
        get
        {
            if( mPartyRoomDataInfo != null )
            {
                return mPartyRoomDataInfo.TempKey;
            }
            return 0;
        }
    }



	/// <summary>
	/// The local player counts as master only when their PcDbId equals the room's MasterId.
	/// </summary>
	protected bool IsMasterMode(){ 
        return ( mMasterPcDbId == Player.Instance.PcDbId );
    }


    /// <summary>
    /// The master never reports ready. Other members read the flag from the clone that
    /// GetPartyRoomDataCloneByPcId returns for their own id, and get false when the room has no
    /// entry for them.
    /// </summary>
    public bool IsReady()
    {
        if( IsMasterMode() )
        {
            return false;
        }

        PartyRoomData partyRoomData = mPartyRoomDataInfo.GetPartyRoomDataCloneByPcId( Player.Instance.PcDbId );
        if( partyRoomData == null )
        {
            return false;
        }
        return partyRoomData.Ready;
    }

    /// <summary>
    /// Registers every server notice this page reacts to, with this controller as owner. Each
    /// handler casts the incoming packet to its own notice type.
    /// </summary>
    protected override void Awake()
    {
        // Add packet handler
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_RealtimeMatchPartyRoomDataNotiPacketId,RealtimeMatchPartyRoomDataNotiPacketHandler );
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_RealtimeMatchExitPartyAnsPacketId,     RealtimeMatchExitPartyAnsPacketHandler     );
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_RealtimeMatchPartyKickUserNotiPacketId,RealtimeMatchPartyKickUserNotiPacketHandler );
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId,RealtimeMatchStartMatchingNotiPacketHandler );
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_RealtimeMatchPartyMemberNotiPacketId,  RealtimeMatchPartyMemberNotiPacketHandler   );
        PacketHandler.SetPacketHandler( this, CGPacketId.GC_ReconnectAnsPacketId,                     ReconnectAnsPacketHandler                  );
    }

    /// <summary>
    /// Tells the server which classes are set in the player's slot. GetTeamPvPInfoSlot falls back
    /// to the first empty slot if the player has none of their own. If it finds no slot at all, the
    /// packet is sent with PcClassIdList left unset.
    /// </summary>
    public override void OnOpenPage()
    {
        // SLOT 에 DB 캐릭터 세팅
        var sendpacket = new CGRealtimeMatchChangeClassReqPacket();
        var UITPInfoSlot = GetTeamPvPInfoSlot( Player.Instance.PcDbId );

        if (UITPInfoSlot != null) {
            sendpacket.PcClassIdList = UITPInfoSlot.InfoSelectList;
        }
        GGameServer.Instance.Send( sendpacket );
    }

    public override void OnClosePage()
    {
        // Clears the last battle action so that a later matching notice cannot act on a TEAM_MATCH
        // chosen before this close.
        mLastBattleFunc = PagePartySetting.BATTLE_FUNC_TYPE.NONE;
        if( mPartyRoomDataInfo == null )
        {
            return;
        }

        // The master id is read before the room data is cleared, because mMasterPcDbId reads
        // through mPartyRoomDataInfo and would give 0 afterwards.
        long masterPcDbId = mMasterPcDbId;
        mPartyRoomDataInfo = null;

        // When disconnected, the room is dropped locally and no exit request is sent.
        if( !GNetworkHelper.IsConnectedGameServer() )
        {
            return;
        }

        var sendpacket      = new CGRealtimeMatchExitPartyReqPacket();
        sendpacket.MasterPcId = masterPcDbId;
        GGameServer.Instance.Send( sendpacket );
    }

    /// <summary>
    /// With withoutPacket true, the room data is cleared before the page is popped, so OnClosePage,
    /// if it runs afterwards, returns before sending an exit request. Handlers use this path when
    /// the server has already ended the player's membership.
    /// </summary>
    protected void Close( bool withoutPacket )
    {
        if( withoutPacket )
        {
            mPartyRoomDataInfo = null;
        }
        M2.UI.PopAdditivePage( UIPageKind.Page_PartySetting );
    }

    /// <summary>
    /// Starts over on every call: the base data is reset and the slot list and room data are
    /// cleared before the new page data is read. Non-RealTimeBattlePageData input leaves both of
    /// them null.
    /// </summary>
    public override void SetPageControllerData( PageBaseData pageData )
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData( pageData );

        mTeamPvpSlotList = null;
        mPartyRoomDataInfo      = null;
        var controllerData      = pageData as PagePartySetting.RealTimeBattlePageData;

        if( controllerData != null )
        {
            int stageId = controllerData.StageId;
            // The spot id is updated only when the spot table has a row for the stage; otherwise
            // the value set by the base defaults is kept.
            Spot_Data spotTableData = GStageHelper.GetSpotTableData( stageId );

            if( spotTableData != null )
            {
                mPagePartySettingSpotId = (int)spotTableData.ID;
            }
            mPagePartySettingStageId   = stageId;
            PagePartySettingStageType = GStageHelper.GetStageTypeByStageId( mPagePartySettingStageId );

            // The room snapshot passed in with the page data becomes the starting state that later
            // notices update.
            mPartyRoomDataInfo        = controllerData.RealTimeBattleInfoData;

            switch( PagePartySettingStageType )
            {
            case StageType.TEAM_PVP_MATCH:
                {
                    mTeamPvpSlotList = new PagePartySetting.INFO_SLOT_TYPE[] {
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1,
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2,
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3
                    };
                }
                break;
            case StageType.GUILD_REALTIME_PVP:
                {
                    mTeamPvpSlotList = new PagePartySetting.INFO_SLOT_TYPE[] {
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1,
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2,
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3,
                        PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_4
                    };
                }
                break;
            case StageType.REALTIME_MATCH:
                {
                    // The member count comes from the helper for this stage type rather than from
                    // a fixed list, so the slot count follows the match configuration.
                    int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount( PagePartySettingStageType );
                    List<PagePartySetting.INFO_SLOT_TYPE> slotList = new List<PagePartySetting.INFO_SLOT_TYPE>();

                    // Slot types are taken as consecutive enum values from 13. For example, a
                    // member count of 3 gives slots with values 13, 14 and 15 in that order.
                    int infoSlotStartEnumCount = 13;
                    for(int index = 0;index < memberCount;index++)
                    {
                        PagePartySetting.INFO_SLOT_TYPE slot = (PagePartySetting.INFO_SLOT_TYPE)( infoSlotStartEnumCount + index);
                        slotList.Add( slot );
                    }
                    mTeamPvpSlotList = slotList.ToArray();
                }
                break;
            }
        }
    }

    public override void SetTitleName()
    {
        // The title is the stage name looked up from the stage id stored by SetPageControllerData.
        mPagePartySetting.StageName.text = GStageHelper.GetStageName(mPagePartySettingStageId);
    }

    public override ClassAttribute SetBestAttribute()
    {
        // The boss attribute area is hidden on these stages, and the base class's stored attribute
        // is returned unchanged.
        mPagePartySetting.BossAttributeRoot.SafeSetActive(false);
        return mStageBossAttribute;
    }

    // INFO_SLOT 보다 위에 있는 버튼들의 셋팅 데이터.
    // 스킬, 스펙 등...
    public override List<PagePartySettingBaseController.PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        // Builds one enabled team-slot button per member, all under the key PARTY_SETTING_TEAM_PVP
        // with zero extra values. There are three for team PvP and four for guild PvP. Realtime
        // match gets memberCount entries using the same enum-from-13 numbering as
        // SetPageControllerData, so the buttons line up with mTeamPvpSlotList.
        List<PagePartySettingBaseController.PartySettingSlotData> list
            = new List<PagePartySettingBaseController.PartySettingSlotData>();

        switch( PagePartySettingStageType )
        {
        case StageType.TEAM_PVP_MATCH:
            {
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1,
                                true,
                                0,
                                0
                    ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2,
                                true,
                                0,
                                0
                    ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3,
                                true,
                                0,
                                0
                    ));
            }
            break;
        case StageType.GUILD_REALTIME_PVP:
            {
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1,
                                true,
                                0,
                                0
                    ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2,
                                true,
                                0,
                                0
                    ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3,
                                true,
                                0,
                                0
                    ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                "PARTY_SETTING_TEAM_PVP",
                                PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_4,
                                true,
                                0,
                                0
                    ));
            }
            break;
        case StageType.REALTIME_MATCH:
            {
                int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount( PagePartySettingStageType );

                int infoSlotStartEnumCount = 13;
                for(int index = 0;index < memberCount;index++)
                {
                    PagePartySetting.INFO_SLOT_TYPE slot = (PagePartySetting.INFO_SLOT_TYPE)( infoSlotStartEnumCount + index);
                    if (list.Count == 0) {
                        list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                        "PARTY_SETTING_TEAM_PVP",
                                        slot,
                                        true,
                                        0,
                                        0
                            ));
                    }
                    else {
                        list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                                        "PARTY_SETTING_TEAM_PVP",
                                        slot,
                                        true,
                                        0,
                                        0
                            ));
                    }
                }
            }
            break;
        }

        return list;
    }

    // INFO_SLOT 보다 위에 있는 버튼들을 초기화.
    public override void InitPartySlotInfoLeftTop()
    {
        // Full rebuild: RefreshUI(true) clears every team slot and replays each stored member into
        // them.
        RefreshUI( true );
    }

    // INFO_SLOT 보다 아래에 있는 버튼들의 셋팅 데이터.
    public override List<PagePartySettingBaseController.PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        // Team PvP and realtime match get only the combat power slot. Guild PvP also gets the
        // difficulty slot, created with its flag set to false.
        List<PagePartySettingBaseController.PartySettingSlotData> list
            = new List<PagePartySettingBaseController.PartySettingSlotData>();

        switch( PagePartySettingStageType )
        {
        case StageType.TEAM_PVP_MATCH:
        case StageType.REALTIME_MATCH:
            {
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                    "PARTY_SETTING_PARTY_COMBAT_POINT_DOWN",
                    PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_DOWN,
                    true,
                    0,
                    0
                ));
            }
            break;
        case StageType.GUILD_REALTIME_PVP:
            {
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                    "PARTY_SETTING_PARTY_COMBAT_POINT_DOWN",
                    PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_DOWN,
                    true,
                    0,
                    0
                ));
                list.Add(   new PagePartySettingBaseController.PartySettingSlotData(
                    "PARTY_SETTING_DIFFICULTY_DOWN",
                    PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_DOWN,
                    false,
                    0,
                    0
                ));
            }
            break;
        }
        return list;
    }

    // INFO_SLOT 보다 아래에 있는 버튼들을 초기화.
    public override void InitPartySlotInfoLeftBottom()
    {
        // Only the guild layout creates the difficulty slot, so the lookup is checked before its
        // stage power list is filled.
        var slot = mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>( PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_DOWN );
        if( slot )
        {
            slot.SetStagePowerList();
        }
    }

    /// <summary>
    /// Rebuilds the bottom object list from scratch and then applies it. Guild PvP swaps the coin
    /// shop and ranking entries for the item inventory. Other stage types end up with an empty
    /// list.
    /// </summary>
    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        switch(PagePartySettingStageType)
        {
        case StageType.TEAM_PVP_MATCH:
        case StageType.REALTIME_MATCH:
            {
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP                   );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING                     );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER                   );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_AUTO_MATCH        );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_READY              );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.REALTIME_PVP_MATCH          );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_INVITE             );
            }
            break;
        case StageType.GUILD_REALTIME_PVP:
            {
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY              );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER                   );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_AUTO_MATCH         );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_READY               );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.REALTIME_PVP_MATCH           );
                mPagePartySettingBottomObjectList.Add( PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_INVITE              );
            }
            break;
        }

        SetViewBottomObject();  
    }

    protected override void SetViewBottomObject_TeamPVPReady()
    {
        // The ready button is shown only to non-masters, who carry its ready label here.
        // SetRoomMember later switches that label between ready and cancel.
        mPagePartySetting.ReadyGoodsPointButton.gameObject.SetActive( IsMasterMode()==false );
        if( IsMasterMode() == false )
        {
            mPagePartySetting.ReadyGoodsPointButton.gameObject.SetActive( true );
            mPagePartySetting.ReadyGoodsPointButton.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVP_SLOT_PARTY_READY_BUTTON, StringType.UI ) );
        }
    }

    protected override void SetViewBottomObject_RealTimePVPMatch()
    {
        // A stage whose COST_NAME is not null, empty or zero shows its entry cost on the button
        // with the point label. Otherwise the button uses the single-label style.
        var stageData  = M2TableDB.Stage.GetDataByID( mPagePartySettingStageId );

        // Only the master can start a team match, so the match button is hidden for everyone else.
        mPagePartySetting.MatchGoodsPointButton.gameObject.SetActive(IsMasterMode());
        if( StringExt.IsNullOrEmtpyOrZero( stageData.COST_NAME ) == false )
        {
            mPagePartySetting.MatchGoodsPointButton.Point.SetEnterStageCost( new StageContentInfo( M2Util.GetStageType( stageData.TYPE ), Player.Instance.Faction, (int)stageData.ID ), true );
            mPagePartySetting.MatchGoodsPointButton.SetLabelType( UIGoodsPointButton.LabelType.POINTLABEL );
        }
        else
        {
            mPagePartySetting.MatchGoodsPointButton.SetLabelType( UIGoodsPointButton.LabelType.SINGLELABEL );
        }

        switch(PagePartySettingStageType)
        {
        case StageType.TEAM_PVP_MATCH:
        case StageType.REALTIME_MATCH:
            {
                mPagePartySetting.MatchGoodsPointButton.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVP_SLOT_PARTY_MATCH_BUTTON, StringType.UI ) );
            }
            break;
        case StageType.GUILD_REALTIME_PVP:
            {
                // Guild PvP uses the TEAM_PVE string ids for the match label, and the other two
                // stage types use the TEAM_PVP ones.
                mPagePartySetting.MatchGoodsPointButton.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVE_SLOT_PARTY_MATCH_BUTTON ,StringType.UI ) );
            }
            break;
        }
        
    }

    protected override void SetViewBottomObject_TeamPVPAutoMatch()
    {
        var stageData  = M2TableDB.Stage.GetDataByID( mPagePartySettingStageId );

        // Auto match, meaning a solo queue, is also a master-only action.
        mPagePartySetting.AutoMatchGoodsPoint.gameObject.SetActive( IsMasterMode() );
        if( StringExt.IsNullOrEmtpyOrZero( stageData.COST_NAME ) == false )
        {
            mPagePartySetting.AutoMatchGoodsPoint.Point.SetEnterStageCost( new StageContentInfo( M2Util.GetStageType( stageData.TYPE ), Player.Instance.Faction, (int)stageData.ID ), true );
            mPagePartySetting.AutoMatchGoodsPoint.SetLabelType( UIGoodsPointButton.LabelType.POINTLABEL );
        }
        else
        {
            mPagePartySetting.AutoMatchGoodsPoint.SetLabelType( UIGoodsPointButton.LabelType.SINGLELABEL );
        }
        switch(PagePartySettingStageType)
        {
        case StageType.TEAM_PVP_MATCH:
        case StageType.REALTIME_MATCH:
            {
                mPagePartySetting.AutoMatchGoodsPoint.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVP_SLOT_PARTY_AUTO_MATCH_BUTTON, StringType.UI ) );
            }
            break;
        case StageType.GUILD_REALTIME_PVP:
            {
                mPagePartySetting.AutoMatchGoodsPoint.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVE_SLOT_PARTY_AUTO_MATCH_BUTTON,StringType.UI ) );

            }
            break;
        }
    }

    protected override void SetViewBottomObject_TeamPVPInvite()
    {
        var stageData  = M2TableDB.Stage.GetDataByID( mPagePartySettingStageId );

        // Both invite buttons are master-only. The cost display set below belongs to the ready
        // button, not to an invite control.
        mPagePartySetting.InviteListener.SafeSetActive( IsMasterMode() );
        mPagePartySetting.GuildInviteListener.SafeSetActive( IsMasterMode() );
        if( StringExt.IsNullOrEmtpyOrZero( stageData.COST_NAME ) == false )
        {
            mPagePartySetting.ReadyGoodsPointButton.Point.SetEnterStageCost( new StageContentInfo( M2Util.GetStageType( stageData.TYPE ), Player.Instance.Faction, (int)stageData.ID ), true );
            mPagePartySetting.ReadyGoodsPointButton.SetLabelType( UIGoodsPointButton.LabelType.POINTLABEL );
        }
        else
        {
            mPagePartySetting.ReadyGoodsPointButton.SetLabelType( UIGoodsPointButton.LabelType.SINGLELABEL );
        }
    }

    /// <summary>
    /// The character button is enabled only when the caller allows it and the current page is
    /// neither the battle zone battle page nor the town battle preview.
    /// </summary>
    protected void SetViewBottomObject_CharacterEnable(bool enable)
    {
        var pageKind = M2.UI.GetCurrentPageKind();
        mPagePartySetting.CharacterListener.UpdateButtonEnable
        ( enable &&
            pageKind != UIPageKind.Page_BattleZone_Battle &&
            pageKind != UIPageKind.Page_TownBattle_Preview
        );
    }

    /// <summary>
    /// A ready member sees the cancel text; a member who is not ready sees the ready text.
    /// </summary>
    protected void SetViewBottomObject_TeamPVPReadyLabel( bool ready )
    {
        if( ready )
        {
            mPagePartySetting.ReadyGoodsPointButton.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVP_SLOT_PARTY_READY_CANCEL_BUTTON, StringType.UI ) );
        }
        else
        {
            mPagePartySetting.ReadyGoodsPointButton.SetLabel( M2Util.OutputString( M2StrID.TEAM_PVP_SLOT_PARTY_READY_BUTTON, StringType.UI ) );
        }
    }

    public override bool CheckStageStartList()
    {
        // The list is rebuilt on each call. Team and guild PvP check the event key first and
        // realtime match checks AP first, then four checks shared by all three are appended before
        // the base CheckStageStart evaluates the list.
        mPagePartySettingCheckStartStageList.Clear();

        switch(PagePartySettingStageType)
        {
        case StageType.TEAM_PVP_MATCH: mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY); break;
        case StageType.GUILD_REALTIME_PVP:
            {
                mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
            }
            break;
        case StageType.REALTIME_MATCH:
            {
                mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.AP);
            }
            break;
        }

        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        mPagePartySettingCheckStartStageList.Add( PagePartySetting.CHECK_START_STAGE_TYPE.ALREADY_MATCHING );

        return CheckStageStart();
    }

    public override void CheckStageStartAskList()
    {
        // Rebuilt on each call; only guild PvP adds the low combat point question.
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);

        if( PagePartySettingStageType == StageType.GUILD_REALTIME_PVP )
        {
            mPagePartySettingCheckStartStageAskList.Add( PagePartySetting.CHECK_START_STAGE_ASK_TYPE.LOW_COMBAT_POINT );
        }
    }

    public override void UpdatePartyData()
    {
        // Clears the player's own party data instead of building any from the room snapshot.
        Player.Instance.ResetPartyData();
    }

    // TeamPvP SLOT 중에서 pcId 번호 또는에 해당하는 Slot 을 찾는다.
    UIPartySettingTeamPvPInfoSlot GetTeamPvPInfoSlot( long pcId = 0 )
    {
        // Two passes. The first returns the slot whose TeamPcId equals pcId. If none matches, the
        // second returns the first empty slot (TeamPcId 0), and that is how a new member gets a
        // place. For example, slots holding [A, 0, B] with pcId C return the second slot. With the
        // default pcId of 0, the first pass already finds an empty slot. The result is null when
        // every slot belongs to someone else.
        UIPartySettingTeamPvPInfoSlot returnValue = null;

        for( int index = 0;index < mTeamPvpSlotList.Length;index++ )
        {
            UIPartySettingTeamPvPInfoSlot infoSlot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );
            if( infoSlot != null && infoSlot.TeamPcId == pcId )
            {
                returnValue = infoSlot;
                break;
            }
        }

        if( returnValue == null )
        {
            for( int index = 0;index < mTeamPvpSlotList.Length;index++ )
            {
                UIPartySettingTeamPvPInfoSlot infoSlot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );
                if( infoSlot != null && infoSlot.TeamPcId == 0 )
                {
                    returnValue = infoSlot;
                    break;
                }
            }
        }

        return returnValue;
    }

    bool IsTeamPVPStartEnable()
    {
        if( mPartyRoomDataInfo == null )
        {
            return false;
        }

        // The member count here comes from the room's RealtimeMatchType, not the stage type, so
        // only the first memberCount slots are checked.
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount( mPartyRoomDataInfo.RealtimeMatchType );

        // slot 을 다 채우는지 검사.
        bool returnValue = true;
        for( int index = 0;index < mTeamPvpSlotList.Length;index++ )
        {
            if( memberCount > index )
            {
                UIPartySettingTeamPvPInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );

                if( slot == null )
                {
                    returnValue = false;
                    break;
                }

                // A slot fails when it is empty, or when it holds a non-master who is not ready.
                // For example, with 3 members and slots [master, B ready, C not ready], the check
                // stops at index 2 and returns false.
                if( ( slot.TeamPcId != slot.mMasterID && slot.IsReady() == false ) ||
                    slot.TeamPcId == 0 )
                {
                    returnValue = false;
                    break;
                }
            }
        }

        if( returnValue == false )
        {
            // The failure dialog appears for any slot failure. It does not appear for the
            // missing-room case, which returns before this point.
            SystemDialogData.Create(
                M2StrID.REALTIME_MATCH_START_FAIL,
                DialogButtonType.ONE_BUTTON
            ).Show();
        }

        return returnValue;
    }

    public void ClearTeamPVP()
    {
        for( int index = 0; index < mTeamPvpSlotList.Length; index++ )
        {
            UIPartySettingTeamPvPInfoSlot infoSlot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );
            
            if( infoSlot != null )
            {
                // Empties each slot by giving it null member data with the master flag off, using
                // the current master id.
                infoSlot.SetMemberData( mMasterPcDbId, false, null );
            }
        }
    }

    bool IsTeamPVPAutoMatchEnable()
    {
        if( mPartyRoomDataInfo == null )
        {
            return false;
        }

        // Same counting rule as the team check, but for the solo queue. Each of the first
        // memberCount slots has to be empty or hold the local player.
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount( mPartyRoomDataInfo.RealtimeMatchType );

        bool returnValue = true;
        for( int index = 0;index < mTeamPvpSlotList.Length;index++ )
        {
            if( memberCount > index )
            {
                UIPartySettingTeamPvPInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );

                if( slot == null )
                {
                    returnValue = false;
                    break;
                }

                // Any other player in a counted slot blocks the solo queue. For example, with 3
                // members and slots [me, 0, B], index 2 fails and the dialog is shown.
                if( slot.TeamPcId != 0 && slot.TeamPcId != Player.Instance.PcDbId )
                {
                    returnValue = false;
                    break;
                }
            }
        }

        if( returnValue == false )
        {
            SystemDialogData.Create(
                M2StrID.REALTIME_MATCH_START_FAIL,
                DialogButtonType.ONE_BUTTON
            ).Show();
        }
        return returnValue;
    }

    // Member 의 데이터를 세팅.
    void SetRoomMember( PartyRoomData newRoomData,bool forceUpdateSlot )
    {
        // A packet without member info, or a page without room data, is ignored and nothing is
        // refreshed.
        if( newRoomData == null )
        {
            return;
        }

        TinyPartyPcDataInfo tpInfo = newRoomData.TinyPartyPcDataInfo;
        if( tpInfo == null )
        {
            return;
        }

        if( mPartyRoomDataInfo == null )
        {
            return;
        }
        if( mPartyRoomDataInfo.PartyRoomData == null )
        {
            return;
        }


        // 서버로 ready 가 아닐때 슬롯을 업데이트 해서는 안된다. 방 인원 수에 문제가 생김. 아래 bool token 여부로 체크.
        bool oldReady = false;
        // Finds the stored entry with the same player id, remembers its old ready flag for the
        // message below, and swaps in the new server data. A player not yet stored is not added to
        // the array here; they only reach a slot through GetTeamPvPInfoSlot.
        for( int index = 0; index < mPartyRoomDataInfo.PartyRoomData.Length; ++index )
        {
            PartyRoomData oldRoomData = mPartyRoomDataInfo.PartyRoomData[index];
            if( oldRoomData == null )
            {
                continue;
            }

            TinyPartyPcDataInfo oldTP = oldRoomData.TinyPartyPcDataInfo;
            if( oldTP == null )
            {
                continue;
            }

            if( oldTP.Id == tpInfo.Id )
            {
                oldReady = oldRoomData.Ready;

                // 서버 데이터는 바로 업데이트
                mPartyRoomDataInfo.PartyRoomData[index] = newRoomData;
                break;
            }
        }


        long newPcDbId      = tpInfo.Id;
        bool ready          = false;
        bool updateSlotEnable    = false;
        // For the local player, the master is always treated as not ready. A member takes the
        // server's flag, and their slot data is rewritten only when that flag is true.
        if( newPcDbId      == Player.Instance.PcDbId )
        {
            // 내가 ready 일때는 오지 않는다.
            if( newPcDbId == mMasterPcDbId )
            {
                ready = false;
            }
            else
            {
                ready = newRoomData.Ready;

                // 방장이 아닌 멤버인 경우 내가 ready 이면 무시
                // ready 가 아니면 ready 상태 업데이트
                if( ready )
                {
                    updateSlotEnable = true;
                }
            }

            // The local player's ready state drives their own controls: the character button is
            // disabled while ready, and the ready button switches to its cancel label.
            SetViewBottomObject_CharacterEnable( ready == false );
            SetViewBottomObject_TeamPVPReadyLabel( ready );
            M2.UI.UpdateTopBarVisible();
        }
        else
        {
            // Another player's slot data is always rewritten and shows their server ready flag.
            ready = newRoomData.Ready;
            updateSlotEnable    = true;
        }

        // Finds the member's slot, or the first empty one if they have none yet.
        UIPartySettingTeamPvPInfoSlot teamPVPSlotInfo = GetTeamPvPInfoSlot( newPcDbId );

        if( teamPVPSlotInfo != null )
        {
            // forceUpdateSlot comes from the full rebuild in RefreshUI and rewrites slot data
            // whatever the ready state. The ready mark itself is applied on every call.
            if( forceUpdateSlot || updateSlotEnable )
            {
                teamPVPSlotInfo.SetMemberData( mMasterPcDbId, (newPcDbId==mMasterPcDbId), newRoomData );
            }
            teamPVPSlotInfo.SetReady( ready );
        }

        // Ready Message 출력
        if( oldReady != ready && newPcDbId != Player.Instance.PcDbId )
        {
            string msg = string.Empty;
            if( ready )
            {
                msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_READY_COMPLETE, new object[] { tpInfo.Name } );
            }
            else
            {
                msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_READY_CANCEL, new object[] { tpInfo.Name } );
            }
            SystemMessageData.Create( msg, SystemMessageType.NORMAL ).Show();
        }
        // Refreshes slots and button states after each member update, so a full rebuild runs this
        // once per member.
        RefreshUI( false );
    }

    /// <summary>
    /// Shows a join message for a player who is neither the master nor the local player and is not
    /// among the stored room entries. It must run before the stored snapshot is replaced, because
    /// the new snapshot already lists everyone.
    /// </summary>
    void CheckNewMember( PartyRoomData newRoomData )
    {
        if( newRoomData == null )
        {
            return;
        }

        TinyPartyPcDataInfo tpInfo = newRoomData.TinyPartyPcDataInfo;
        if( tpInfo == null )
        {
            return;
        }

        long newPcDbId      = tpInfo.Id;
        if( newPcDbId == mMasterPcDbId )
        {
            return;
        }

        if( newPcDbId == Player.Instance.PcDbId )
        {
            return;
        }

        if( mPartyRoomDataInfo == null )
        {
            return;
        }
        if( mPartyRoomDataInfo.PartyRoomData == null )
        {
            return;
        }

        bool isNewMember = true;
        for( int index = 0; index < mPartyRoomDataInfo.PartyRoomData.Length; ++index )
        {
            PartyRoomData oldRoomData = mPartyRoomDataInfo.PartyRoomData[index];
            if( oldRoomData == null )
            {
                continue;
            }

            TinyPartyPcDataInfo oldTP = oldRoomData.TinyPartyPcDataInfo;
            if( oldTP == null )
            {
                continue;
            }

            if( newPcDbId == oldTP.Id )
            {
                isNewMember = false;
                break;
            }
        }

        if( isNewMember )
        {
            string msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_ACCEPT_SUCCESS_JOIN_PARTY, new object[] { tpInfo.Name } );
            SystemMessageData.Create( msg, SystemMessageType.NORMAL ).Show();
        }
    }

    void RemoveRoomMember( long pcDbId )
    {
        if( mPartyRoomDataInfo == null )
        {
            return;
        }
        if( mPartyRoomDataInfo.PartyRoomData == null )
        {
            return;
        }

        // Every stored entry with this id is nulled, not only the first one.
        for( int index = 0; index < mPartyRoomDataInfo.PartyRoomData.Length; ++index )
        {
            PartyRoomData oldRoomData = mPartyRoomDataInfo.PartyRoomData[index];

            if( oldRoomData == null )
            {
                continue;
            }

            TinyPartyPcDataInfo oldTP = oldRoomData.TinyPartyPcDataInfo;
            if( oldTP == null )
            {
                continue;
            }

            if( pcDbId == oldTP.Id )
            {
                mPartyRoomDataInfo.PartyRoomData[index] = null;
            }
        }

        // Clears the member's slot. The master flag is kept when the removed id is the master's,
        // and the member data is set to null.
        UIPartySettingTeamPvPInfoSlot teamPVPSlotInfo = GetTeamPvPInfoSlot(pcDbId);

        if( teamPVPSlotInfo != null )
        {
            teamPVPSlotInfo.SetMemberData( mMasterPcDbId, mMasterPcDbId == pcDbId, null );
        }
        

        RefreshUI( false );
    }

    /// <summary>
    /// With reset true, it clears all slots, reapplies the bottom objects, resets the selected
    /// character, and replays every stored member with a forced slot rewrite. Each replay calls
    /// RefreshUI(false) in turn, so the non-reset part runs once per member and once more at the
    /// end.
    /// </summary>
    void RefreshUI( bool reset )
    {
        // 멤버가 없는 경우 삭제한다.
        if( reset )
        {
            ClearTeamPVP();

            SetViewBottomObject();

            // 장착 슬롯 어느 캐릭터를 고를지 미선택처리하고 초기화. 
            mPagePartySetting.InitSelectCharListInfoSlot();

            if( mPartyRoomDataInfo != null && mPartyRoomDataInfo.PartyRoomData != null )
            {
                for( int index = 0; index < mPartyRoomDataInfo.PartyRoomData.Length; ++index )
                {
                    // RefreshUI 에서는   이미 스택에 저장해 둔 TopBottom 보다 ViewInfoSlot 의 내용물이 더 변경이 잦다.
                    // Row 클릭을 했을 시만 Top 과 Bottom 을 초기화 시킨다.
                    SetRoomMember( mPartyRoomDataInfo.PartyRoomData[index],true );
                }
            }
        }
        mPagePartySetting.RefreshInfoSlot();

        // Counts the slots that hold a player, across the whole slot list rather than just the
        // first memberCount slots.
        int memberCountFilled = 0;
        for( int index = 0;index < mTeamPvpSlotList.Length;index++ )
        {
            UIPartySettingTeamPvPInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>( mTeamPvpSlotList[index] );
            if( slot != null && slot.TeamPcId != 0 )
            {
                memberCountFilled++;
            }
        }

        // 한팀 구성 풀방일 때 파티 매치 정보
        mPagePartySetting.AutoMatchGoodsPoint.EventListener.UpdateButtonEnable( memberCountFilled ==1 );
        mPagePartySetting.MatchGoodsPointButton.EventListener.UpdateButtonEnable( memberCountFilled >1 );
    }

    /// <summary>
    /// Last action passed to BattleStageStart. The matching notice reads it to decide whether guild
    /// PvP opens the match confirm page.
    /// </summary>
    PagePartySetting.BATTLE_FUNC_TYPE mLastBattleFunc = PagePartySetting.BATTLE_FUNC_TYPE.NONE;
    /// <summary>
    /// Does nothing while disconnected. Otherwise the action is recorded even when a later check
    /// stops it.
    /// </summary>
    public override void BattleStageStart( PagePartySetting.BATTLE_FUNC_TYPE funcName )
    {
        // 캐릭터는 서버에서 들어옴.
        if( !GNetworkHelper.IsConnectedGameServer() )
        {
            return;
        }

        mLastBattleFunc = funcName;


        // 개인 매치
        if( funcName == PagePartySetting.BATTLE_FUNC_TYPE.INDIVIDUAL_MATCH )
        {
            // Only the master can queue solo. A non-master choosing this action sends nothing.
            if( IsMasterMode() )
            {
                if( IsTeamPVPAutoMatchEnable() == false )
                {
                    return;
                }

                var teamPVPSlotInfo = GetTeamPvPInfoSlot( Player.Instance.PcDbId );
                if( teamPVPSlotInfo == null )
                {
                    return;
                }

                CGRealtimeMatchRegisterReqPacket sendpacket = new CGRealtimeMatchRegisterReqPacket();
                sendpacket.PcClassIdList        = new List<long>();
                // Only positive class ids the player owns, according to HasPcClassByDbId, are
                // sent, in slot order.
                for( int index = 0; index < teamPVPSlotInfo.InfoSelectList.Count; index++ )
                {
                    long pcClassDbId = teamPVPSlotInfo.InfoSelectList[index];
                    if( pcClassDbId > 0 &&
                        Player.Instance.HasPcClassByDbId( pcClassDbId ) )
                    {
                        sendpacket.PcClassIdList.Add( pcClassDbId );
                    }
                }
                sendpacket.StageId       = mPartyRoomDataInfo.StageId;
                sendpacket.RealtimeMatchType = mPartyRoomDataInfo.RealtimeMatchType;
                

                GGameServer.Instance.Send( sendpacket );
                // Party settings are saved only after the register request is sent.
                mPagePartySetting.SavePartySetting();
            }
        }
        // 팀 매치.
        else if( funcName == PagePartySetting.BATTLE_FUNC_TYPE.TEAM_MATCH )
        {
            // 방장인경우 인원 구성을 다 구성해야 한다.
            if( IsMasterMode() && IsTeamPVPStartEnable() == false )
            {
                return;
            }

            var teamPVPSlotInfo = GetTeamPvPInfoSlot( Player.Instance.PcDbId );
            if( teamPVPSlotInfo == null )
            {
                return;
            }

            if( IsMasterMode() )
            {
                // 방장이면 팀 매치 시작
                var sendpacket                   = new CGRealtimeMatchRegisterReqPacket();
                sendpacket.RealtimeMatchType     = mPartyRoomDataInfo.RealtimeMatchType;
                // 방장은 본인도 포함 시킨다.
                sendpacket.PcClassIdList = new List<long>();
                // The master's own classes go into the request, each resolved through
                // GetPcClassDataByDbId so that unknown ids are dropped.
                for( int index = 0;index < teamPVPSlotInfo.InfoSelectList.Count;index++ )
                {
                    if( teamPVPSlotInfo.InfoSelectList[index] > 0 )
                    {
                        PcClassData pData = Player.Instance.GetPcClassDataByDbId( teamPVPSlotInfo.InfoSelectList[index] );
                        if( pData != null )
                        {
                            sendpacket.PcClassIdList.Add( pData.DbId );
                        }
                    }
                }
                sendpacket.StageId               = mPartyRoomDataInfo.StageId;
                sendpacket.RealtimeMatchType     = mPartyRoomDataInfo.RealtimeMatchType;


                GGameServer.Instance.Send( sendpacket );
            }
            else
            {
                // The request asks for the opposite of the slot's current ready flag, so each
                // press toggles ready. The server's reply then arrives through the member notice
                // and SetRoomMember.
                bool ready = !teamPVPSlotInfo.IsReady();

                CGRealtimeMatchPartyReadyReqPacket sendpacket   = new CGRealtimeMatchPartyReadyReqPacket();
                sendpacket.MasterPcId           = mMasterPcDbId;
                sendpacket.Ready                = ready;
                
                sendpacket.PcClassIdList = new List<long>();
                for( int index = 0; index < teamPVPSlotInfo.InfoSelectList.Count; index++ )
                {
                    if( teamPVPSlotInfo.InfoSelectList[index] > 0 )
                    {
                        PcClassData pData = Player.Instance.GetPcClassDataByDbId( teamPVPSlotInfo.InfoSelectList[index] );
                        if( pData != null )
                        {
                            sendpacket.PcClassIdList.Add(pData.DbId);
                        }
                    }
                }
                sendpacket.StageId               = mPartyRoomDataInfo.StageId;
                sendpacket.RealtimeMatchType     = mPartyRoomDataInfo.RealtimeMatchType;

                GGameServer.Instance.Send( sendpacket );

            }
            // Team match saves settings for both master and members, whether the request was a
            // register or a ready toggle.
            mPagePartySetting.SavePartySetting();
        }
    }


#region [PACKET] Packet Handler
    // [PACKET HANDLE] 서버에서 파티원이 변경되면 이 패킷을 보내준다.
    void RealtimeMatchPartyRoomDataNotiPacketHandler(PacketBase recvedPacket )
    {
        GCRealtimeMatchPartyRoomDataNotiPacket packet  = recvedPacket as GCRealtimeMatchPartyRoomDataNotiPacket;

        // A notice with no room data or no member array is ignored, and the current snapshot is
        // kept.
        PartyPlayRoomDataInfo dataInfo = packet.PartyPvpRoomDataInfo;
        if( dataInfo == null )
        {
            return;
        }
        if( dataInfo.PartyRoomData == null )
        {
            return;
        }


        // 초대한 사람이 들어오면 메세지 출력.
        for( int index = 0; index < dataInfo.PartyRoomData.Length; ++index )
        {
            // Join messages are worked out against the old snapshot, so this loop has to come
            // before the assignment below.
            CheckNewMember( dataInfo.PartyRoomData[index] );
        }
        mPartyRoomDataInfo      = dataInfo;

        // A non-reset refresh updates slot and button state without replaying members into the
        // slots.
        RefreshUI( false );
    }


    // [PACKET HANDLE] 파티장이 나갔을 경우 
    void RealtimeMatchExitPartyAnsPacketHandler( PacketBase recvedPacket )
    {
        GCRealtimeMatchExitPartyAnsPacket packet  = recvedPacket as GCRealtimeMatchExitPartyAnsPacket;

        // Only successful exits are handled; error replies change nothing.
        if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
        {
            // A key of 0 applies to whatever room is open. A non-zero key that differs from the
            // current room means the reply belongs to an earlier room and is dropped.
            if( packet.TempKey != 0 && packet.TempKey != mPartyTempKey )
            {
                // 파티 나가는 패킷의 tempKey 가 다르면 이전 요청이므로 무시
                return;
            }

            // 나간 사람이 방장일 때
            if( packet.PcId == mMasterPcDbId )
            {
                // The leaver's name is read from the stored snapshot before the page closes. When
                // the master leaves, the whole room ends for this player.
                PartyRoomData pData = mPartyRoomDataInfo.GetPartyRoomDataCloneByPcId(packet.PcId);

                if( pData != null && pData.TinyPartyPcDataInfo != null )
                {
                    string msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_LEAVE_MASTER,new object[] { pData.TinyPartyPcDataInfo.Name } );
                    SystemMessageData.Create( msg,SystemMessageType.NORMAL ).Show();
                }

                Close(true);
            }

            // 내가 나갔을 때
            else if( packet.PcId == Player.Instance.PcDbId )
            {
                // The local player's own exit closes the page without sending another exit
                // request.
                Close(true);
            }
            // 일반 멤버가 나갔을 때
            else
            {
                if( mPartyRoomDataInfo != null )
                {
                    // The name lookup has to come before RemoveRoomMember, which nulls the stored
                    // entry it reads.
                    PartyRoomData pData = mPartyRoomDataInfo.GetPartyRoomDataCloneByPcId(packet.PcId);

                    if( pData != null && pData.TinyPartyPcDataInfo != null )
                    {
                        string msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_LEAVE_USER,new object[] { pData.TinyPartyPcDataInfo.Name } );
                        SystemMessageData.Create( msg,SystemMessageType.NORMAL ).Show();
                    }
                }


                RemoveRoomMember(packet.PcId);
            }
        }
    }


    // [PACKET HANDLE]
    void RealtimeMatchPartyKickUserNotiPacketHandler( PacketBase recvedPacket )
    {
        GCRealtimeMatchPartyKickUserNotiPacket packet = recvedPacket as GCRealtimeMatchPartyKickUserNotiPacket;

        // Kick notices must match the current room's key exactly; unlike exit replies, a key of 0
        // gets no exception.
        if( mPartyTempKey != packet.TempKey ) {
            return;
        }

        // 내가 강퇴 시켜졌을 때
        if( packet.KickPcId == Player.Instance.PcDbId )
        {
            // The message for a local kick uses the player's own name, and the page then closes
            // without an exit request.
            string msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_KICK_USER, new object[] { Player.Instance.Name } );
            SystemMessageData.Create( msg,SystemMessageType.NORMAL ).Show();

            Close(true);
        }
        // 일반 멤버가 나갔을 때
        else
        {
            if( mPartyRoomDataInfo != null )
            {
                // As with exits, the kicked member's name is read before RemoveRoomMember clears
                // the entry.
                PartyRoomData pData = mPartyRoomDataInfo.GetPartyRoomDataCloneByPcId(packet.KickPcId);

                if( pData != null && pData.TinyPartyPcDataInfo != null )
                {
                    string msg = M2Util.OutputStringFormat( M2StrID.TEAMPVP_KICK_USER,new object[] { pData.TinyPartyPcDataInfo.Name } );
                    SystemMessageData.Create( msg,SystemMessageType.NORMAL ).Show();
                }
            }


            RemoveRoomMember(packet.KickPcId);
        }
    }

    // [PACKET HANDLE]
    void RealtimeMatchStartMatchingNotiPacketHandler( PacketBase recvedPacket )
    {
        bool usePopPage = false;

        switch( PagePartySettingStageType )
        {
            case StageType.GUILD_REALTIME_PVP :
            {
                // Only guild PvP that entered matching through TEAM_MATCH opens the match confirm
                // page.
                if( mLastBattleFunc == PagePartySetting.BATTLE_FUNC_TYPE.TEAM_MATCH ) 
                {
                    usePopPage = true;
                }
            }
            break;
        }

        if( usePopPage )
        {
            PageRealtimePvpMatchConfirm.WaitPageData pageData = new PageRealtimePvpMatchConfirm.WaitPageData( MatchingBattleType.Pvp );
            // The confirm page is popped before it is pushed again with new Pvp wait data.
            M2.UI.PopAdditivePage( UIPageKind.Page_RealTimePvpMatchConfirm );
            M2.UI.PushAdditivePage( UIPageKind.Page_RealTimePvpMatchConfirm, pageData );
        }

        // Matching has started, so this page closes in every case without an exit request.
        Close(true);
    }

    void RealtimeMatchPartyMemberNotiPacketHandler( PacketBase recvedPacket )
    {
        GCRealtimeMatchPartyMemberNotiPacket packet = recvedPacket as GCRealtimeMatchPartyMemberNotiPacket;

        PartyRoomData pPartyRoomData = packet.PartyRoomData;
        // Announces a newly joined member, then writes the entry into the snapshot and slots
        // without forcing a slot rewrite.
        CheckNewMember( pPartyRoomData );

        SetRoomMember( pPartyRoomData,false );
    }

    // [PACKET HANDLE]
    void ReconnectAnsPacketHandler( PacketBase recvedPacket)
    {
        GCReconnectAnsPacket packet = recvedPacket as GCReconnectAnsPacket;
        // A successful reconnect closes the page without an exit request; failed reconnects leave
        // it open.
        if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
        {
            Close( true );
        }
    }

#endregion
}
