/*
 * Applies the game server's answers and notifications about town buildings, town sets, town level
 * and trade to the Player and User singletons, and processes the login answer. Most building
 * answer handlers first pass their error code to CheckErrorCodeBuildingRestore; on a
 * restore-related or UNKNOWN code it shows a dialog, sends a building refresh request and makes
 * the handler return. The answer to that request is applied by
 * RefreashBuildingDataAnsPacketHandler. Success paths copy packet data into Player.Instance and
 * register or unregister CompleteBuildingSearch local pushes by building state, while other errors
 * become system error dialogs. The login handler stores session data and server settings, queues a
 * series of data requests and then starts the game, or routes to PC creation, the tutorial or the
 * title screen depending on the error code.
 */
using UnityEngine;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using M2Share;

using SytaVia;
using M2Network;
using M2Client;
using PcData = M2Client.PcData;



public partial class SessionOwner : MonoBehaviour
{
	/// <summary>
	/// Applies a finished build or level-up: it records the new level, may grant town EXP, shows
	/// level-up descriptions, stores the building and may restart its production timer.
	/// </summary>
	public void EndBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		// The handler expects only GCEndBuildingAnsPacket to be routed here, because the as cast
		// yields null for any other packet type.
		M2Share.Packet.CGPacket.GCEndBuildingAnsPacket endBuildingAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCEndBuildingAnsPacket;

		// A true result means the error dialog and the refresh request have already been issued,
		// so nothing from this packet is applied to Player.
		if (CheckErrorCodeBuildingRestore(endBuildingAnsPacket.ErrorCode))
		{
			return;
		}

		if (endBuildingAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
			//변경 전 이전 Level 
			short val = endBuildingAnsPacket.BuildingData.Level;
			// Stays null for a level-1 building, so ShowDescription_LevelUp_System then receives
			// no previous-level row.
			Building_Level_Data preTableData = null;
			Building_Data building_Data = M2TableDB.Building.GetDataByID(endBuildingAnsPacket.BuildingData.BuildingTableId);
			// For example, a building now at level 3 loads the level-2 row as preTableData.
			if (val > 1)
			{
				//현재 레벨이 1 초과인 경우 이전 레벨 테이블 데이터 가져오기
				preTableData = GBuildingHelper.GetBuildingLevelTableData(building_Data.NAME, (int)val - 1);
			}

            // Records the new level under the building's table id. It passes false, whereas the
            // bulk MaxBuildingLevelNotifyPacketHandler passes true.
            Player.Instance.SetMaxBuildingLevelMap(endBuildingAnsPacket.BuildingData.BuildingTableId, val, false);

            Building_Level_Data tableData = GBuildingHelper.GetBuildingLevelTableData(building_Data.NAME, val);
            // The reward path runs only when the level row was found with a positive ID.
            if(tableData.ID > 0)
            {
                // This check runs after SetMaxBuildingLevelMap has already recorded the new level.
                if (Player.Instance.IsBuildingLevelUpReward(endBuildingAnsPacket.BuildingData.BuildingTableId, val))
                {
					// Town_EXP_Acquire 보상 처리
					int townExpValue = VipSystem.Instance.GetVipPowerAppliedValue(VIPPowerType.TOWN_EXP_ACQUIRE, tableData.TOWN_EXP_ACQUIRE);

					string townExpMessage = null;
					// A VIP bonus changes the value. For example, a table value of 100 that VIP
					// raises to 120 is shown as "[RRGGBBAA]120[-]" in the buff text colour, while
					// an unchanged value is inserted plainly.
					if(townExpValue != tableData.TOWN_EXP_ACQUIRE)
					{
						string vipColorA = UnityEngine.ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);

						string value = string.Format("[{0}]{1}[-]", vipColorA, townExpValue);
						townExpMessage = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_ACQUIRE_TOWN_EXP, value);

					} else {
						townExpMessage = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_ACQUIRE_TOWN_EXP, tableData.TOWN_EXP_ACQUIRE);
					}
					
					SystemMessageData.Create(townExpMessage, SystemMessageType.NORMAL).Show(false);

				}
            }
            
			// Called twice with the same previous row, current row and level, differing only in
			// the last argument (0, then 1).
			GBuildingHelper.ShowDescription_LevelUp_System(preTableData, tableData, endBuildingAnsPacket.BuildingData.Level, 0);
			GBuildingHelper.ShowDescription_LevelUp_System(preTableData, tableData, endBuildingAnsPacket.BuildingData.Level, 1);
            
            // The building data is stored before the production check, which reads only the
            // packet's category and the level.
            Player.Instance.SetBuildingData(endBuildingAnsPacket.BuildingData);
            // The production timer is reset to the server's UtcTime only when this category can
            // produce at the new level.
            if (GBuildingHelper.IsBuildingProduceEnable(endBuildingAnsPacket.BuildingData.Category, val) == true)
            {
                Player.Instance.SetBuildingProduceTime(endBuildingAnsPacket.BuildingData.Category, endBuildingAnsPacket.UtcTime);
            }
        }
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(endBuildingAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// On success nothing is done here, because the result also arrives through the building data
	/// event; only failures are handled.
	/// </summary>
	public void MakeProductAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCMakeProductAnsPacket makeProductAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCMakeProductAnsPacket;

		if (CheckErrorCodeBuildingRestore(makeProductAnsPacket.ErrorCode))
		{
			return;
		}

		if (makeProductAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
			// 빌딩 데이터 이벤트와 중복하여 중복으로 응답 받음
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(makeProductAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// Value1 is a land index. If no land exists at that index, the notice is logged and dropped.
	/// LAND_BLESS queues a message naming the sender, ClearNaturePromote overwrites the land's
	/// completion time, and other help types are ignored.
	/// </summary>
	public void NotifyHelpAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket notiHelpAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket;

		M2Client.LandData landData = Player.Instance.GetLandData(notiHelpAnsPacket.Value1);

		if (landData == null)
		{
			Debug.LogErrorFormat("GCNotifyHelpAnsPacket Land Index({0}) Error - Not exist", notiHelpAnsPacket.Value1);
			return;
		}

		if (notiHelpAnsPacket.Type == HelpType.LAND_BLESS)
		{
			string messageStr = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_LAND_BLESS, notiHelpAnsPacket.Name);

			SystemMessageData newSysdeomMessageData = new SystemMessageData(messageStr, NotifyType.SYSTEM_MESSAGE);
			NotifyMgr.Instance.AddNotifyData(newSysdeomMessageData);
		}
		else if (notiHelpAnsPacket.Type == HelpType.ClearNaturePromote)
		{
			// Replaces the local completion time with the server's ValueTime instead of shortening
			// the stored time by a local amount.
			landData.ProduceCompleteTime = notiHelpAnsPacket.ValueTime;
		}
	}

	/// <summary>
	/// Login bonus data is replaced only when LoginBonusData is present. The two week lists are
	/// passed along as received.
	/// </summary>
	public void DailyUpdateAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket dailyUpdateAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket;

		if (dailyUpdateAnsPacket.LoginBonusData != null)
		{
			Player.Instance.SetLoginBonusData(dailyUpdateAnsPacket.LoginBonusData, dailyUpdateAnsPacket.LoginBonusWeekData, dailyUpdateAnsPacket.AdditionalLoginBonusWeekData);
		}
	}

	/// <summary>
	/// When the town set id really changes, this closes the world map and, if the player is in a
	/// Town, reloads the town and reopens the town map. If the id is unchanged, only the id is
	/// stored again.
	/// </summary>
	public void ChangeTownSetAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCChangeTownSetAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCChangeTownSetAnsPacket;

		if (CheckErrorCodeBuildingRestore(ansPacket.ErrorCode))
		{
			return;
		}

		if (ansPacket.ErrorCode == ContentsErrorCode.Success)
		{
			if (Player.Instance.TownSetId != ansPacket.TownSetId)
			{
				// The new id is stored before the town reload begins, so the reload works with the
				// new set.
				Player.Instance.SetTownSetId(ansPacket.TownSetId);

				WorldMapController.Instance.SetWorldMapActive(false);

				// 변경 후 도시로 이동
				if (WorldMgr.Instance.CurrentTownType == TownType.Town)
				{
					// The lambda is handed to the town page data. It pushes the town map page in
					// BUILDING_SELECT state with Page_Decoratoin as its second argument.
					WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(()=>{
							
						// 변경 후 도시꾸미기 페이지 푸쉬 함.
						M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData(PageTownMapController.StateType.BUILDING_SELECT, UIPageKind.Page_Decoratoin));

					}));
				}
			}
			else
			{
				// Same id as before, so no reload is needed; the value is written again unchanged.
				Player.Instance.SetTownSetId(ansPacket.TownSetId);
			}
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode);
		}
	}

	/// <summary>
	/// A successful move changes nothing here; only error dialogs are raised.
	/// </summary>
	public void MoveBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket;

		if (CheckErrorCodeBuildingRestore(ansPacket.ErrorCode))
		{
			return;
		}

		if (ansPacket.ErrorCode != ContentsErrorCode.Success)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode);
		}
	}

	/// <summary>
	/// Applies a town level/EXP update and, when the packet flags a level-up, queues the level-up
	/// cutscene and reports the event to tracking and the SDK.
	/// </summary>
	public void TownLevelInfoNotifyPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCTownLevelInfoNotifyPacket infoNotifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCTownLevelInfoNotifyPacket;
		
		// This is the table row for the level in the packet, which is the new level on a level-up.
		Town_Level_Data tableData = M2TableDB.Town_Level.GetDataByLEVEL(infoNotifyPacket.Level);

		PcData pcData = Player.Instance.GetPcData();

		// Read before UpdateTownInfo, so it holds the town level Player had before this packet was
		// applied. The cutscene data receives this value.
		int Level = Player.Instance.TownLevel;
		
		// The deltas must be taken before pcData is overwritten below. For example, MaxAp 20 and
		// table MAX_AP 25 give 5 new spots; both deltas are 0 when the limits did not change.
		int addOpenSpotCount = tableData.MAX_AP - pcData.MaxAp;
		int addOpenInvenCount = tableData.MAX_INVENTORY - pcData.InventoryMaxCount;
		string rewardStr = tableData.EFFECT;
		int rewardValue = tableData.EFFECT_VALUE;

		Player.Instance.UpdateTownInfo(infoNotifyPacket.Level, infoNotifyPacket.Exp);

		// AP 등의 저장은 CG 패킷이전에 해야하므로 한다음 NotiParam을 넘긴다.
		pcData.MaxAp = tableData.MAX_AP;
		// The table value is narrowed to short to fit InventoryMaxCount.
		pcData.InventoryMaxCount = (short)tableData.MAX_INVENTORY;

		// Town info and the AP/inventory limits are updated on every notify; only the effects
		// below depend on LevelUp.
		if (infoNotifyPacket.LevelUp == true)
		{
			M2Client.TownLevelUpData townLevelUpData = new M2Client.TownLevelUpData(Level, addOpenSpotCount, addOpenInvenCount, rewardStr, rewardValue, tableData.AP_RECOVERY, Player.Instance);
			NotifyMgr.Instance.AddNotifyData(new CutSceneTownLevelUp.CutSceneData(townLevelUpData));

			// Trcaking
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.TOWN_LEVEL, null);

			SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.TOWN_LEVELUP);
			// Passes the pre-update level captured above together with TownLevel read after
			// UpdateTownInfo.
			SDKBinderManager.Instance.CurrentBinder.GameAccountLevelUp(Level, Player.Instance.TownLevel, Player.Instance.VipLevel);

			// Flags the package shop indicator for a refresh after the level change.
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PACKAGE_SHOP);
		}
	}

	/// <summary>
	/// A successful colour change changes nothing here; only error dialogs are raised.
	/// </summary>
	public void ChangeBuildingColorAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket colorAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket;

		if (CheckErrorCodeBuildingRestore(colorAnsPacket.ErrorCode))
		{
			return;
		}

		if (colorAnsPacket.ErrorCode != ContentsErrorCode.Success)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(colorAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// This is the restore answer itself, so it skips CheckErrorCodeBuildingRestore. It stores each
	/// returned building and compares the shield expiry with the stored one before overwriting it.
	/// </summary>
	public void EndRestoreBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCEndRestoreBuildingAnsPacket endReStoreAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCEndRestoreBuildingAnsPacket;

		if (endReStoreAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
			if (endReStoreAnsPacket.BuildingDatas != null)
			{
				// Every listed building is stored, but only RestoreComplete ones get a
				// CompleteBuildingSearch local push. Other states leave existing pushes as they
				// are.
				for (int localCount = 0; localCount < endReStoreAnsPacket.BuildingDatas.Count; localCount++)
				{
					SytaVia.BuildingDataBase data = endReStoreAnsPacket.BuildingDatas[localCount];
					Player.Instance.SetBuildingData(data);

					if (data.State == BuildingState.RestoreComplete)
					{
						SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.CompleteBuildingSearch, data);
					}
				}

				// Shown once after the loop whenever the list is non-null, including an empty
				// list.
				SystemMessageData.Create(M2Util.OutputString(M2StrID.TOWN_RESTORE_BUILDING), SystemMessageType.NORMAL).Show(false);
			}

			// This comparison must come before SetShieldExpireTime; otherwise the values would
			// always be equal and the shield message would never show.
			if (Player.Instance.TownShieldExpireTime != endReStoreAnsPacket.ShieldExpireUtcTime)
			{
				SystemMessageData.Create(M2Util.OutputString(M2StrID.TOWN_SHIELD_START), SystemMessageType.NORMAL).Show(false);
			}

			Player.Instance.SetShieldExpireTime(endReStoreAnsPacket.ShieldExpireUtcTime);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(endReStoreAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// A null TownData is ignored. Otherwise the town is stored and the building search local
	/// pushes are rebuilt from the same data.
	/// </summary>
	public void SyncTownNotifyPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCSyncTownNotifyPacket syncTownNotifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCSyncTownNotifyPacket;

		if (syncTownNotifyPacket.TownData != null)
		{
			Player.Instance.SetTownData(syncTownNotifyPacket.TownData);
			SDKBinderManager.Instance.UpdateBuildingSearchLocalPush(syncTownNotifyPacket.TownData);
		}
	}
	
	/// <summary>
	/// On success, stores the remaining trade count, the rate id and the quotation expiry.
	/// </summary>
	public void TraderQuotationAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket quotationAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket;
		
		if (CheckErrorCodeBuildingRestore(quotationAnsPacket.ErrorCode))
		{
			return;
		}

        if (quotationAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
            Player.Instance.SetTradeQuotationData(quotationAnsPacket.RemainTrade, quotationAnsPacket.TradeRateId, quotationAnsPacket.ExpiredTime);
        }
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(quotationAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// On success, updates the trade count and its expiry from the packet.
	/// </summary>
	public void SellProductAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCSellProductAnsPacket sellProAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCSellProductAnsPacket;

		if (CheckErrorCodeBuildingRestore(sellProAnsPacket.ErrorCode))
		{
			return;
		}

		if (sellProAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
			Player.Instance.SetUpdateTradeCount(sellProAnsPacket.ExpiredTime, sellProAnsPacket.RemainTrade);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(sellProAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// Stores one pushed building and syncs its local push: RestoreComplete registers a push,
	/// Normal removes it, and any other state leaves it unchanged.
	/// </summary>
	public void BuildingNotifyPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCBuildingNotifyPacket notifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCBuildingNotifyPacket;
		if (notifyPacket.BuildingDataBase == null)
		{
			return;
		}

		SytaVia.BuildingDataBase buildingData = notifyPacket.BuildingDataBase;

		Player.Instance.SetBuildingData(buildingData);
		if (notifyPacket.BuildingDataBase.State == BuildingState.RestoreComplete)
		{
            SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.CompleteBuildingSearch, buildingData);
		}
		else
		if (notifyPacket.BuildingDataBase.State == BuildingState.Normal)
		{
			SDKBinderManager.Instance.UnregisterLocalPush(LocalPushType.CompleteBuildingSearch, buildingData);
		}
	}

	/// <summary>
	/// Returns true for restore-completed, restore-in-progress and UNKNOWN codes after showing the
	/// dialog and requesting fresh data, so callers can stop. Any other code, including Success,
	/// returns false with no side effects.
	/// </summary>
	private bool CheckErrorCodeBuildingRestore(ContentsErrorCode errorcode)
	{
		if (errorcode == ContentsErrorCode.Buildingdata_restore_completed ||
			errorcode == ContentsErrorCode.Buildingdata_restore_inprogress ||
			errorcode == ContentsErrorCode.UNKNOWN)
		{
			// 팝업노출
			NotifyMgr.Instance.AddSystemErrorDialog(errorcode);

			// 서버 로딩시 복구를 진행하지 않고 로딩을 해버리므로 수정된 최신 데이터가 아닐 가능성이 있다
			// 패킷 서버로 요청
			M2Share.Packet.CGPacket.CGRefreashBuildingDataReqPacket refreashDataReq = new M2Share.Packet.CGPacket.CGRefreashBuildingDataReqPacket();
			// Sent without a callback; the GCRefreashBuildingDataAnsPacket answer is applied by
			// RefreashBuildingDataAnsPacketHandler.
			M2Network.GGameServer.Instance.Send(refreashDataReq);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Overwrites each returned building and syncs its local push with the same state rules as
	/// BuildingNotifyPacketHandler. Buildings missing from the list keep their current local data.
	/// </summary>
	public void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket refreashDataAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket;

		if (refreashDataAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{			
			if (refreashDataAnsPacket.BuildingList != null)
			{
				for (int localCount = 0; localCount < refreashDataAnsPacket.BuildingList.Count; localCount++)
				{
					SytaVia.BuildingDataBase data = refreashDataAnsPacket.BuildingList[localCount];
					Player.Instance.SetBuildingData(data);

					if (data.State == BuildingState.RestoreComplete)
					{
						SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.CompleteBuildingSearch, data);
					}
					else
					if (data.State == BuildingState.Normal)
					{
						SDKBinderManager.Instance.UnregisterLocalPush(LocalPushType.CompleteBuildingSearch, data);
					}
				}			
			}
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(refreashDataAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// A successful greeting update changes nothing here; only error dialogs are raised.
	/// </summary>
	public void UpdateGreetingMessageAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCUpdateGreetingMessageAnsPacket updateGrtAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCUpdateGreetingMessageAnsPacket;

		if (updateGrtAnsPacket.ErrorCode != ContentsErrorCode.Success)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(updateGrtAnsPacket.ErrorCode);
		}
	}

	/// <summary>
	/// On success, search state is closed before the building at SiteIndex is removed.
	/// </summary>
	public void SellBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCSellBuildingAnsPacket sellBuildingAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCSellBuildingAnsPacket;

		if (CheckErrorCodeBuildingRestore(sellBuildingAnsPacket.ErrorCode))
		{
			return;
		}

		if (sellBuildingAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
			// EndSearch receives the whole packet while the building at SiteIndex is still stored
			// in Player.
			Player.Instance.EndSearch(sellBuildingAnsPacket);
			Player.Instance.RemoveBuildingData(sellBuildingAnsPacket.SiteIndex);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(sellBuildingAnsPacket.ErrorCode);
		}
	}
	
	/// <summary>
	/// Converts the notify into an InvenTownSetInfo with table id, period type and expiry, and adds
	/// it to the owned town sets.
	/// </summary>
	public void NewTownSetNotifyPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCNewTownSetNotifyPacket newTownNotifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCNewTownSetNotifyPacket;

		SytaVia.InvenTownSetInfo invenTownSetInfo = new SytaVia.InvenTownSetInfo();
		invenTownSetInfo.TableId = newTownNotifyPacket.TownSetId;
		invenTownSetInfo.PeriodType = newTownNotifyPacket.PeriodType;
        invenTownSetInfo.ExpireTime = newTownNotifyPacket.ExpireTime;
        Player.Instance.AddTownInfo(invenTownSetInfo);
	}
			
	public void GenerateNotifyPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCGenerateNotifyPacket generateNotifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCGenerateNotifyPacket;

		// This handler checks the cast result for null, so a packet of the wrong type is ignored
		// here.
		if (generateNotifyPacket == null)
		{
			return;
		}

        // Passes the whole generate map instead of setting one category at a time.
        Player.Instance.SetBuildingProduceTime(generateNotifyPacket.GenerateMap);
	}
	
	/// <summary>
	/// On success, restarts the harvested category's production timer at the server's UtcTime.
	/// </summary>
	public void HarvestMineAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCHarvestMineAnsPacket harvestMineAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCHarvestMineAnsPacket;

		if (CheckErrorCodeBuildingRestore(harvestMineAnsPacket.ErrorCode))
		{
			return;
		}

		if (harvestMineAnsPacket.ErrorCode == ContentsErrorCode.Success)
		{
            Player.Instance.SetBuildingProduceTime(harvestMineAnsPacket.Category, harvestMineAnsPacket.UtcTime);
        }
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(harvestMineAnsPacket.ErrorCode);
		}
	}
		
	/// <summary>
	/// Bulk-loads max building levels, whose keys fill the table-id position also used in
	/// EndBuildingAnsPacketHandler. It separately loads the free instant search usage; either list
	/// may be null and is then skipped.
	/// </summary>
	public void MaxBuildingLevelNotifyPacketHandler(PacketBase recvedPacket)
	{	
		M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket notifyPacket = recvedPacket as M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket;

		if (notifyPacket.MaxBuildingLevelList != null)
		{
			for (int idx = 0; idx < notifyPacket.MaxBuildingLevelList.Count; idx++)
			{
				int keyVal;
				short valueVal;

				keyVal = notifyPacket.MaxBuildingLevelList[idx].Key;
				valueVal = notifyPacket.MaxBuildingLevelList[idx].Value;

                // Passes true here, unlike the false passed for a single building's level-up.
                Player.Instance.SetMaxBuildingLevelMap(keyVal, valueVal, true);
			}
		}

        if (notifyPacket.InstantSearchUsedList != null)
        {
            Player.Instance.SetBuildingInstantSearchFree(notifyPacket.InstantSearchUsedList);
		}
	}

	/// <summary>
	/// TownSetIdList is read without a null check. An id with no owned town set info is skipped; a
	/// known one is queued as expired and then removed.
	/// </summary>
	public void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCExpiredTownSetNotiPacket notiPacket = recvedPacket as M2Share.Packet.CGPacket.GCExpiredTownSetNotiPacket;

		for(int i = 0; i < notiPacket.TownSetIdList.Count; i++)
		{
			SytaVia.InvenTownSetInfo InvenTownSetInfo = Player.Instance.GetTownSetInfoData(notiPacket.TownSetIdList[i]);

			if(InvenTownSetInfo != null)
			{	
				// The expire record is created from the stored info's TableId before the info is
				// removed, because afterwards it can no longer be looked up.
				Player.Instance.AddTownExpireList(new ExpireTownData(InvenTownSetInfo.TableId));
				Player.Instance.RemoveTownInfo(notiPacket.TownSetIdList[i]);
			}
		}
	}

	/// <summary>
	/// Lobby connections are dropped first on every outcome. RestrictToConnect is cleared at the
	/// end on every branch as well.
	/// </summary>
	public void LoginAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Network.GLobbyServer.DisconnectAll();

		M2Share.Packet.CGPacket.GCLoginAnsPacket loginAnsPacket = recvedPacket as M2Share.Packet.CGPacket.GCLoginAnsPacket;
		
		// InvalidClientVersion still loads the game; its dialog is queued before loading
		// continues.
		if (loginAnsPacket.ErrorCode == ContentsErrorCode.Success || loginAnsPacket.ErrorCode == ContentsErrorCode.InvalidClientVersion)
		{
			// 버전 실패일 경우 팝업 노출 후에도 로딩 진행
			if (loginAnsPacket.ErrorCode == ContentsErrorCode.InvalidClientVersion)
			{
				NotifyMgr.Instance.AddSystemErrorDialog(loginAnsPacket.ErrorCode);
			}

			// Server user data and group name come first; the key and reconnect OTP follow and are
			// kept in User for later connections.
			User.Instance.SetServerData(loginAnsPacket.UserData, loginAnsPacket.GroupName);
			User.Instance.SetVendorId(loginAnsPacket.VendorId);
			
			User.Instance.Key = loginAnsPacket.Key;
			User.Instance.ReconnectOtp = loginAnsPacket.ReconnectOtp;

			// 로그인에 성공했다면 다음에 접속했을 때 바로 게임에 접속할 수 있게 시스템 데이터를 저장한다.
			User.Instance.SaveSystemData(SDKBinderManager.Instance.MachineId);

			// Login bonus data is taken from the login answer here; DailyUpdateAnsPacketHandler
			// replaces it later.
			Player.Instance.SetLoginBonusData(loginAnsPacket.LoginBonusData, loginAnsPacket.LoginBonusWeekData, loginAnsPacket.AdditionalLoginBonusWeekData);
			Player.Instance.InitBuildingSearchInstantCost();

			//  2015-10-12, 게임 서버 설정 정보
			M2GameConfigInfo.SetConfigInfo(loginAnsPacket.ChangedGameConfig);

            // Server time and the GMT offset are set before any later step that may compare times.
            TimeUtil.SetStandardServerTime(loginAnsPacket.StandardTime, true);

			// gmt 시간 설정
            TimeUtil.SetServerGMT(loginAnsPacket.UtcGapHour);

			// 2015-10-12, 게임서버 설정 정보
			Player.Instance.SetEndReturnPlayerCheckTime(loginAnsPacket.EndReturnPlayerCheckTime);
			// Return-player and new-player check times both come from the login answer.
			Player.Instance.SetNewPlayerCheckTime(loginAnsPacket.NewPlayerCheckTime);

			// 타운에서 마지막으로 획득한 아이템 시간 갱신
			Player.Instance.UpdateLastBoastItemTime();

			// SDK login success is signalled before local pushes are cleaned up and user data is
			// submitted.
			SDKBinderManager.Instance.OnLoginSuccess();

			// 로컬푸쉬 복구 종료 갱신
			SDKBinderManager.Instance.ClearRestoreBuildingLocalPush(loginAnsPacket.UserData.TownData);
			// 배틀 복귀
			SDKBinderManager.Instance.UnregisterLocalPush(LocalPushType.EndOfflineBattle);

			SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.LOGIN);			
			// Reports the server code, vendor id, user id, player name, highest PC class level and
			// VIP level to the current SDK binder.
			SDKBinderManager.Instance.CurrentBinder.GameAccountLogin(User.Instance.ServerCode, User.Instance.GetVendorId(), User.Instance.Id, Player.Instance.Name, Player.Instance.GetHighestPcClassLevel(), Player.Instance.VipLevel);

			// 로비 이후 로딩할 데이터 연달아 요청
			M2Share.Packet.CGPacket.CGLoginDataReqPacket loginDataReqPacket = new M2Share.Packet.CGPacket.CGLoginDataReqPacket();
			// Carries the client's integer revision with the login data request.
			loginDataReqPacket.Revision = AppConfig.IntRevision;

			// This is the only request in this handler that is sent with the HandlePacket
			// callback; the requests that follow are sent without one.
			M2Network.GGameServer.Instance.Send(loginDataReqPacket, HandlePacket);

			// 퀘스트 정보 요청
			M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket loginQuestDataReqPacket = new M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket();
			M2Network.GGameServer.Instance.Send(loginQuestDataReqPacket);

			// 자산정보 요청
			M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket loginAssetDataReqPacket = new M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket();
			M2Network.GGameServer.Instance.Send(loginAssetDataReqPacket);

			// 업적 서브타입 수량 갱신 요청
			M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket achievementObjectiveCountReqPacket = new M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket();
			// Asks only for counts of the AchieveCategoryComplete objective type.
			achievementObjectiveCountReqPacket.Types = new HashSet<QuestObjectiveType>();
			achievementObjectiveCountReqPacket.Types.Add(QuestObjectiveType.AchieveCategoryComplete);

			M2Network.GGameServer.Instance.Send(achievementObjectiveCountReqPacket);

			//우편리스트
			CGLoadMailReqPacket loadMailReqPacket = null;

			// Mail is requested with one packet per tab: Normal, POST and SYSTEM.
			loadMailReqPacket = new CGLoadMailReqPacket();
			loadMailReqPacket.Category = MailTabCategory.Normal;
			M2Network.GGameServer.Instance.Send(loadMailReqPacket);

			loadMailReqPacket = new CGLoadMailReqPacket();
			loadMailReqPacket.Category = MailTabCategory.POST;
			M2Network.GGameServer.Instance.Send(loadMailReqPacket);

			loadMailReqPacket = new CGLoadMailReqPacket();
			loadMailReqPacket.Category = MailTabCategory.SYSTEM;
			M2Network.GGameServer.Instance.Send(loadMailReqPacket);

			// 어비스 정보 갱신 요청
			M2Share.Packet.CGPacket.CGAbyssalInfoReqPacket abyssalInfoReqPacket = new M2Share.Packet.CGPacket.CGAbyssalInfoReqPacket();
			M2Network.GGameServer.Instance.Send(abyssalInfoReqPacket);

			// 연계 퀘스트 리워드 여부 요청
			M2Share.Packet.CGPacket.CGUpdateQuestConnectRewardReqPacket updateQuestConnectRewardReqPacket = new M2Share.Packet.CGPacket.CGUpdateQuestConnectRewardReqPacket();
			M2Network.GGameServer.Instance.Send(updateQuestConnectRewardReqPacket);

			// 2015-09-02, 친구시스템 추가
			M2Share.Packet.CGPacket.CGSendFriendListReqPacket sendFriendListReqPacket = new M2Share.Packet.CGPacket.CGSendFriendListReqPacket();
			M2Network.GGameServer.Instance.Send(sendFriendListReqPacket);

			M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket sendApprovalFriendListReqPacket = new M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket();
			M2Network.GGameServer.Instance.Send(sendApprovalFriendListReqPacket);

			// 2015-09-22, 랜드 이벤트
			M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket loadLandEventShareReqPacket = new M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket();
			M2Network.GGameServer.Instance.Send(loadLandEventShareReqPacket);

			// 2015-09-09, 개인팩 조건 주문팩 아이템 구매 현황 요청
			M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket cgPackageCondBuyItemCountReqPacket = new M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket();
			M2Network.GGameServer.Instance.Send(cgPackageCondBuyItemCountReqPacket);

			// 2015-09-09, 아이템 구매 가능 수량
			M2Share.Packet.CGPacket.CGBuyItemCountReqPacket cgBuyItemCountReqPacket = new M2Share.Packet.CGPacket.CGBuyItemCountReqPacket();
			M2Network.GGameServer.Instance.Send(cgBuyItemCountReqPacket);

			// 2015-09-18, 7일 차감 요금 이벤트 처리
			M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket cgEventShop7DayItemListReqPacket = new M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket();
			M2Network.GGameServer.Instance.Send(cgEventShop7DayItemListReqPacket);			
			
			// 2015-09-09, 멤버쉽 정보
			if(GContentLockHelper.GetContentsLockType(ContentsLock.MEMBERSHIP)	== GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			{
				// Sent only when MEMBERSHIP content is unlocked; the next three requests are gated
				// the same way by their own content locks.
				M2Share.Packet.CGPacket.CGMemberShipInfoReqPacket cGMemberShipInfoReqPacket = new M2Share.Packet.CGPacket.CGMemberShipInfoReqPacket();
				M2Network.GGameServer.Instance.Send(cGMemberShipInfoReqPacket);
			}

			// 2015-09-09, 7일 차감 요금 이벤트 정보
			if(GContentLockHelper.GetContentsLockType(ContentsLock.Event7DayShop)	== GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			{
				M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket event7DayCashChargeInfoReqPacket = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket();
				M2Network.GGameServer.Instance.Send(event7DayCashChargeInfoReqPacket);
			}

			// 2015-09-25, 랜덤샵
			if(GContentLockHelper.GetContentsLockType(ContentsLock.RANDOM_SHOP)	== GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			{
				M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket randomShopItemListReqPacket = new M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket();
				M2Network.GGameServer.Instance.Send(randomShopItemListReqPacket);
			}

			// 2015-10-27, 전화번호 이벤트
			if(GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.Event_PhoneNumber) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			{
				M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket phoneNumberEventDataReqPacket = new M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket();
				M2Network.GGameServer.Instance.Send(phoneNumberEventDataReqPacket);
			}

			// 2016-09-20, 빙고 이벤트
			{
				// The bingo and contents guide requests are sent regardless of content locks.
				M2Share.Packet.CGPacket.CGBingoEventDataReqPacket bingoEventDataReqPacket = new M2Share.Packet.CGPacket.CGBingoEventDataReqPacket();
				M2Network.GGameServer.Instance.Send(bingoEventDataReqPacket);
			}

			// 2015-12-09, 콘텐츠 가이드
			{
				M2Share.Packet.CGPacket.CGContentsGuideReqPacket contentsGuideReqPacket = new M2Share.Packet.CGPacket.CGContentsGuideReqPacket();
				M2Network.GGameServer.Instance.Send(contentsGuideReqPacket);
			}

			// 길드
			if(Player.Instance.GuildId > 0)
			{				
				// 2015-11-21, 길드 NPC 연계 정보
				M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket cgGuildShareNpcInfoReqPacket = new M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket();
				// Guild requests are sent only when the player belongs to a guild (GuildId > 0).
				M2Network.GGameServer.Instance.Send(cgGuildShareNpcInfoReqPacket);

				// 2015-07-06, 길드챗 Push
				M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket cGGuildChatMessageReqPacket = new M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket();
				M2Network.GGameServer.Instance.Send(cGGuildChatMessageReqPacket);

				// 온라인 정보 요청
				M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket cGGuildGetInfoReqPacket = new M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket();
				// Info is requested for the player's own guild id.
				cGGuildGetInfoReqPacket.GuildId = Player.Instance.GuildId;
				M2Network.GGameServer.Instance.Send(cGGuildGetInfoReqPacket);

				// 2016-02-15, 필드 점유 수 갱신 요청
				M2Share.Packet.CGPacket.CGLoadBattleFieldSpotGuildCountReqPacket cgLoadBattleFieldSpotGuildCountReqPacket = new M2Share.Packet.CGPacket.CGLoadBattleFieldSpotGuildCountReqPacket();
				M2Network.GGameServer.Instance.Send(cgLoadBattleFieldSpotGuildCountReqPacket);
			}

            // 전초기지에서 시작하는 경우 마지막 타운 저장
            if (loginAnsPacket.IsStartOutpost == true)
            {
                // Saves Outpost as the last town only when the login answer says to start there.
                Player.Instance.SaveLastTown(TownType.Outpost);
            }

			// InitGame runs after all the requests above have been queued.
			GameManager.Instance.InitGame();

			// 2016-02-18, 공지 및 상단 메시지 
			User.Instance.CheckAnnouncementList(loginAnsPacket.AnnouncementMessageDataList);
		}
		else if (loginAnsPacket.ErrorCode == ContentsErrorCode.Account_not_found)
		{			
			// No account exists yet, so only the ids and credentials are stored; SetServerData is
			// not called on this path.
			User.Instance.Id = loginAnsPacket.UserId;			
			User.Instance.Key = loginAnsPacket.Key;
			User.Instance.ReconnectOtp = loginAnsPacket.ReconnectOtp;
			User.Instance.SetVendorId(loginAnsPacket.VendorId);

			SDKBinderManager.Instance.CurrentBinder.SendTracking(TrackingReason.AGREE_TERMS);
			SDKBinderManager.Instance.OnLoginSuccess();

			SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.PRE_CREATE_PC);

			// A player who has cleared the tutorial goes straight to PC creation; otherwise the
			// tutorial starts with the login's group name.
			if (User.Instance.IsClearTutorialStage) {
				GameManager.Instance.CreatePc();
			} else {
				GameManager.Instance.InitTutorialGame(loginAnsPacket.GroupName);
			}
		}
		else if (loginAnsPacket.ErrorCode == ContentsErrorCode.Not_allowed)
		{
			// Not_allowed shows an auth-code error. Confirming disconnects from the game server,
			// and only a user in play is also logged out and sent to the title screen.
			string noteString = M2Util.OutputString(M2StrID.DEFAULT_AUTHCODE_ERROR);
			SystemDialogData maintenaceDialog = new SystemDialogData(noteString,
				DialogButtonType.YesOnly,
				DialogType.System,
				PriorityType.SYSTEM_PRIORITY,
				(delegateObj) => 
				{
					M2Network.GGameServer.Instance.Disconnect();

					if (User.Instance != null && User.Instance.IsPlay)
					{
						SDKBinderManager.Instance.CurrentBinder.TryLogout(null);
						GameManager.Instance.ReturnToTitle();
					}								
				});
			
			NotifyMgr.Instance.AddNotifyData(maintenaceDialog);
		}
		else if(loginAnsPacket.ErrorCode == ContentsErrorCode.Server_Maintenance)
		{
			// The dialog text is built from the maintenance end time and message, and confirming
			// returns to the title screen.
			string noteString = OutputMaintenanceMessage(loginAnsPacket.MaintenanceEndTime, loginAnsPacket.MaintenanceMessage);

			SystemDialogData maintenaceDialog = new SystemDialogData(noteString,
				DialogButtonType.YesOnly,
				DialogType.System,
				PriorityType.SYSTEM_PRIORITY,
				(delegateObj) =>
				{
					// 2016-07-03, 로그인 중 점검의 경우 팝업에서 확인을 누르면 타이틀로 나가져야 함
					GameManager.Instance.ReturnToTitle();
				});
			
			NotifyMgr.Instance.AddNotifyData(maintenaceDialog);
		}
		else // 그외에는 오류만 띄워주고, 확인을 누르면 타이틀로 돌아간다.
		{
			// Any other code shows the shared error string for that code; confirming returns to
			// the title screen.
			string noteString = M2Util.OuputShareErrorString(loginAnsPacket.ErrorCode);

			SystemDialogData dialogData = new SystemDialogData(noteString,
				DialogButtonType.YesOnly,
				DialogType.System,
				PriorityType.SYSTEM_PRIORITY,
				(delegateObj) =>
				{
					GameManager.Instance.ReturnToTitle();
				});

			NotifyMgr.Instance.AddNotifyData(dialogData);
		}

		// Reached on every branch, including error dialogs that are still waiting for
		// confirmation.
		M2Network.GGameServer.Instance.RestrictToConnect = false;
	}
}
