/*
 * Handles server packets for cube rewards, item use and expiry, honor titles, land events, lands,
 * mail, async PvP start and realtime matching, all as methods of the partial SessionOwner
 * MonoBehaviour. Each handler marked with PacketHandlerAttribute receives a PacketBase and casts
 * it with `as` to its concrete GC packet type. Most then branch on ErrorCode: zero applies the
 * result to the Player singleton or pushes UI pages and notifications, and a nonzero code goes to
 * NotifyMgr.AddSystemErrorDialog unless the handler lists it as one to stay silent on. Changes to
 * land and equipment are followed by IndicatorMgr refreshes. The realtime-match handlers share
 * SendRealtimeMatchMatchingCancelPacket, which declines a match by sending a Cancel confirmation
 * to the game server.
 */
using System.Collections.Generic;

using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;
using M2Client;

using UnityEngine;

using M2;
using EquipItem = M2Client.EquipItem;
using LandData = M2Client.LandData;

public partial class SessionOwner : MonoBehaviour {
    /// <summary>
    /// Shows the outcome of using several cube items. On success with Type 0, more than one result
    /// becomes a single combined reward list page, and exactly one result opens a page specific to
    /// its reward type. An empty ResultList matches neither count branch and shows nothing. Any
    /// other Type hands the whole list to the artifact summon cut scene instead.
    /// </summary>
    [PacketHandlerAttribute]
    public void UseManyCubeItemAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCUseManyCubeItemAnsPacket revPacket = recvedPacket as GCUseManyCubeItemAnsPacket;
        if (revPacket.ErrorCode == 0) {
            // A null ResultList is logged and the handler stops, because every later branch either
            // indexes the list or passes it on.
            if (revPacket.ResultList == null) {
                Debug.LogErrorFormat("UseManyCubeItemAnsPacketHandler() Error!! => revPacket.ResultList is null");
                return;
            }

            if (revPacket.Type == 0) {
                // Each result is converted to an IRewardData so that npc, equipment, land and
                // plain item rewards can share one list page.
                if (revPacket.ResultList.Count > 1) {
                    List<IRewardData> rewardList = new List<IRewardData>();
                    List<GCCubeResultAnsPacket> resultList = revPacket.ResultList;
                    for (int ii = 0; ii < resultList.Count; ++ii) {
                        GCCubeResultAnsPacket cubeData = resultList[ii];

                        switch (cubeData.RewardType) {
                            case SytaVia.RewardType.Npc: {
                                    RewardNpcItemData npcItemData = new RewardNpcItemData(cubeData.RewardId, cubeData.RewardAmount, true);
                                    rewardList.Add(npcItemData);
                                } break;
                            case SytaVia.RewardType.Equip: {
                                    RewardEquipItemData equipItemData = new RewardEquipItemData(cubeData.RewardId, cubeData.RewardAmount);
                                    rewardList.Add(equipItemData);
                                } break;
                            case SytaVia.RewardType.Land: {
                                    // Land rewards carry a land table id, so the land's NAME is
                                    // used to find the item table row with the same NAME. For
                                    // example, RewardId 5 gives Land row 5, whose NAME selects an
                                    // Item row, and that row's ID becomes the RewardItemData id
                                    // with the original amount.
                                    Land_Data landData = M2TableDB.Land.GetDataByID((int)cubeData.RewardId);
                                    Item_Data itemData = M2TableDB.Item.GetDataByNAME(landData.NAME);
                                    RewardItemData rewardItemData = new RewardItemData((int)itemData.ID, cubeData.RewardAmount);
                                    rewardList.Add(rewardItemData);
                                } break;
                            default: {
                                    // Any reward type without its own case treats RewardId
                                    // directly as an item table id.
                                    RewardItemData rewardData = new RewardItemData((int)cubeData.RewardId, cubeData.RewardAmount);
                                    rewardList.Add(rewardData);
                                } break;
                        }
                    }

                    GUIHelper.PushItemRewardListPageByCube(rewardList);
                }
                else if (revPacket.ResultList.Count == 1) {
                    // With a single result, a detail page replaces the list: Npc opens the class
                    // info page, Equip opens the artifact reward page and Land opens the land info
                    // popup. Other types fall back to the list page with one entry.
                    GCCubeResultAnsPacket cubeResult = revPacket.ResultList[0];
                    switch (cubeResult.RewardType) {
                        case SytaVia.RewardType.Npc: {
                                // The npc is looked up in Player's npc storage by RewardId, so the
                                // page shows the stored entry rather than data built from the
                                // packet.
                                PageClassInfo.NpcStoragePageData data = new PageClassInfo.NpcStoragePageData(Player.Instance.GetNpcStorageData(cubeResult.RewardId), null);
                                M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, data);
                            }
                            break;
                        case SytaVia.RewardType.Equip: {
                                PageReward.ArtifactEquipPageData data = new PageReward.ArtifactEquipPageData(cubeResult.RewardId);
                                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
                            }
                            break;
                        case SytaVia.RewardType.Land: {
                                // RewardId is cast to int and used to look up the player's own
                                // land record. The first and third page arguments are left null.
                                PageLandInfo.PopupLandInfoRewardData rewardData = new PageLandInfo.PopupLandInfoRewardData(null, Player.Instance.GetLandData((int)cubeResult.RewardId), null);
                                M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, rewardData);
                            }
                            break;
                        default: {
                                List<IRewardData> rewardList = new List<IRewardData>();
                                RewardItemData itemData = new RewardItemData((int)cubeResult.RewardId, cubeResult.RewardAmount);
                                rewardList.Add(itemData);

                                GUIHelper.PushItemRewardListPageByCube(rewardList);
                            } break;
                    }
                }
            }
            else {
                // The cut scene data is queued, and NotifyMgr.UpdateImmedeately is called right
                // after. The single cube result handler and the matching notification use the same
                // add-then-update pair.
                NotifyMgr.Instance.AddNotifyData(new CutSceneArtifactSummon.CutSceneData(revPacket.ResultList));
                NotifyMgr.Instance.UpdateImmedeately();
            }
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    /// <summary>
    /// A single cube result has no type branching: on success it always feeds the packet itself to
    /// the artifact summon cut scene.
    /// </summary>
    [PacketHandlerAttribute]
    public void CubeResultAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCCubeResultAnsPacket revPacket = recvedPacket as GCCubeResultAnsPacket;
        if (revPacket.ErrorCode == 0) {
            NotifyMgr.Instance.AddNotifyData(new CutSceneArtifactSummon.CutSceneData(revPacket));
            NotifyMgr.Instance.UpdateImmedeately();
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void RefreshOperationEventNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCRefreshOperationEventNotifyPacket revPacket = recvedPacket as GCRefreshOperationEventNotifyPacket;

        // The operation event, login bonus and connection time notifications differ only in the
        // InfoTableType under which the server's Sequence is stored in TableDataMgr. None of them
        // checks ErrorCode.
        TableDataMgr.Instance.SetInfoSequence(InfoTableType.OPERATION_EVENT, revPacket.Sequence);
    }

    [PacketHandlerAttribute]
    public void RefreshLoginBonusNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCRefreshLoginBonusNotifyPacket revPacket = recvedPacket as GCRefreshLoginBonusNotifyPacket;

        TableDataMgr.Instance.SetInfoSequence(InfoTableType.LOGIN_BONUS_WEEK, revPacket.Sequence);
    }

    [PacketHandlerAttribute]
    public void RefreshConnectionTimeBonusNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCRefreshConnectionTimeBonusNotifyPacket revPacket = recvedPacket as GCRefreshConnectionTimeBonusNotifyPacket;

        TableDataMgr.Instance.SetInfoSequence(InfoTableType.CONNECTION_TIME, revPacket.Sequence);
    }

    /// <summary>
    /// On success, only items in the CHANGE_NAME category change client state. Result0 becomes the
    /// player name and Result1 the town name. Any other category, or an item id with no category,
    /// changes nothing.
    /// </summary>
    [PacketHandlerAttribute]
    public void UseItemAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCUseItemAnsPacket revPacket = recvedPacket as GCUseItemAnsPacket;
        if (revPacket.ErrorCode == 0) {
            ItemCategory itemCategory = ItemCategory.NONE;
            // When the category lookup fails, the switch is skipped and the success answer is
            // ignored.
            if (GItemHelper.TryGetItemCategoryById(revPacket.ItemId, out itemCategory)) {
                switch (itemCategory) {
                    case ItemCategory.CHANGE_NAME: {
                            Player.Instance.SetName(revPacket.Result0);
                            Player.Instance.SetTownName(revPacket.Result1);
                        }
                        break;
                }
            }
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    /// <summary>
    /// Each id in ExpireItemList is an equip item DB id. The EquipItem is fetched and wrapped in
    /// ExpireEquipItemData for Player's expire list before DeleteItem removes it, so the expire
    /// record is built from the item as it was.
    /// </summary>
    [PacketHandlerAttribute]
    public void ExpireItemListNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCExpireItemListNotifyPacket revPacket = recvedPacket as GCExpireItemListNotifyPacket;
        if (revPacket.ExpireItemList != null) {
            for (int ii = 0; ii < revPacket.ExpireItemList.Count; ++ii) {
                EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(revPacket.ExpireItemList[ii]);
                Item_Data itemData = M2TableDB.Item.GetDataByID(equipItem.ItemTableId);
                Player.Instance.AddItemExpireList(new ExpireEquipItemData(equipItem));
                Player.Instance.DeleteItem(revPacket.ExpireItemList[ii]);
            }
        }

        // 일단 무지성으로 전체 갱신을 해버린다.
        IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
        // These refreshes run even when ExpireItemList is null or empty.
        IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
    }

    [PacketHandlerAttribute]
    public void CheckPeriodItemAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCCheckPeriodItemAnsPacket revPacket = recvedPacket as GCCheckPeriodItemAnsPacket;
        if (revPacket.ErrorCode == 0) {
        }
    }

    /// <summary>
    /// Replaces the title set wholesale. ClearHonorTitle runs first, so any title missing from the
    /// answer is dropped, and a null HonorList leaves the player with no titles. Each entry is
    /// added with its item table id and UTC expire time, passing true where the single-title
    /// notification passes false.
    /// </summary>
    [PacketHandlerAttribute]
    public void HonorTitleListAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCHonorTitleListAnsPacket revPacket = recvedPacket as GCHonorTitleListAnsPacket;
        if (revPacket.ErrorCode == 0) {
            Player.Instance.ClearHonorTitle();

            if (revPacket.HonorList != null) {
                for (int ii = 0; ii < revPacket.HonorList.Count; ++ii) {
                    Player.Instance.AddHonorTitle(
                        revPacket.HonorList[ii].ItemDataTableId,
                        revPacket.HonorList[ii].UtcExpireTime, true);
                }
            }
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void SelectHonorTitleAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCSelectHonorTitleAnsPacket revPacket = recvedPacket as GCSelectHonorTitleAnsPacket;
        if (revPacket.ErrorCode == 0) {
            // Stores the server-confirmed selected title only after success, so a rejected
            // selection leaves the previous title in place.
            Player.Instance.SetUseHonorTitleItemTableId(revPacket.ItemTableId);
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    /// <summary>
    /// Each id in ExpireItemList is removed from Player's titles. A null list removes nothing, and
    /// the error dialog appears only for a nonzero code.
    /// </summary>
    [PacketHandlerAttribute]
    public void CheckHonorTitleExpireAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCCheckHonorTitleExpireAnsPacket revPacket = recvedPacket as GCCheckHonorTitleExpireAnsPacket;
        if (revPacket.ErrorCode == 0) {
            if (revPacket.ExpireItemList != null) {
                for (int ii = 0; ii < revPacket.ExpireItemList.Count; ++ii) {
                    Player.Instance.RemoveHonorTitle(revPacket.ExpireItemList[ii]);
                }
            }
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void HonorTitleNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCHonorTitleNotifyPacket revPacket = recvedPacket as GCHonorTitleNotifyPacket;
        // Adds one title without clearing the others and without checking an error code. The last
        // argument is false here but true in the list load.
        Player.Instance.AddHonorTitle(revPacket.ItemTableId, revPacket.ExpireTime, false);
    }

    #region LandQuest
    [PacketHandlerAttribute]
    public void LandEventNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCLandEventNotifyPacket revPacket = recvedPacket as GCLandEventNotifyPacket;
        // Passes the server's current land event stage straight to Player, with no error code
        // check.
        Player.Instance.UpdateLandEventNotify(revPacket.LandEventStage);
    }

    [PacketHandlerAttribute]
    public void LandEventFinishNotifyPacketHandler(SytaVia.PacketBase recvPacket) {
        GCLandEventFinishNotifyPacket revPacket = recvPacket as GCLandEventFinishNotifyPacket;
        // LandId is cast to M2Int64 for the lookup. If the player holds no land with that id, the
        // notification is ignored.
        LandData landData = Player.Instance.GetLandData((M2Int64)revPacket.LandId);
        if(landData != null) {
            landData.ClearLandEvent();
        }
    }

    [PacketHandlerAttribute]
    public void LandEventOccurInfoNotifyPacketHandler(SytaVia.PacketBase recvPacket) {
        GCLandEventOccurInfoNotifyPacket revPacket = recvPacket as GCLandEventOccurInfoNotifyPacket;
        if(revPacket.LandEventOccurInfo != null) {
            // Nothing happens when the occur info is null. Otherwise each manager is null-checked
            // on its own, so a missing IndicatorMgr does not stop the chat message from updating.
            if (IndicatorMgr.Instance != null) IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUICK_PVP);
            if (ChattingMgr.Instance != null) {
                ChattingMgr.Instance.UpdateLandEventOccurMessage(revPacket.LandEventOccurInfo);
            }
        }
    }

    [PacketHandlerAttribute]
    public void LoadLandEventShareAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCLoadLandEventShareAnsPacket revPacket = recvedPacket as GCLoadLandEventShareAnsPacket;
        if (revPacket.ErrorCode == 0) {
            // The immediate-update flag is cleared before the help list is replaced.
            // NotFoundLandEvent is treated as an expected answer: it shows no dialog and leaves
            // the list untouched.
            Player.Instance.LandEventHelpListImmUpdate = false;
            Player.Instance.UpdateLandEventHelpList(revPacket.LandEventStageList);
        } else if (revPacket.ErrorCode != ContentsErrorCode.NotFoundLandEvent) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void LoadLandEventShareOneAnsPacketHandler(SytaVia.PacketBase recvPacket) {
        GCLoadLandEventShareOneAnsPacket revPacket = recvPacket as GCLoadLandEventShareOneAnsPacket;
        // NotFriendShareLandEvent is handled like success and still updates the help entry for
        // OwnerId. Any other error is dropped without a dialog.
        if (revPacket.ErrorCode == 0 || revPacket.ErrorCode == ContentsErrorCode.NotFriendShareLandEvent) {
            Player.Instance.UpdateLandEventHelp(revPacket.OwnerId,
                revPacket.LandEventSequence, revPacket.LandEventStage);
        }
    }

    [PacketHandlerAttribute]
    public void FriendFinishLandEventNotiPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCFriendFinishLandEventNotiPacket revPacket = recvedPacket as GCFriendFinishLandEventNotiPacket;

        // If the player has land event data, it is cleared once, and the system message is shown
        // either way.
        LandEventData data = Player.Instance.GetLandEventData();
        if (data != null) {
            data.ClearLandOnce();
        }

        string landName = GLandHelper.GetLandName(revPacket.LandTableId);
        // ReplaceJosa runs on the fully formatted text, after the friend name and land name have
        // been inserted.
        string message = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.MESSAGE_LANDEVENTHELP,
            revPacket.FriendName, landName));

        SystemMessageData.Create(message, SystemMessageType.NORMAL).Show();
    }
    #endregion

    #region Land
    [PacketHandlerAttribute]
    public void CreateLandPacketHandler(PacketBase recvedPacket) {
        GCCreateLandPacket revPacket = recvedPacket as GCCreateLandPacket;
        if (revPacket.ErrorCode == 0) {
            // SetCreateLandData must run first, because the land is then looked up by the new
            // LandIndex to set IsCanAskHelp.
            Player.Instance.SetCreateLandData(revPacket.NewLandData);
            // 토지 생성에 성공하면 즉시 토벌 요청을 허용한다.
            Player.Instance.LastRefeshLandHelpTime = TimeUtil.GetCurrentServerLocalDateTime();

            LandData landData = Player.Instance.GetLandData(revPacket.NewLandData.LandIndex);
            landData.IsCanAskHelp = true;

            // Requests a refresh of the MAIN indicator so it reflects the new land.
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void LandUpdatePacketHandler(PacketBase recvedPacket) {
		// This handler is guarded against a missing Player. It also ignores packets with no land
		// data or with a negative LandIndex before touching Player.
		if(Player.Instance == null){
			return;
		}

        GCLandUpdatePacket revPacket = recvedPacket as GCLandUpdatePacket;
        if (revPacket.LandData == null || revPacket.LandData.LandIndex < 0) {
            return;
        }

        Player.Instance.UpdateLand(revPacket);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    [PacketHandlerAttribute]
    public void DeleteLandPacketHandler(PacketBase recvedPacket) {
        GCDeleteLandPacket revPacket = recvedPacket as GCDeleteLandPacket;
        // Deletes the land at Index with no error code check, then refreshes the MAIN indicator.
        Player.Instance.DeleteLandData(revPacket.Index);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    [PacketHandlerAttribute]
    public void TakeLandProductAnsPacketHandler(PacketBase recvedPacket) {
        GCTakeLandProductAnsPacket revPacket = recvedPacket as GCTakeLandProductAnsPacket;
        if (revPacket.ErrorCode == 0) {
            Player.Instance.TakeLandProduct(revPacket);
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
            // The local push for CompleteLandProduct takes the LandDic entry at the packet's
            // Index. That entry is read after TakeLandProduct has applied the packet.
            SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.CompleteLandProduct, Player.Instance.LandDic[revPacket.Index]);
        }
        else if (revPacket.ErrorCode != ContentsErrorCode.ObjectCountFull
            && revPacket.ErrorCode != ContentsErrorCode.ObjectCountFullInMail
            && revPacket.ErrorCode != ContentsErrorCode.ObjectCountFullAddFail
            && revPacket.ErrorCode != ContentsErrorCode.ArtifactIsMaxCount
            && revPacket.ErrorCode != ContentsErrorCode.InventoryCountFull
            && revPacket.ErrorCode != ContentsErrorCode.NpcStorageCountFull
            && revPacket.ErrorCode != ContentsErrorCode.LandCountFull
            && revPacket.ErrorCode != ContentsErrorCode.EquipItemCountFull) {
            // The codes listed above all report that some storage is full (objects, mail,
            // artifacts, inventory, npc storage, lands, equip items), and none of them opens a
            // dialog here. Every other nonzero code does.
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void DisassmbleLandAnsPacketHandler(PacketBase recvedPacket) {
        // On success, the land at LandIndex is deleted. LandDisassembleAnsPacektHandler below
        // casts to the same packet type but, on success, only clears IsCanAskHelp for that land.
        GCDisassmbleLandAnsPacket revPacket = recvedPacket as GCDisassmbleLandAnsPacket;
        if (revPacket.ErrorCode != 0) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
        else {
            Player.Instance.DeleteLandData(revPacket.LandIndex);
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
    }

    [PacketHandlerAttribute]
    public void LoadLandDataAnsPacketHandler(PacketBase recvedPacket) {
        // There is no error code check. The land list is overwritten, the help refresh time is
        // reset, and then help flags are cleared with ClearIsCanHelpAsk before being reapplied.
        GCLoadLandDataAnsPacket revPacket = recvedPacket as GCLoadLandDataAnsPacket;

        // 일단 덮어 씌운다.
        Player.Instance.SetLandDataList(revPacket.LandDataList);

        // 접속할 때 갱신해야한다.
        Player.Instance.LastRefeshLandHelpTime = TimeUtil.GetCurrentServerLocalDateTime();

        // 도우미 요청 가능 리스트
        Player.Instance.ClearIsCanHelpAsk(false);
        // Only indices in HelpReqPossibleLandIndexList get IsCanAskHelp set to true. Indices with
        // no matching land are skipped, and a null list sets nothing.
        if (revPacket.HelpReqPossibleLandIndexList != null) {
            for (int ii = 0; ii < revPacket.HelpReqPossibleLandIndexList.Count; ++ii) {
                LandData landData = Player.Instance.GetLandData(revPacket.HelpReqPossibleLandIndexList[ii]);
                if (landData != null) {
                    landData.IsCanAskHelp = true;
                }
            }
        }
    }

    [PacketHandlerAttribute]
    public void AskHelpLandProduceAnsPacketHandler(PacketBase recvedPacket) {
        GCAskHelpLandProduceAnsPacket revPacket = recvedPacket as GCAskHelpLandProduceAnsPacket;
        if ( revPacket.ErrorCode == 0 ) {
            LandData landData = Player.Instance.GetLandData(revPacket.LandIndex);
            // The server answers whether help can still be asked for this land, and that value
            // replaces the client flag instead of simply setting it to false.
            landData.IsCanAskHelp = revPacket.IsCanAskHelp;
        } else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void LandDetailInfoAnsPacketHandler(SytaVia.PacketBase recvPacket) {
        GCLandDetailInfoAnsPacket revPacket = recvPacket as GCLandDetailInfoAnsPacket;
        // On success, the help flag and the guild-skill harvest bonus are copied onto the land,
        // and a missing land is skipped. Errors are silent here.
        if(revPacket.ErrorCode == 0) {
            LandData landData = Player.Instance.GetLandData(revPacket.LandIndex);
            if(landData != null) {
                landData.IsCanAskHelp = revPacket.CanHelpReq;
                landData.ProduceAmount = revPacket.IncreaseHarvestAmountByGuildSkill;
            }
        }
    }

    [PacketHandlerAttribute]
    public void LandDisassembleAnsPacektHandler(SytaVia.PacketBase recvPacket) {
        GCDisassmbleLandAnsPacket revPacket = recvPacket as GCDisassmbleLandAnsPacket;
        if(revPacket.ErrorCode == 0) {
            LandData landData = Player.Instance.GetLandData(revPacket.LandIndex);
            // Success only clears the land's help flag, leaving the land record in Player.
            landData.IsCanAskHelp = false;
        }
    }
    #endregion

    #region Mail

    [PacketHandlerAttribute]
    public void MailInfoNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCMailInfoNotifyPacket revPacket = recvedPacket as GCMailInfoNotifyPacket;
        // Replaces Player's mail info from the notification with no error check.
        Player.Instance.SetMailInfo(revPacket.MailInfo);
    }

    [PacketHandlerAttribute]
    public void LoadMailAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCLoadMailAnsPacket revPacket = recvedPacket as GCLoadMailAnsPacket;
        if (revPacket.ErrorCode != 0) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
        else {
            // Mails are appended one by one, and per-category counts are set from the Key and
            // Value pairs. Null lists are skipped, but the new-mail flag is still cleared
            // afterward.
            if (revPacket.MailList != null) {
                for (int ii = 0; ii < revPacket.MailList.Count; ++ii) {
                    Player.Instance.AddMail(revPacket.MailList[ii]);
                }
            }

            if (revPacket.CountInfo != null) {
                for (int ii = 0; ii < revPacket.CountInfo.Count; ++ii) {
                    Player.Instance.SetMailCategoryCount(revPacket.CountInfo[ii].Key, revPacket.CountInfo[ii].Value);
                }
            }

            // Clears the flag that SendMailNotifyPacketHandler sets, marking the pending new mail
            // as loaded.
            Player.Instance.SetNewMailReady(false);
        }
    }

    [PacketHandlerAttribute]
    public void ReadMailAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCReadMailAnsPacket revPacket = recvedPacket as GCReadMailAnsPacket;
        if (revPacket.ErrorCode == 0) {
            // A successful read removes the mail from the client list, so read mails are not kept
            // locally.
            Player.Instance.DeleteMail(revPacket.MailId);
        }
        else {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void ReadMailTabAllAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCReadMailTabAllAnsPacket revPacket = recvedPacket as GCReadMailTabAllAnsPacket;
        // Every mail id the server reports as read is deleted. ApllyZeroReadAll shows no dialog
        // and changes nothing.
        if (revPacket.ErrorCode == 0) {
            if (revPacket.MailIdList != null) {
                for (int ii = 0; ii < revPacket.MailIdList.Count; ++ii) {
                    Player.Instance.DeleteMail(revPacket.MailIdList[ii]);
                }
            }
        }
        else if (revPacket.ErrorCode != ContentsErrorCode.ApllyZeroReadAll) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void SendMailNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCSendMailNotifyPacket revPacket = recvedPacket as GCSendMailNotifyPacket;

        // Only a flag is set here. The mails themselves arrive through the load-mail answer, which
        // clears the flag again.
        Player.Instance.SetNewMailReady(true);
    }

    [PacketHandlerAttribute]
    public void DeleteMailNotifyPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCDeleteMailNotifyPacket revPacket = recvedPacket as GCDeleteMailNotifyPacket;
        // Deletes every mail the server lists as removed. A null list deletes nothing.
        if (revPacket.MailIdList != null) {
            for (int ii = 0; ii < revPacket.MailIdList.Count; ++ii) {
                Player.Instance.DeleteMail(revPacket.MailIdList[ii]);
            }
        }
    }
    #endregion

    [PacketHandlerAttribute]
    public void StartAsyncPvpAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        // On success, battle state is prepared in this order: level timer, entry stage data,
        // practice party for StageId, a reset battle room, the opponents' player info, and the
        // stage type derived from StageId. LoadAsyncPvpBattle comes last so that all of this is
        // set when loading begins.
        GCStartAsyncPvpAnsPacket revPacket = recvedPacket as GCStartAsyncPvpAnsPacket;
        if (revPacket.ErrorCode != 0) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
        else {
            GameManager.Instance.ResetLevelTimer();
            GBattleZoneHelper.InitEnterStageData();
            Player.Instance.UpdatePracticePvPPartyData(revPacket.StageId);
            GPvpBattleHelper.ResetBattleRoom();
            GPvpBattleHelper.SettingPvpStage(revPacket.AsyncBattlePlayerInfoList);
            GBattleZoneHelper.SetStageType(GStageHelper.GetStageTypeByStageId(revPacket.StageId));
            WorldMgr.Instance.LoadAsyncPvpBattle();
        }
    }

    #region RealtimeMatch
    [PacketHandlerAttribute]
    public void RealtimeMatchErrorPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCRealtimeMatchErrorPacket revPacket = recvedPacket as GCRealtimeMatchErrorPacket;
        // Any nonzero realtime-match error is surfaced as a system dialog, and a zero code does
        // nothing.
        if (revPacket.ErrorCode != 0) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    /// <summary>
    /// 이걸 받으면 매칭이 완료 된 것으로 간주
    /// 배틀 서버로 전환됨
    /// </summary>
    /// <param name="recvedPacket"></param>
    [PacketHandlerAttribute]
    public void RealtimeMatchCompleteNotiPacketHandler(SytaVia.PacketBase recvedPacket) {
        // The old match state is cleared and the battle room is reset before the room id, slot,
        // team and group are assigned. ConnectBattleServer runs last, with domain, IP, port and
        // auth key, so those fields are in place when the connection starts.
        GCRealtimeMatchCompleteNotiPacket revPacket = recvedPacket as GCRealtimeMatchCompleteNotiPacket;

        // 일단 현재 매칭 상태 초기화
        Player.Instance.SetMatchingType(RealtimeMatchType.None);

        GameManager.Instance.ResetLevelTimer();
        GPvpBattleHelper.RealtimePVPMatchStart = false;
        GPvpBattleHelper.ResetBattleRoom();

        GPvpBattleHelper.BattleRoomId = revPacket.BattleRoomId;
        GPvpBattleHelper.BattleRoomSlotId = revPacket.BattleRoomSlotId;
        GPvpBattleHelper.Team = revPacket.Team;
        GPvpBattleHelper.GroupName = revPacket.GroupName;
        GPvpBattleHelper.ConnectBattleServer(revPacket.BattleServerDomain, revPacket.BattleServerIp, revPacket.BattleServerPort, revPacket.AuthKey);
    }

    [PacketHandlerAttribute]
    public void RealtimeMatchCreatePartyRoomAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        GCRealtimeMatchCreatePartyRoomAnsPacket revPacket = recvedPacket as GCRealtimeMatchCreatePartyRoomAnsPacket;
        // BattleRoomNotFound produces no dialog and a zero code does nothing, while every other
        // code opens an error dialog.
        if(revPacket.ErrorCode == ContentsErrorCode.BattleRoomNotFound) {
            // 가이드 거치지 않고 조로 창설 했을때 발생하는 에러..
            // 서버에서 시나리오에 따라 ScenarioGuardianMail()를 발송해줘야한다.
        } else if (revPacket.ErrorCode != 0) {
            NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
        }
    }

    [PacketHandlerAttribute]
    public void RealtimeMatchRegisterAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
    }

    [PacketHandlerAttribute]
    public void RealtimeMatchRegisterCancelAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        // Nothing happens without a Player or before the user has server data.
        if (Player.Instance == null || !User.Instance.HasServerData) {
            return;
        }

        // Only a party leader sees a message, and only while a matching queue exists. An empty
        // RequesterName, or the player's own name, gives the plain cancel message, and any other
        // requester's name is inserted into the "other" message.
        if (Player.Instance.IsMarkState(ClientMarkState.PartyLeader)) {
            GCRealtimeMatchRegisterCancelAnsPacket revPacket = recvedPacket as GCRealtimeMatchRegisterCancelAnsPacket;
            if ((string.IsNullOrEmpty(revPacket.RequesterName) || Player.Instance.Name == revPacket.RequesterName)) {
                if (Player.Instance.HasMatchingQueue()) {
                    // 파티 리더가 이미 대전 상대를 찾은 상태에서 대전 기회를 놓쳤을 때
                    SystemMessageData.Create(M2StrID.REALTIME_BATTLE_MATCHING_CANCEL_1, SystemMessageType.NORMAL).Show(true);
                }
            } else {
                if (Player.Instance.HasMatchingQueue()) {
                    // 대기 파티장이 이미 상대를 찾을 파티를 발견했으나 선공 파티장이 시간 초과로 매치 수락 과정이 시간 초과되었다.
                    SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.REALTIME_BATTLE_MATCHING_CANCEL_OTHER, revPacket.RequesterName), SystemMessageType.NORMAL).Show(true);
                }
            }
        }

        // Matching state is cleared for every player who passes the guard, leader or not.
        Player.Instance.SetMatchingType(RealtimeMatchType.None);
    }

    [PacketHandlerAttribute]
    public void RealtimeMatchConfirmMatchingAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
        // On success, a Start confirmation keeps the current matching type and any other type
        // clears it. The invite popup is hidden in both cases.
        GCRealtimeMatchConfirmMatchingAnsPacket revPacket = recvedPacket as GCRealtimeMatchConfirmMatchingAnsPacket;
        if (revPacket.ErrorCode == 0) {
            if (revPacket.Type != RealTimeConfirmType.Start) { // 매칭 수락을 하니 서버에서 START타입으로 매칭을 시작시켜준다. 이후 셋팅은 이를 통해서 셋팅
                Player.Instance.SetMatchingType(RealtimeMatchType.None);
            }

            EventInviteMgr.Instance.Hide();
        }
        else {
            // 매치 상태에 매치 수락취소가 아닌 매치 서치를 또 호출하면 팝업을 갱신해선 안된다.
            if (revPacket.ErrorCode == ContentsErrorCode.RealTimePvpMatchAcceptNotReady) {
                // EventInvitAccept 클릭에 대한 응답이 늦게올 수 있으나 MatchSearch로 매치된경우 
            }
            else {
                NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
            }
        }
    }

	[PacketHandlerAttribute]
	public void GuildWarInvitationAcceptAnsPacketHandler(SytaVia.PacketBase recvedPacket) {
		// Uses the same success and error handling as the match confirmation, including silently
		// ignoring RealTimePvpMatchAcceptNotReady.
		GCGuildWarInvitationAcceptAnsPacket revPacket = recvedPacket as GCGuildWarInvitationAcceptAnsPacket;
		if (revPacket.ErrorCode == 0) {
			EventInviteMgr.Instance.Hide();
		} else {
			// 매치 상태에 매치 수락취소가 아닌 매치 서치를 또 호출하면 팝업을 갱신해선 안된다.
			if (revPacket.ErrorCode == ContentsErrorCode.RealTimePvpMatchAcceptNotReady) {
				// EventInvitAccept 클릭에 대한 응답이 늦게올 수 있으나 MatchSearch로 매치된경우 
			}
			else {
				NotifyMgr.Instance.AddSystemErrorDialog(revPacket.ErrorCode);
			}
		}
    }

    [PacketHandlerAttribute]
    public void RealtimeMatchMatchingNotiPacketHandler(SytaVia.PacketBase recvedPacket) {
        // The match is declined at once if a match confirm page is already open or if the stage is
        // BattleZone_Enter or BattleZone_High. Both exits return before any matching state is
        // stored.
        GCRealtimeMatchMatchingNotiPacket revPacket = recvedPacket as GCRealtimeMatchMatchingNotiPacket;

        if (M2.UI.IsExistsPageKind(UIPageKind.Page_RealTimePvpMatchConfirm)) {
            SendRealtimeMatchMatchingCancelPacket();
            return;
        }

        // 배틀존 진입중이거나 배틀존 진입했을 때
        if (GBattleZoneHelper.StageType == StageType.BattleZone_Enter || GBattleZoneHelper.StageType == StageType.BattleZone_High) {
            SendRealtimeMatchMatchingCancelPacket();
            return;
        }

        RealtimeMatchType matchType = revPacket.RealtimeMatchType;
        // The type and time are stored before the tutorial check, so the tutorial branch sends its
        // cancel after they are already set.
        Player.Instance.SetMatchingType(matchType);
        Player.Instance.SetMatchingTime(revPacket.MatchingTime);

        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial()) {
            // 메치를 바로 취소해 버리는 상황임.
            SendRealtimeMatchMatchingCancelPacket();
        } else {
            // Outside a tutorial, the matching popup data carries the server's MatchingTime and
            // the Pvp battle type and is processed immediately.
            SystemRealTimePVPMatchingData data = new SystemRealTimePVPMatchingData(revPacket.MatchingTime, MatchingBattleType.Pvp);
            NotifyMgr.Instance.AddNotifyData(data);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    /// <summary>
    /// Declines a pending match by sending a confirm-matching request of type Cancel. It is used by
    /// all three early exits of the matching notification.
    /// </summary>
    private void SendRealtimeMatchMatchingCancelPacket() {
        CGRealtimeMatchConfirmMatchingReqPacket sendPacket = new CGRealtimeMatchConfirmMatchingReqPacket();
        sendPacket.Type = RealTimeConfirmType.Cancel;
        M2Network.GGameServer.Instance.Send(sendPacket);
    }
    #endregion
}
