/*
 * Handles server answer and notify packets for player classes, stage history, action points,
 * phone-number and seven-day events, and quests. Each handler casts the incoming PacketBase to its
 * concrete GC packet type and pushes the result into the Player singleton and the indicator,
 * notify, sound, UI and SDK managers. Answer packets that carry an error code take their success
 * path only on ContentsErrorCode.None; most other codes open a system error dialog. Several quest
 * handlers send CGRequestDailyAndRandomQuestListReqPacket when their data is out of step with the
 * server. The answer to that request comes back through
 * RequestDailyAndRandomQuestListAnsPacketHandler, which rebuilds the daily, outpost and random
 * quest dictionaries.
 */
using SytaVia;
using M2Client;
using System;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;
using PcClassData = M2Client.PcClassData;

public partial class SessionOwner : MonoBehaviour
{
    /// <summary>
    /// On success, builds a new class object from the server data, registers it on the player, and
    /// only then computes its skills and combat power. It then sets the new-class and new-skill
    /// flags, updates the auto deck and refreshes the character-select indicators.
    /// </summary>
    public void AcquirePcClassAnsPacketHandler( PacketBase recvedPacket )
    {
        GCAcquirePcClassAnsPacket packet = recvedPacket as GCAcquirePcClassAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);

            int classId = packet.PcClassData.ClassId;

            // The new PcClassData is bound to Player.Instance and added to the player before
            // UpdateSkill and UpdateCombatPower run on it.
            PcClassData pcClassData = new PcClassData(Player.Instance, packet.PcClassData);
            Player.Instance.AcquirePcClass(pcClassData);
            pcClassData.UpdateSkill();

            pcClassData.UpdateCombatPower(true);

            Player.Instance.UpdateNewAcquirePcClassDic(true);
            // The new-skill marker is keyed by ClassId, while the deck and indicator calls below
            // use the packet's Id field.
            Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId(packet.PcClassData.ClassId, true);

            // 자동덱.
            if( Player.Instance.HasAutoDeck() )
            {
                // The class joins the deck only when the player has an auto deck. It is added by
                // the packet's Id, not by its ClassId.
                Player.Instance.AddPcDbDeck(packet.PcClassData.Id);
            }

            // Adds a character-select indicator for this new class, then re-evaluates which other
            // classes can now be acquired.
            IndicatorMgr.Instance.AddCharSelect_New_PC( pcClassData );
            IndicatorMgr.Instance.AddCharSelect_Acquire_Enable_PC();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    /// <summary>
    /// Finds the existing class by ClassId and snapshots its level, exp, grade and a clone. It then
    /// overwrites the class with the server data and queues a grade cut scene that compares the
    /// before and after states.
    /// </summary>
    public void PromotionPcClassAnsPacketHandler( PacketBase recvedPacket )
    {
        GCPromotionPcClassAnsPacket packet = recvedPacket as GCPromotionPcClassAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);

            int classId = packet.PcClassData.ClassId;
            PcClassData pcClass = Player.Instance.GetPcClassDataByClassId( classId );

            // 승급 전 클래스 메타 데이터를 카드에 출력.
            M2Client.BaseClassData before = pcClass.Clone() as M2Client.BaseClassData;

            // These values are read before SetServerData overwrites pcClass, so they hold the
            // state before promotion. Exp and Grade are cast to int for ClassLevelUpData.
            int beforeLevel = pcClass.Level;
            int beforeExp = (int)pcClass.Exp;
            int beforeGrade = (int)pcClass.Grade;

            // Replaces the class fields with the promoted server data. Skills are recomputed right
            // after, so they match the new grade.
            pcClass.SetServerData( Player.Instance, packet.PcClassData );
            pcClass.UpdateSkill();
            
            // The fourth argument is the rebirth count. A promotion passes 0, while the rebirth
            // handler passes the count read before its own update.
            ClassLevelUpData data = new ClassLevelUpData( beforeLevel, beforeExp, beforeGrade, 0, pcClass );

            // A promotion uses the NPC-style cut scene with CLASS_UP_TYPE.GRADE. It is flagged to
            // continue immediately and queued through NotifyMgr rather than shown directly.
            CutSceneClassUp.CutSceneNpcData classUpData = new CutSceneClassUp.CutSceneNpcData( data, before, CutSceneClassUp.CLASS_UP_TYPE.GRADE, null, true );
            classUpData.SetContinuousCutSceneImmedeately( true );
            NotifyMgr.Instance.AddNotifyData( classUpData );

            Player.Instance.UpdateNewAcquirePcClassDic(true);
            Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId( classId, true );
            Player.Instance.UpdateMaxLevelOfGradePcClassByClassId( packet.PcClassData.ClassId );

            // Clears this class's entry from the grade-up indicator's removal checklist, so the
            // grade-up and rebirth indicators added next are re-evaluated for it.
            IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.ResetRemoveCheckList( packet.PcClassData.Id );
            IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_PC();
            IndicatorMgr.Instance.AddCharSelect_Rebirth_Enable_PC();

            // 상점 프로모션 조건 확인.
            Player.Instance.ReserveShopCondAccumulate( (short)pcClass.Level, 0, AccumulateType.GRADE );
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    /// <summary>
    /// Works like the promotion handler, but also captures the rebirth count before the server data
    /// is applied. It uses the item-style cut scene with CLASS_UP_TYPE.REBIRTH.
    /// </summary>
    public void RebirthPcClassAnsPacketHandler( PacketBase recvedPacket )
    {
        GCRebirthPcClassAnsPacket packet = recvedPacket as GCRebirthPcClassAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);

            int classId = packet.PcClassData.ClassId;

            PcClassData pcClass = Player.Instance.GetPcClassDataByClassId( classId );
            int beforeLevel = pcClass.Level;
            int beforeExp = (int)pcClass.Exp;
            int beforeGrade = (int)pcClass.Grade;

            // Read before SetServerData, so it is the count before this rebirth. For example, a
            // class reborn once passes 1 here even after the server raises it.
            int rebirthCount = pcClass.GetRebirthCount();

            // 승급 전 클래스 메타 데이터를 카드에 출력.
            PcClassData before = pcClass.Clone() as PcClassData;

            pcClass.SetServerData( Player.Instance, packet.PcClassData );
            pcClass.UpdateSkill();
            
            ClassLevelUpData data = new ClassLevelUpData( beforeLevel, beforeExp, beforeGrade, rebirthCount, pcClass );

            CutSceneClassUp.CutSceneItemData classUpData = new CutSceneClassUp.CutSceneItemData( data, before, CutSceneClassUp.CLASS_UP_TYPE.REBIRTH, null, true );
            classUpData.SetContinuousCutSceneImmedeately( true );
            NotifyMgr.Instance.AddNotifyData( classUpData );

            Player.Instance.UpdateNewAcquirePcClassDic(true);
            Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId( classId, true );
            Player.Instance.UpdateMaxLevelOfGradePcClassByClassId( packet.PcClassData.ClassId );

            // Resets the rebirth indicator's checklist for this class. The promotion handler
            // resets the grade-up checklist instead.
            IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.ResetRemoveCheckList( packet.PcClassData.Id );
            IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_PC();
            IndicatorMgr.Instance.AddCharSelect_Rebirth_Enable_PC();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    /// <summary>
    /// Passes the full stage history list to the same UpdateClearStage call that
    /// HistoryDataAnsPacketHandler uses.
    /// </summary>
    public void FullStageHistoryNotifyPacketHandler( PacketBase recvedPacket )
    {
        GCFullStageHistoryNotifyPacket packet = recvedPacket as GCFullStageHistoryNotifyPacket;
        Player.Instance.UpdateClearStage( packet.StageHistoryList );
    }

    public void AchievementMapNotifyPacketHandler( PacketBase recvedPacket )
    {
        GCAchievementMapNotifyPacket packet = recvedPacket as GCAchievementMapNotifyPacket;
        Player.Instance.SetAchievementData( packet );
    }

    /// <summary>
    /// Applies the new AP standard time and over-charge point. It then reports any AP drop to the
    /// SDK, plays the top-bar AP effect and, except on the loading page, plays a sound when AP was
    /// gained.
    /// </summary>
    public void UpdateApPacketHandler( PacketBase recvedPacket )
    {
        GCUpdateApPacket packet = recvedPacket as GCUpdateApPacket;
        // Captured before the pcData fields below are written. Each later read of CurrentAp is
        // compared against this value.
        int prevAp = Player.Instance.CurrentAp;
        var pcData = Player.Instance.GetPcData();
        pcData.ApStandardTime = packet.StandardTime;
        pcData.ApOverChargePoint = (M2Int)packet.OverChargePoint;

        // Re-registers the filled-AP local push after every AP update.
        SDKBinderManager.Instance.RegisterLocalPush( LocalPushType.FilledApTicket );

        // isMarkEvent is true when the EventPacketDownLock mark is not set. Consumption is
        // therefore reported only while the lock is set and AP fell. For example, prevAp 30 and
        // CurrentAp 25 report 5 with reason STAGE_WIN.
        bool isMarkEvent = !Player.Instance.IsMarkState(ClientMarkState.EventPacketDownLock);
        if( !isMarkEvent && prevAp > Player.Instance.CurrentAp ) 
        {
            SDKBinderManager.Instance.CurrentBinder.GameItemConsumption( "AP_01", prevAp - Player.Instance.CurrentAp, AssetUpdateReason.STAGE_WIN );
        }

        // A reserved top-bar effect takes priority. Otherwise the effect shows the signed change,
        // for example 25 - 30 = -5.
        if( M2.UI.HasReserveTopBarApEffect() )
            M2.UI.ShowTopBarReservedApEffect();
        else
            M2.UI.ShowTopBarApEffect( Player.Instance.CurrentAp - prevAp );

        // On the default loading page the handler stops here. The SDK report and the top-bar
        // effect above have already run.
        if( M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default ) return;

        // The shine sound plays when AP rose or when any over-charge point remains, even if AP
        // itself did not change.
        if( Player.Instance.CurrentAp > prevAp || pcData.ApOverChargePoint > 0 ) {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_10_SHINE);
        }
    }

    /// <summary>
    /// Stores the three PvP defence PC database ids and the NPC list only on success. Any other
    /// error code is dropped without a dialog.
    /// </summary>
    public void UpdateDeckAnsPacketHandler( PacketBase recvedPacket )
    {
        GCUpdateDeckAnsPacket packet = recvedPacket as GCUpdateDeckAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            Player.Instance.SetPvpDefenceData( packet.PcDbId0, packet.PcDbId1, packet.PcDbId2, packet.NpcIdList );
        }
    }

    public void MyRankAnsPacketHandler( PacketBase recvedPacket )
    {
        GCMyRankAnsPacket packet = recvedPacket as GCMyRankAnsPacket;
    }

    public void UpdatePvpPointNotifyPacketHandler( PacketBase recvedPacket )
    {
        GCUpdatePvpPointNotifyPacket packet = recvedPacket as GCUpdatePvpPointNotifyPacket;
    }

    /// <summary>
    /// Always updates cleared stages. Each revenge list is replaced only when the packet carries
    /// it: a null list keeps the old contents, and an empty list clears them.
    /// </summary>
    public void HistoryDataAnsPacketHandler( PacketBase recvedPacket )
    {
        GCHistoryDataAnsPacket packet = recvedPacket as GCHistoryDataAnsPacket;

        Player player = Player.Instance;
        player.UpdateClearStage( packet.StageHistoryList );

        if( packet.DefenseHistoryList != null )
        {
            player.TownBattleRevengeList.Clear();
            player.TownBattleRevengeList.AddRange( packet.DefenseHistoryList );
        }

        if( packet.BreakInEnemyHistoryList != null )
        {
            player.BreakInRevengeList.Clear();
            player.BreakInRevengeList.AddRange( packet.BreakInEnemyHistoryList );
        }
    }

    /// <summary>
    /// On success, stores the rank-rob list refresh time and the rank-rob enter time that the
    /// server sent.
    /// </summary>
    public void GetTargetListRankRobAnsPacketHandler( PacketBase recvedPacket )
    {
        GCGetTargetListRankRobAnsPacket packet = recvedPacket as GCGetTargetListRankRobAnsPacket;

        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            Player.Instance.SetRankRobListKeepTime( packet.RefreshTime );
            Player.Instance.SetRankRobEnterEnableTime( packet.EnterTime );
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void PhoneNumberEventDataAnsPacketHandler( PacketBase recvedPacket )
    {
        GCPhoneNumberEventDataAnsPacket packet = recvedPacket as GCPhoneNumberEventDataAnsPacket;

        Player.Instance.SetPhoneNumberUserData( packet.UpdateTime );
    }

    /// <summary>
    /// On success, stores the update time first and returns with no popup when the reward list is
    /// null or empty. Otherwise it converts each reward into item data and opens the reward-list
    /// page.
    /// </summary>
    public void PhoneNumberRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCPhoneNumberRewardAnsPacket packet = recvedPacket as GCPhoneNumberRewardAnsPacket;

        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            Player.Instance.SetPhoneNumberUserData( packet.UpdateTime );
            
            if(packet.RewardInfoList == null || packet.RewardInfoList.Count == 0)
                return;

            List<IRewardData> rewardList = new List<IRewardData>();

            for(int i = 0; i < packet.RewardInfoList.Count; i++)
            {
                // RewardItemId is resolved through the item table's NAME lookup. The table row's
                // numeric ID is what goes into RewardItemData.
                Item_Data item = M2TableDB.Item.GetDataByNAME(packet.RewardInfoList[i].RewardItemId);
                RewardItemData reward = new RewardItemData((int)item.ID, packet.RewardInfoList[i].RewardAmount);
                rewardList.Add(reward);
            }
            
            string strTitle = M2Util.OutputString( M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI );
            string strBtnTitle = M2Util.OutputString( M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI );
            string strDescTitle = M2Util.OutputString( M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI );
            
            // The constructor takes the button label, then the description label, then the title.
            // This is not the order in which the three strings are built above.
            PageRewardList.PageData pageData = new PageRewardList.PageData( rewardList, strBtnTitle, strDescTitle, strTitle, true );
            // The page is pushed as additive, on top of the current page rather than replacing it.
            M2.UI.PushAdditivePage( UIPageKind.Page_RewardList, pageData );
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void RefreshPhoneNumberEventNotifyPacketHandler( PacketBase recvedPacket )
    {
        GCRefreshPhoneNumberEventNotifyPacket packet = recvedPacket as GCRefreshPhoneNumberEventNotifyPacket;

        // Stores the server's sequence for the PHONE_NUMBER_EVENT info table.
        TableDataMgr.Instance.SetInfoSequence( InfoTableType.PHONE_NUMBER_EVENT, packet.Sequence );
    }

    public void EventShop7DayBuyAnsPacketHandler( PacketBase recvedPacket )
    {
        GCEventShop7DayBuyAnsPacket packet = recvedPacket as GCEventShop7DayBuyAnsPacket;

        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            // Marks only the first shop entry whose Day matches the packet as sold out. FindIndex
            // returns -1 when no day matches, and then nothing changes.
            int soldOutIndex = Player.Instance.Quest7DayEventShopItemList.FindIndex( x => x.Day == packet.Day );
            if(soldOutIndex > -1)
                Player.Instance.Quest7DayEventShopItemList[ soldOutIndex ].Reward.SoldOut = true;
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void EventShop7DayItemListAnsPacketHandler( PacketBase recvedPacket )
    {
        GCEventShop7DayItemListAnsPacket packet = recvedPacket as GCEventShop7DayItemListAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            // On success, the whole seven-day shop state is rebuilt from the packet.
            Player.Instance.SetQuest7DayEventShopData( packet );
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void RequestDailyAndRandomQuestListAnsPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;
        
        // The comparison below needs the old reset time and sequence id, so
        // UpdateDailyAnsRandomQuestResetData must stay last.
        GCRequestDailyAndRandomQuestListAnsPacket packet = recvedPacket as GCRequestDailyAndRandomQuestListAnsPacket;

        // A quest indicator refresh is queued only when the reset time or the sequence id changed.
        // For example, old sequence 7 and packet sequence 8 queue a refresh.
        if( Player.Instance.DailyAndRandomQuestResetTime != packet.NextResetTime || Player.Instance.QuestSequenceId != packet.SequenceId )
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
        }

        // Replaces the daily, outpost and random quest data from the three lists in the packet.
        Player.Instance.SetFullDailyQuestDic( packet.DailyQuestList );
        Player.Instance.SetDailyQuestDic( QuestType.OUTPOST, packet.OutpostQuestList );
        Player.Instance.SetFullRandomQuestDic( packet.RandomQuestList );

        Player.Instance.UpdateResetAccumulateData( packet.ResetQuestAccumulateIdList );

        // Saves the new reset time and sequence id, which the next call to this handler compares
        // against.
        Player.Instance.UpdateDailyAnsRandomQuestResetData( packet.NextResetTime, packet.SequenceId );
    }

    public void RefreshRandomQuestAnsPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;

        GCRefreshRandomQuestAnsPacket packet = recvedPacket as GCRefreshRandomQuestAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            // On success, applies the refreshed random quest list, together with the packet's
            // Refresh value.
            Player.Instance.UpdateRandomQuestDic( packet.RandomQuestList, packet.Refresh );
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void UpdateRandomQuestInfoAnsPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;

        GCUpdateRandomQuestInfoAnsPacket packet = recvedPacket as GCUpdateRandomQuestInfoAnsPacket;
        // Stores the random quest clear count and refresh count sent by the server.
        Player.Instance.UpdateRandomQuestCount( packet.ClearCount, packet.RefreshCount );
    }

    /// <summary>
    /// Processes a batch of (quest type, id) pairs. A non-achievement id is a quest id whose reward
    /// is marked received. An achievement id is resolved through its current step name to a quest
    /// row. Each resolved row plays a gift sound, queues a quest indicator refresh and reports each
    /// reward slot to the SDK. The sequence id is updated after the loop.
    /// </summary>
    public void ReceiveManyRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCReceiveManyRewardAnsPacket packet = recvedPacket as GCReceiveManyRewardAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            List<KeyValuePair<QuestType, int>> questIdList = packet.QuestInfoList;
            if( questIdList != null && questIdList.Count > 0 )
            {
                Quest_Data questData;
                for( int i = 0 ; i < questIdList.Count ; ++i )
                {
                    var questInfo = questIdList[i];
                    QuestType questType = questInfo.Key;
                    int questId = questIdList[i].Value;
                    if( questType != QuestType.ACHIEVEMENT )
                    {
                        Player.Instance.ReceiveReward( questId );

                        questData = M2TableDB.Quest.GetDataByID(questId);

                        if( questType == QuestType.SEVEN_DAYS_EVENT )
                        {
							IndicatorMgr.Instance.AddUpdateIndicatorType( INDICATOR_UPDATE_TYPE.EVENT );
                        }
                    }
                    else
                    {
                        string stepName = string.Empty;
                        AchievementDataInfo achievementData = Player.Instance.GetAchievementDataInfo( questId );
                        Achievement_Data achievementMasterData = M2TableDB.Achievement.GetDataByID( questId );
                        if( !achievementData.IsAllComplete )
                        {
                            // For an unfinished achievement, the step index is CurrentStepCount -
                            // 2, clamped at 0. A count of 3 reads STEP_[1]; a count of 1 reads
                            // STEP_[0]. A finished achievement reads its last step, so
                            // AllStepCount 5 reads STEP_[4].
                            stepName = achievementMasterData.STEP_[Mathf.Max( 0, (int)achievementData.CurrentStepCount - 2 )];
                        }
                        else
                        {
                            stepName = achievementMasterData.STEP_[(int)achievementData.AllStepCount - 1];
                        }

                        // An empty step name skips only this entry. Later entries in the list are
                        // still handled, and UpdateQuestSequenceId below is still reached.
                        if( stepName.IsNullOrEmtpyOrZero() ) continue;

                        questData = M2TableDB.Quest.GetDataByNAME(stepName);
                    }

                    // The gift sound plays once for each entry with a valid quest row, so a batch
                    // of three entries can play it three times.
                    if( questData != null && questData.ID != 0 )
                    {
                        SoundMgr.Instance.PlaySoundEffect( SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX, 1f, 0f );
                    }

                    // 임무나 이벤트 등 갱신이 필요한 부분.
                    IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);

                    // REWARD_TYPE_, REWARD_ and REWARD_VALUE_ are read in parallel by slot. Slots
                    // with an empty or zero type are skipped. Each item name is resolved with the
                    // main deck class's ClassId.
                    for( int questRewardTypeIndex = 0; questRewardTypeIndex < questData.REWARD_TYPE_.Length; ++questRewardTypeIndex )
                    {
                        if( !questData.REWARD_TYPE_[questRewardTypeIndex].IsNullOrEmtpyOrZero() )
                        {
                            string rewardItemName = GQuestHelper.GetQuestRewardItemName( questData.REWARD_TYPE_[questRewardTypeIndex], questData.REWARD_[questRewardTypeIndex], Player.Instance.GetDeckMainPcClassData().ClassId );

                            int curRewardValue = questData.REWARD_VALUE_[ questRewardTypeIndex ];

                            // The quest type's enum name is passed as the reward source for the
                            // SDK report.
                            SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemName( rewardItemName, curRewardValue, questType.ToString() );
                        }
                    }
                }
            }
            // Runs after the loop, and also runs when the list was null or empty.
            Player.Instance.UpdateQuestSequenceId( packet.SequenceId );
        }
        else if( packet.ErrorCode == ContentsErrorCode.CANT_RECEIVE_NONEXIST_QUEST_INFO )
        {
            // For CANT_RECEIVE_NONEXIST_QUEST_INFO, the dialog's positive button requests a fresh
            // daily and random quest list, which resyncs the client's quest data.
            var systemDialog = SystemDialogData.CreateErrorDialog( packet.ErrorCode ).SetPositiveListener( delegate( GameObject obj ) {
                                    CGRequestDailyAndRandomQuestListReqPacket newPacket = new CGRequestDailyAndRandomQuestListReqPacket();
                                    M2Network.GGameServer.Instance.Send( newPacket );
                                } );

            systemDialog.Show(false);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    /// <summary>
    /// The single-reward version of the batch handler above, with the same step-name rule for
    /// achievements. Here an empty step name ends the whole handler, and the sequence id is not
    /// updated.
    /// </summary>
    public void ReceiveRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCReceiveRewardAnsPacket packet = recvedPacket as GCReceiveRewardAnsPacket;
        if( packet.ErrorCode == ContentsErrorCode.None )
        {
            Quest_Data questData;
            if( packet.Type != QuestType.ACHIEVEMENT )
            {
                Player.Instance.ReceiveReward( packet.Id );

                questData = M2TableDB.Quest.GetDataByID(packet.Id);

                if( packet.Type == QuestType.SEVEN_DAYS_EVENT )
                {
					IndicatorMgr.Instance.AddUpdateIndicatorType( INDICATOR_UPDATE_TYPE.EVENT );
                }
            }
            else
            {
                string stepName = string.Empty;
                AchievementDataInfo achievementData = Player.Instance.GetAchievementDataInfo( packet.Id );
                Achievement_Data achievementMasterData = M2TableDB.Achievement.GetDataByID( packet.Id );
                if( !achievementData.IsAllComplete )
                {
                    stepName = achievementMasterData.STEP_[Mathf.Max( 0, (int)achievementData.CurrentStepCount - 2 )];
                }
                else
                {
                    stepName = achievementMasterData.STEP_[(int)achievementData.AllStepCount - 1];
                }

                // Returning here skips the sound, the quest indicator refresh and the SDK reward
                // report.
                if( stepName.IsNullOrEmtpyOrZero() ) return;

                questData = M2TableDB.Quest.GetDataByNAME(stepName);
            }

            if( questData != null && questData.ID != 0 )
            {
                SoundMgr.Instance.PlaySoundEffect( SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX, 1f, 0f );
            }

            // 임무나 이벤트 등 갱신이 필요한 부분.
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);


            for( int questRewardTypeIndex = 0; questRewardTypeIndex < questData.REWARD_TYPE_.Length; ++questRewardTypeIndex )
            {
                if( !questData.REWARD_TYPE_[questRewardTypeIndex].IsNullOrEmtpyOrZero() )
                {
                    string rewardItemName = GQuestHelper.GetQuestRewardItemName( questData.REWARD_TYPE_[questRewardTypeIndex], questData.REWARD_[questRewardTypeIndex], Player.Instance.GetDeckMainPcClassData().ClassId );

                    int curRewardValue = questData.REWARD_VALUE_[ questRewardTypeIndex ];

                    SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemName( rewardItemName, curRewardValue, packet.Type.ToString() );
                }
            }
        }
        else if( packet.ErrorCode == ContentsErrorCode.CANT_RECEIVE_NONEXIST_QUEST_INFO )
        {
            var systemDialog = SystemDialogData.CreateErrorDialog( packet.ErrorCode ).SetPositiveListener( delegate( GameObject obj ) {
                                    CGRequestDailyAndRandomQuestListReqPacket newPacket = new CGRequestDailyAndRandomQuestListReqPacket();
                                    M2Network.GGameServer.Instance.Send( newPacket );
                                } );

            systemDialog.Show(false);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    public void ReceiveQuestMissionRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCReceiveQuestMissionRewardAnsPacket packet = recvedPacket as GCReceiveQuestMissionRewardAnsPacket;
        // NOTHING_MORE_REQUEST_REWARD_INFO is treated like success, so no dialog is shown for it.
        if( packet.ErrorCode != ContentsErrorCode.None && packet.ErrorCode != ContentsErrorCode.NOTHING_MORE_REQUEST_REWARD_INFO)
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }

    /// <summary>
    /// Stores the new objective count for the quest. For non-achievement quests, it shows a
    /// completion message only when this update crosses the objective. It then requests a full
    /// quest list if the sequence id says a reset is needed.
    /// </summary>
    public void UpdateQuestObjectiveCountAnsPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;
        
        GCUpdateQuestObjectiveCountAnsPacket packet = recvedPacket as GCUpdateQuestObjectiveCountAnsPacket;

        var questType = GQuestHelper.GetQuestType(packet.QuestId);
        if(questType != QuestType.ACHIEVEMENT)
        {
            int curQuestId = packet.QuestId;

            // 없는 퀘스트 값에 완료 팝업 출력 시도를 막는다.
            if( questType == QuestType.RANDOM && !Player.Instance.VerifyRandomQuestData( curQuestId ) )
            {
                // This return ends the whole handler, so for an unverified random quest the count
                // is not stored and the reset check does not run. A hidden seven-day event below
                // returns the same way.
                return;
            }

            if(questType == QuestType.SEVEN_DAYS_EVENT && !Player.Instance.Quest7DayEventVisible())
            {
                return ;
            }

            // Read before UpdateQuestObjectiveCount stores the new count. Reading it after the
            // update would make the crossing test below never fire.
            int beforeProgress = Player.Instance.GetQuestCurrentCount( curQuestId );
            int objectiveProgress = GQuestHelper.GetObjectiveCount( curQuestId );
            int updatedProgress = packet.Count;
            
            // 이전 진행도는 목표에 이르지 못했고 이번에 목표에 도달했다.
            if( beforeProgress < objectiveProgress && updatedProgress >= objectiveProgress ) 
            {
                // Fires on the crossing only. With an objective of 10: 9 to 10 shows the message,
                // 10 to 11 does not, and 5 to 12 does.
                GQuestHelper.ShowCompleteQuestMessage( curQuestId, questType );
            }
        }
       
        // Achievement quests skip the message block above but still have their count stored here.
        Player.Instance.UpdateQuestObjectiveCount(packet.QuestId, packet.Count);

        // When the packet's sequence id shows that daily or random quests need a reset, this
        // requests the full list again.
        if(Player.Instance.NeedDailyAndRandomReset( packet.SequenceId ))
        {
            CGRequestDailyAndRandomQuestListReqPacket newPacket = new CGRequestDailyAndRandomQuestListReqPacket();
            M2Network.GGameServer.Instance.Send( newPacket );
        }
    }

#region Story Quest
    public void NextStoryQeustAnsPacketHandler( PacketBase recvedPacket )
    {
        GCNextStoryQeustAnsPacket packet = recvedPacket as GCNextStoryQeustAnsPacket;
        
        // Stores the next story quest for its type before UpdateStoryQuest runs for that type.
        Player.Instance.UpdateNextStoryQuestData(packet.StoryQuestType, packet.NextStoryQuest);

        Player.Instance.UpdateStoryQuest(packet.StoryQuestType);
    }
#endregion Story Quest

    /// <summary>
    /// Queues quest and event indicator refreshes for any completed quest. It also requests the
    /// full daily and random list when the sequence id shows a reset is needed.
    /// </summary>
    public void NotifyCompleteQuestAnsPacketHandler( PacketBase recvedPacket )
    {
        GCNotifyCompleteQuestAnsPacket packet = recvedPacket as GCNotifyCompleteQuestAnsPacket;

        // 임무나 이벤트 등 갱신이 필요한 부분.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);

        if(Player.Instance.NeedDailyAndRandomReset( packet.SequenceId ))
        {
            CGRequestDailyAndRandomQuestListReqPacket newPacket = new CGRequestDailyAndRandomQuestListReqPacket();
            M2Network.GGameServer.Instance.Send( newPacket );
        }
    }
    
#region Quest Accumulate Ans
    public void SendQuestAccumulateDataPacketHandler( PacketBase recvedPacket )
    {
        GCSendQuestAccumulateDataPacket packet = recvedPacket as GCSendQuestAccumulateDataPacket;

        // Replaces the player's quest accumulate data with the full map in the packet.
        Player.Instance.SetQuestAccumulateData(packet.QuestAccumulateDataMap);
    }
    
    public void UpdateQuestAccumulateAnsPacketHandler( PacketBase recvedPacket )
    {
        GCUpdateQuestAccumulateAnsPacket packet = recvedPacket as GCUpdateQuestAccumulateAnsPacket;
        
        // Applies the one changed accumulate entry, then queues quest and event indicator
        // refreshes.
        Player.Instance.UpdateQuestAccumulateData(packet.QuestAccumulateData);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
    }
    
    public void ReceiveQuestAccumulateRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCReceiveQuestAccumulateRewardAnsPacket packet = recvedPacket as GCReceiveQuestAccumulateRewardAnsPacket;
        
        if( packet.ErrorCode != ContentsErrorCode.None )
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }
#endregion
    
#region Connect Ans
    public void UpdateQuestConnectRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;

        GCUpdateQuestConnectRewardAnsPacket packet = recvedPacket as GCUpdateQuestConnectRewardAnsPacket;

        // Stores the total connected minutes and the index of the last connect-time reward
        // claimed.
        Player.Instance.UpdateTotalConnectMinute(packet.ConnectMinutes);
        Player.Instance.UpdateTotalConnectLastRewardIndex(packet.LastRewardIndex);
    }
    
    public void QuestConnectTimeRewardAnsPacketHandler( PacketBase recvedPacket )
    {
        GCQuestConnectTimeRewardAnsPacket packet = recvedPacket as GCQuestConnectTimeRewardAnsPacket;
        if( packet.ErrorCode != ContentsErrorCode.None )
        {
            NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
        }
    }
#endregion Connect Ans

#region NPC Quest Ans
    public void ConfirmNpcQuestAnsPacketHandler( PacketBase recvedPacket )
    {
    }
    
    public void GiveUpNpcQuestAnsPacketHandler( PacketBase recvedPacket )
    {
    }
#endregion NPC Quest    

#region Achievement Ans
    public void RequestAchievementGroupPointAnsPacketHandler( PacketBase recvedPacket )
    {
    }
    
    public void UpdateAchievementDataPacketHandler( PacketBase recvedPacket )
    {
        // Local 에선 그냥 무시~.
        if( Player.Instance == null ) return;

        GCUpdateAchievementDataPacket packet = recvedPacket as GCUpdateAchievementDataPacket;
        // The completion message is shown only when Show is set and Step differs from int.MaxValue
        // - 1. Step is passed as the quest id to show. The message is shown before the achievement
        // data is updated.
        if( packet.AchievementData.Show )
        {
			if( packet.AchievementData.Step != int.MaxValue - 1 )
			{
				GQuestHelper.ShowCompleteQuestMessage( packet.AchievementData.Step, QuestType.ACHIEVEMENT );
			}
		}
        
        // Stores the achievement data whether or not a message was shown, then queues a quest
        // indicator refresh.
        Player.Instance.UpdateAchievementDataInfo( packet.AchievementData );
        
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
    }
    
    public void UpdateAchievementGroupPointPacketHandler( PacketBase recvedPacket )
    {
    }
#endregion Achievement Ans

#region Confirm Story Ans
    public void ConfirmStoryQuestAnsPacketHandler( PacketBase recvedPacket )
    {
    }
#endregion

#region Quest Mission
    public void UpdateQuestMissionPacketHandler( PacketBase recvedPacket )
    {
        GCUpdateQuestMissionPacket packet = recvedPacket as GCUpdateQuestMissionPacket;

        // A packet without mission data changes nothing.
        if( packet.QuestMissionData != null )
        {
            // A mission that is complete but whose reward is not yet received is reported to the
            // SDK. The report carries its table NAME and the whole seconds elapsed since the
            // player's creation time.
            if( packet.QuestMissionData.Complete && packet.QuestMissionData.ReceiveReward == false )
            {
                Quest_Mission_Data tableData = M2TableDB.Quest_Mission.GetDataByID( packet.QuestMissionData.Id );
                SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted( MissionType.QUEST_MISSION, tableData.NAME, (int)TimeUtil.GetDiffPastTime( Player.Instance.CreationTime ).TotalSeconds, 3 );

            }
            // Stores the mission state after the report, then queues a quest indicator refresh.
            Player.Instance.UpdateQuestMission( packet.QuestMissionData );
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
        }
    }
    
    public void SendQuestMissionDataPacketHandler( PacketBase recvedPacket )
    {
        GCSendQuestMissionDataPacket packet = recvedPacket as GCSendQuestMissionDataPacket;

        // Replaces the whole quest mission map, then queues a quest indicator refresh.
        Player.Instance.SetQuestMissions( packet.QuestMissionDataMap );
        
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
    }
#endregion

}
