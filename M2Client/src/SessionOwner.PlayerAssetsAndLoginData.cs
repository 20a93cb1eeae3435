/*
 * Handles game-server replies about player assets, reset timers, forced returns to the title and
 * login data, as part of SessionOwner. UpdatePlayerAsset stores a changed amount in Player and
 * then refreshes indicators, sounds and SDK data. When the reply carries an error code, it stores
 * any capped amount and queues a dialog or system message instead. LoginDataAnsPacketHandler
 * starts the post-login load by sending one request per data page plus several one-off requests.
 * Its two mark requests carry HandlePacket as a callback, which routes mark responses to
 * ClientMarkResPacketHandler to set the mark state on Player or HostPlayer.
 */
using UnityEngine;
using System;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

/// <summary>
/// CG패킷 수신 핸들 함수.
/// </summary>
public partial class SessionOwner : MonoBehaviour
{
    //asset
    public void UpdatePlayerAsset(PlayerAssetInfo assetInfo, bool initialize)
    {
        // An initial load (initialize true) stays silent, while a live change may play the pickup
        // sound; the error branch uses this flag to decide whether to play the food-get sound.
        bool playSound = !initialize;

        // A successful reply updates stored amounts and indicators, while an error reply may still
        // store a server-capped amount before showing a message. Both paths end in the shared
        // indicator switch at the bottom, unless they return early.
        if (assetInfo.ErrorCode == ContentsErrorCode.None)
        {
            // Returning here skips storing and every indicator refresh, including the final switch
            // after the if/else.
            if (Player.Instance == null)
                return;

            // The SDK binder is told about every successful asset update, including categories
            // that neither switch below handles.
            SDKBinderManager.Instance.CurrentBinder.OnUpdatePlayerAsset(assetInfo, initialize);

            // This first switch only stores the new amount. Currency-like categories are keyed by
            // the category itself, and the rest by TableId. Categories it does not list, such as
            // the instant-search counts, EVENT_KEY and CHAR_SOUL_STONE, are stored only by the
            // second switch.
            switch (assetInfo.ItemCategory)
            {
                case ItemCategory.RUBIT:
                case ItemCategory.FOOD:
                case ItemCategory.RESOURCES:
                case ItemCategory.CASH:
                case ItemCategory.TOKEN_BRONZE:
                case ItemCategory.TOKEN_SILVER:
                case ItemCategory.TOKEN_GOLD:
                case ItemCategory.SOMETOOLS:
                case ItemCategory.TERAIN:
                case ItemCategory.HONOR_TITLE_SCROLL:
                case ItemCategory.PC_LIMITBREAK_STONE_A:
                case ItemCategory.PC_LIMITBREAK_STONE_S:
                case ItemCategory.PC_ELEMENTBINDING_MATERIAL:
                case ItemCategory.PC_REBIRTH_MATERIAL:
                case ItemCategory.MERCENARY_GRADE_STONE_NOMAL:
                case ItemCategory.MERCENARY_GRADE_STONE_HERO:
                case ItemCategory.CHALLENGE_BOSS_AP_RECOVERY_ITEM:
                case ItemCategory.ELEMENT_PIECE:
                case ItemCategory.MERCENARY_GRADE_EXP_ITEM:
                case ItemCategory.PC_SKILL_POINT:
                case ItemCategory.SOCIAL_SOMETOOLS:
                case ItemCategory.TRIBE_SOMETOOLS:
                case ItemCategory.LOVE_TOKEN:
                case ItemCategory.GUILD_KARMA:
                case ItemCategory.EPIC_HERO_EVENT_POINT:
                case ItemCategory.SKILL_STONE:
                case ItemCategory.BINGO_PICK:
                case ItemCategory.BINGO_RANDOM:
                case ItemCategory.REMAIN_DONATE:
                case ItemCategory.REMAIN_DONATE_RESET:
                case ItemCategory.POINT:
                case ItemCategory.NPC_COMPOSE_MATERIAL:
                case ItemCategory.CLASS_UNDO_BREAK_LIMIT_STONE:
                case ItemCategory.NPC_EXCHANGE_STONE:
                    // The old amount is read before SetAsset runs, so the sound call sees both
                    // values, for example 100 held and 150 arriving. Swapping these two lines
                    // would hand it the same number twice.
                    SoundMgr.Instance.PlayGetPlayerAssetSound(assetInfo.ItemCategory, assetInfo.Amount, Player.Instance.GetAsset(assetInfo.ItemCategory), playSound);
                    Player.Instance.SetAsset(assetInfo.ItemCategory, assetInfo.Amount,  initialize);
                        break;

                // Characters are stored per TableId, so each character class keeps its own count
                // instead of one shared total.
                case ItemCategory.PC:
                    Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, initialize);
                        break;

                // Equipment, costumes, scrolls and other items with their own table rows are
                // stored per TableId, the same way as the PC case.
                case ItemCategory.PC_SKILL_SCROLL:
                case ItemCategory.PC_GRADEUP:
                case ItemCategory.MERCENARY_SKILL_SCROLL:
                case ItemCategory.MERCENARY_GRADEUP:
                case ItemCategory.PC_COSTUME:
                case ItemCategory.MERCENARY_COSTUME:
                case ItemCategory.PC_SKILL_EXP_ITEM:
                case ItemCategory.PC_WEAPON:
                case ItemCategory.PC_SET_ITEM:
                case ItemCategory.PC_GLOBE_ITEM:
                case ItemCategory.PC_BRACER_ITEM:
                case ItemCategory.PC_NECKLACE_ITEM:
                case ItemCategory.PC_BELT_ITEM:
                case ItemCategory.PC_SHOES_ITEM:
                case ItemCategory.SERVANT_CONTINUOUS_QUEST:
                case ItemCategory.USE_ITEM:
                case ItemCategory.CHANGE_RARITY:
                case ItemCategory.CHANGE_SET:
                case ItemCategory.LEVELUP_STONE:
                case ItemCategory.POWERSTONE:
                case ItemCategory.ITEM_CATEGORY_ITEM_UPGRADE_EXP:
                case ItemCategory.SKILL_LEVEL_UP_ALL:
                case ItemCategory.EXP_BOOK:
                case ItemCategory.SHOP_BONUS_POINT:
                case ItemCategory.GRADE_UP_STONE:
                case ItemCategory.CUBE:
                    Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, initialize);
                        break;

                // This group does the same store as the groups above. MERCENARY, SOMETOOLS_NOSELL
                // and TERAIN_RECIPE also get indicator refreshes in the second switch.
                case ItemCategory.SOMETOOLS_NOSELL:
                case ItemCategory.CASH_INSTALLATION:
                case ItemCategory.NORMAL_INSTALLATION:
                case ItemCategory.BLUE_INSTALLATION:
                case ItemCategory.YELLOW_INSTALLATION:
                case ItemCategory.RED_INSTALLATION:
                case ItemCategory.TERAIN_RECIPE:
                case ItemCategory.MERCENARY:
                    Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, initialize);
                        break;
            }

            // Second switch refreshes derived state once the amount is stored, so a category can
            // hit both switches. For example, MERCENARY is stored above and then marks the
            // CHARACTER indicator here.
            switch (assetInfo.ItemCategory)
            {
                case ItemCategory.PC:
                    // The new-acquire list is rebuilt from the PC amounts just stored, and the
                    // acquire and rebirth indicators are re-evaluated after that.
                    Player.Instance.UpdateNewAcquirePcClassDic(true, true);
                    IndicatorMgr.Instance.AddCharSelect_Acquire_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_Rebirth_Enable_PC();
                    break;

                case ItemCategory.CASH:
                    // A change to CASH resends the current user data to the SDK binder, tagged
                    // with its own reason.
                    SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.CHANGE_MAGICSTON);
                    break;

                case ItemCategory.NORMAL_INSTANT_SEARCH:
                case ItemCategory.SPECIAL_INSTANT_SEARCH:
                case ItemCategory.RAID_INSTANT_SEARCH:
                    // The three instant-search counts are stored only here, through their own
                    // setter, not through SetAsset.
                    Player.Instance.SetBuildingInstantSearchCount(assetInfo.ItemCategory, assetInfo.Amount);
                    break;

                case ItemCategory.MERCENARY:
                case ItemCategory.SOMETOOLS_NOSELL:
                    IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
                    break;
                case ItemCategory.EVENT_KEY:
                    Player.Instance.UpdateEventKeyInfo(assetInfo.TableId, assetInfo.Amount);
                    break;
                case ItemCategory.TERAIN_RECIPE:
                    IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
                    break;
                case ItemCategory.CHAR_SOUL_STONE:
                    // Soul stones are counted per TableId and also receive the initialize flag.
                    Player.Instance.SetNpcSoulStoneAmount(assetInfo.TableId, assetInfo.Amount, initialize);
                    break;
                // Binding material gets the same skill new-mark and skill-up refresh as the skill
                // scroll group below.
                case ItemCategory.PC_ELEMENTBINDING_MATERIAL:
                    Player.Instance.UpdateAllPcClassAcquireSkillNewMark();
                    Player.Instance.UpdateAllNpcClassAcquireSkillNewMark();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
                    break;

                case ItemCategory.PC_SKILL_SCROLL:
                case ItemCategory.MERCENARY_SKILL_SCROLL:
                case ItemCategory.PC_SKILL_EXP_ITEM:
                    Player.Instance.UpdateAllPcClassAcquireSkillNewMark();
                    Player.Instance.UpdateAllNpcClassAcquireSkillNewMark();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
                    break;

                case ItemCategory.PC_COSTUME:
                    // The new-profile badge is added only for a live gain; costumes arriving in
                    // the initial load do not add one.
                    if (initialize == false)
                        IndicatorMgr.Instance.AddNewProfileByItemTableId(assetInfo.TableId);
                    break;
                case ItemCategory.PC_GRADEUP:
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
                    break;
                case ItemCategory.PC_SET_ITEM:
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
                    IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
                    IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
                    break;
                // Rubit feeds most upgrade checks, so every equipment, PC and NPC availability
                // indicator is re-evaluated.
                case ItemCategory.RUBIT:
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
                    IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
                    IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
                    IndicatorMgr.Instance.AddCharSelect_Acquire_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_Rebirth_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
                    IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
                    IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();
                    IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
                    break;
            }
        }
        else
        {
            // Error branch: only the listed codes store an amount, and always with initialize
            // true. Every other error just reports.
            switch (assetInfo.ItemCategory)
            {
                case ItemCategory.SOMETOOLS:
                case ItemCategory.TOKEN_SILVER:
                    // These four overflow codes still send the resulting amount, and it is stored
                    // before the message is shown.
                    if (assetInfo.ErrorCode == ContentsErrorCode.COUNTABLE_ITEM_MAX_OVER || assetInfo.ErrorCode == ContentsErrorCode.COUNTABLE_ITEM_MAX_OVER_ITEM_LOST
                        || assetInfo.ErrorCode == ContentsErrorCode.COUNTABLE_ITEM_NUM_OVER || assetInfo.ErrorCode == ContentsErrorCode.COUNTABLE_ITEM_NUM_OVER_ITEM_LOST)
                    {
                        if (playSound)
                            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_08_FOODGET);

                        // The difference is taken before SetAsset overwrites the old value. For
                        // example, holding 900 with a reported amount of 1000 gives 100, which is
                        // formatted into the message.
                        int diff = assetInfo.Amount - Player.Instance.GetAsset(assetInfo.ItemCategory);
                        Player.Instance.SetAsset(assetInfo.ItemCategory, assetInfo.Amount, true);

                        // During continuous battle in a battle zone the message is suppressed. The
                        // return also skips the final indicator switch, even though the amount is
                        // already stored.
                        if (WorldMgr.Instance.IsBattleZone && GBattleZoneHelper.IsContinuousBattle)
                            return;

                        SystemMessageData.Create(string.Format(M2Util.OuputShareErrorString(assetInfo.ErrorCode), diff), SystemMessageType.NORMAL).SetPriority(PriorityType.RESULT_ERRORMESSAGE_PRIORITY).Show(false);
                    }
                    else
                    {
                        // Other errors for these two categories store nothing, and their message
                        // is suppressed under the same battle-zone condition.
                        if (WorldMgr.Instance.IsBattleZone && GBattleZoneHelper.IsContinuousBattle)
                            return;

                        SystemMessageData.Create(M2Util.OuputShareErrorString(assetInfo.ErrorCode), SystemMessageType.NORMAL).SetPriority(PriorityType.RESULT_ERRORMESSAGE_PRIORITY).Show(false);
                    }
                    break;

                case ItemCategory.PC:
                    // The partial-gain and cancel codes both store the amount and rebuild the
                    // acquire list; they differ only in which message helper formats the text.
                    if (assetInfo.ErrorCode == ContentsErrorCode.PC_MAX_OVER_ITEM_GAIN_PARTIAL)
                    {
                        Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, true);
                        Player.Instance.UpdateNewAcquirePcClassDic(true, true);
						ShowErrorMessage_FULL_GAIN_PARTIAL(assetInfo.ErrorCode, assetInfo.TableId);
                    }
                    else if (assetInfo.ErrorCode == ContentsErrorCode.PC_MAX_OVER_ITEM_GAIN_CANCEL)
                    {
                        Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, true);
                        Player.Instance.UpdateNewAcquirePcClassDic(true, true);
						ShowErrorMessage_FULL_CANNOT_GAIN(assetInfo.ErrorCode, assetInfo.TableId);
                    }

                    else
                    {
                        // Any other PC error stores nothing and only queues the generic error
                        // dialog.
                        NotifyMgr.Instance.AddSystemErrorDialog(assetInfo.ErrorCode, false);
                    }

                    break;

                case ItemCategory.TERAIN:
                    // Only the max-over code stores the amount and formats it into the dialog
                    // text; other terrain errors show the plain message.
                    if (assetInfo.ErrorCode == ContentsErrorCode.TERRAIN_MAX_OVER_AMOUNT)
                    {
                        Player.Instance.SetAsset(assetInfo.ItemCategory, assetInfo.Amount, true);
                        SystemDialogData dataTerrain = new SystemDialogData(string.Format(M2Util.OuputShareErrorString(assetInfo.ErrorCode), assetInfo.Amount), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.RESULT_ERRORMESSAGE_PRIORITY);
                        NotifyMgr.Instance.AddNotifyData(dataTerrain);
                    }
                    else
                    {
                        SystemDialogData dataTerrain = new SystemDialogData(M2Util.OuputShareErrorString(assetInfo.ErrorCode), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.RESULT_ERRORMESSAGE_PRIORITY);
                        NotifyMgr.Instance.AddNotifyData(dataTerrain);
                    }
                    break;

                case ItemCategory.HONOR_TITLE_SCROLL:
                     // Honor-title scroll errors never store an amount; they only queue a
                     // one-button error dialog.
                     SystemDialogData dataHonorTitle = new SystemDialogData(M2Util.OuputShareErrorString(assetInfo.ErrorCode), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.RESULT_ERRORMESSAGE_PRIORITY);
                    NotifyMgr.Instance.AddNotifyData(dataHonorTitle);
                    break;                

                case ItemCategory.MERCENARY:
                    // Mercenaries follow the PC pattern but use the NPC_ error codes, and they
                    // refresh the CHARACTER indicator instead of the acquire list.
                    if(assetInfo.ErrorCode == ContentsErrorCode.NPC_MAX_OVER_ITEM_GAIN_PARTIAL)
                    {
                        Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, true);
                        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
						ShowErrorMessage_FULL_GAIN_PARTIAL(assetInfo.ErrorCode, assetInfo.TableId);
                    }
                    else if(assetInfo.ErrorCode == ContentsErrorCode.NPC_MAX_OVER)
                    {
                        Player.Instance.SetAsset(assetInfo.TableId, assetInfo.Amount, true);
                        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
						ShowErrorMessage_FULL_CANNOT_GAIN(assetInfo.ErrorCode, assetInfo.TableId);
                    }
                    else
                    {
                        NotifyMgr.Instance.AddSystemErrorDialog(assetInfo.ErrorCode, false);
                    }
                    break;

                // Any category not listed above gets the generic error dialog, with no store.
                default:
                    NotifyMgr.Instance.AddSystemErrorDialog(assetInfo.ErrorCode, false);
                    break;
            }
        }

        // Runs after either branch, so on success or error these three categories refresh the main
        // indicator, unless an earlier return skipped it.
        switch (assetInfo.ItemCategory)
        {
            case ItemCategory.RUBIT:
            case ItemCategory.TOKEN_SILVER:
            case ItemCategory.SOMETOOLS:
                IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
                break;
        }
    }

    /// <summary>
    /// Callers pass the TableId of the character or mercenary as value1. The method looks up its
    /// item row, turns the name into display text coloured by rarity, formats that into the error
    /// string and queues a one-button error dialog.
    /// </summary>
    private void ShowErrorMessage_FULL_GAIN_PARTIAL(ContentsErrorCode errorCode, int value1)
    {
        Item_Data item = M2TableDB.Item.GetDataByID(value1);
        string name = M2Util.OutputString(item.STRING, StringType.ITEM);
        ItemRarity rarity = M2EnumHelper.ToEnumFast<ItemRarity>(item.RARITY, ItemRarity.NONE);
        name = GUIHelper.GetColoredString(name, GUIHelper.GetRarityColor(rarity));

        SystemDialogData data = new SystemDialogData(string.Format(M2Util.OuputShareErrorString(errorCode), name), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.RESULT_ERRORMESSAGE_PRIORITY);
        NotifyMgr.Instance.AddNotifyData(data);
    }

	/// <summary>
	/// Same body as ShowErrorMessage_FULL_GAIN_PARTIAL; only the error code its callers pass
	/// differs.
	/// </summary>
	private void ShowErrorMessage_FULL_CANNOT_GAIN(ContentsErrorCode errorCode, int value1)
	{
		Item_Data item = M2TableDB.Item.GetDataByID(value1);
		string name = M2Util.OutputString(item.STRING, StringType.ITEM);
		ItemRarity rarity = M2EnumHelper.ToEnumFast<ItemRarity>(item.RARITY, ItemRarity.NONE);
		name = GUIHelper.GetColoredString(name, GUIHelper.GetRarityColor(rarity));

		SystemDialogData data = new SystemDialogData(string.Format(M2Util.OuputShareErrorString(errorCode), name), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.RESULT_ERRORMESSAGE_PRIORITY);
		NotifyMgr.Instance.AddNotifyData(data);
	}

    /// <summary>
    /// The notify packet carries the full map, which replaces the stored reset times.
    /// </summary>
    public void ResetTimeCountDataNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCResetTimeCountDataNotifyPacket packet = recvedPacket as GCResetTimeCountDataNotifyPacket;

        // 전체 리스트 갱신
        Player.Instance.SetResetTimeCountType(packet.ResetTimeMap);
    }

    /// <summary>
    /// The reply updates a single reset type. A LOCAL_ENTRANCE_QUEST reset also clears the list of
    /// outpost quest rewards already received.
    /// </summary>
    public void ResetTimeCountDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetTimeCountDataAnsPacket packet = recvedPacket as GCResetTimeCountDataAnsPacket;
        Player.Instance.UpdateResetTimeCountType(packet.Type, packet.NextResetTime);

        if (ResetTimeCountType.LOCAL_ENTRANCE_QUEST == packet.Type)
        {
            Player.Instance.ClearOutpostQuestRewardRecvList();
        }
    }

    /// <summary>
    /// Without a User the client logs the reason and goes straight to the title. Otherwise it asks
    /// for confirmation with the reason, except that a guild-completion reason arriving on the PC
    /// creation page is ignored.
    /// </summary>
    public void ReturnToMainPacketHandler(PacketBase recvedPacket)
    {
        GCReturnToMainPacket packet = recvedPacket as GCReturnToMainPacket;

        if (User.Instance == null)
        {
            Debug.LogError(packet.Reason);

            GameManager.Instance.ReturnToTitle();
            return;
        }
        else
        {
            if (packet.Reason == ReturnToMainReason.ESTABLISH_GUILD_COMPLETED && M2.UI.GetCurrentPageKind() == UIPageKind.Page_CreatePc_Main)
                return;

            GameManager.Instance.ConfirmReturnToTitleWithReason(packet.Reason);
        }
    }

    /// <summary>
    /// Callback for requests sent with HandlePacket. It walks the wrapped result list and
    /// dispatches the login-data and client-mark responses; every other packet id in the list is
    /// ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansRequest = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < ansRequest.ResultList.Count; ++i)
        {
            PacketBase element = ansRequest.ResultList[i];

            switch (element.PacketId)
            {
                case (int)CGPacketId.GC_LoginDataAnsPacketId:
                    LoginDataAnsPacketHandler(element);
                    break;
                case (int)CGPacketId.GC_ClientMarkResPacketId:
                    ClientMarkResPacketHandler(element);
                    break;
            }
        }
    }

    /// <summary>
    /// Runs once login data arrives. It marks the user as playing, notifies the SDK binder, checks
    /// achievements, then sends every follow-up load request.
    /// </summary>
    void LoginDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoginDataAnsPacket packet = recvedPacket as GCLoginDataAnsPacket;

        // 게임 시점 초기화
        User.Instance.IsPlay = true;

        // 인트로 팝업이 있다면 엶
        SDKBinderManager.Instance.CurrentBinder.OpenIntro();
        SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.LOGIN_DATA);

        MarketAchievementManager.Instance.CheckAchievement();

        CGHistoryDataReqPacket reqPacket = new CGHistoryDataReqPacket();
        GGameServer.Instance.Send(reqPacket);

        UInt16 NpcPageCount = packet.TotalNpcPage;
        // Pages are 1-based and inclusive: a count of 3 sends requests for pages 1, 2 and 3, and a
        // count of 0 sends none.
        for (UInt16 page = 1; page <= NpcPageCount; ++page)
        {
            CGLoadNpcDataByPageIndexReqPacket reqPacket2 = new CGLoadNpcDataByPageIndexReqPacket();
            reqPacket2.ReqPageIndex = page;
            GGameServer.Instance.Send(reqPacket2);
        }

        UInt16 NpcStoragePageCount = packet.TotalNpcStoragePage;
        for (UInt16 page = 1; page <= NpcStoragePageCount; ++page)
        {
            CGLoadNpcStorageByPageIndexReqPacket reqPacket2 = new CGLoadNpcStorageByPageIndexReqPacket();
            reqPacket2.ReqPageIndex = page;
            GGameServer.Instance.Send(reqPacket2);
        }
        
        // 아이템 및 장비장착
        UInt16 EquipPageCount = packet.TotalEquipItemPage;
        // Equipped items are fetched page by page with the same 1-based loop as the NPC pages.
        for (UInt16 page = 1; page <= EquipPageCount; ++page)
        {
            CGLoadEquipItemByPageIndexReqPacket reqPacketItem = new CGLoadEquipItemByPageIndexReqPacket();
            reqPacketItem.ReqPageIndex = page;
            GGameServer.Instance.Send(reqPacketItem);
        }

        // 일반, 돌발 퀘스트 리스트 요청.
        CGRequestDailyAndRandomQuestListReqPacket reqPacketQuest = new CGRequestDailyAndRandomQuestListReqPacket();
        GGameServer.Instance.Send(reqPacketQuest);

        // 전설 NPC리스트 정보 받아오기 
        CGLoadIllustratedNpcReqPacket packetLegendNpcInfo = new CGLoadIllustratedNpcReqPacket();
        GGameServer.Instance.Send(packetLegendNpcInfo);

        // 전설 NPC모집 점령 상태 정보 받아오기 
        CGLoadIllustratedNpcAccessInfoReqPacket packetLegendOccupyInfo = new CGLoadIllustratedNpcAccessInfoReqPacket();
        GGameServer.Instance.Send(packetLegendOccupyInfo);

        // Event 요청
        CGEventOpenDataReqPacket packetEventInfo = new CGEventOpenDataReqPacket();
        GGameServer.Instance.Send(packetEventInfo);

        // The offline battle reward is requested only while that content is unlocked.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.OFFLINE_BATTLE_FUNCTION) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            CGOfflineBattleRewardReqPacket packetOfflineBattleInfo = new CGOfflineBattleRewardReqPacket();
            GGameServer.Instance.Send(packetOfflineBattleInfo);
        }

        // 본섭에서 저장된 마크 정보 받아오기
        CGClientMarkReqPacket markReqPacket = new CGClientMarkReqPacket();
        // Both mark requests use HandlePacket, so their answers come back wrapped and reach
        // ClientMarkResPacketHandler.
        markReqPacket.Mark = (byte)ClientMarkState.ALL;
        GGameServer.Instance.Send(markReqPacket, HandlePacket);

        CGClientMarkReqPacket markReqPacket2 = new CGClientMarkReqPacket();
        markReqPacket2.Mark = (byte)ClientMarkState.PRIVATE;
        GGameServer.Instance.Send(markReqPacket2, HandlePacket);

        CGHonorTitleListReqPacket honorTitleReqPacket = new CGHonorTitleListReqPacket();
        GGameServer.Instance.Send(honorTitleReqPacket);
    }
    /// <summary>
    /// A PRIVATE mark goes to Player and also refreshes the equipment and whisper-chat indicators.
    /// A PUBLIC mark goes to HostPlayer. Any other state, such as ALL, changes nothing here.
    /// </summary>
    void ClientMarkResPacketHandler(PacketBase recvedPacket)
    {
        GCClientMarkResPacket packet = recvedPacket as GCClientMarkResPacket;
        ClientMarkState markState = (ClientMarkState)packet.Mark;

        if(markState == ClientMarkState.PRIVATE)
        {
            // The state is stored before CallInitFuncs runs, so the init functions see the loaded
            // marks.
            Player.Instance.SetMarkState(markState, true);
            Player.Instance.CallInitFuncs();

            IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
            IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
            IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();

			if(IndicatorMgr.Instance != null)
			IndicatorMgr.Instance.RefreshNewWhisperChat();
        }
        else if(markState == ClientMarkState.PUBLIC)
        {
            HostPlayer.Instance.SetMarkState(markState, true);
            HostPlayer.Instance.CallInitFuncs();
        }
    }
}
