/*
 * Receives server answers and notifications for guild and equipment actions and applies them to
 * the client's shared singletons. Every handler casts the incoming PacketBase to its own packet
 * type with "as" and reads it with no null check, so the dispatcher must pass the matching packet
 * type. Most answer handlers follow one pattern: on SUCCESS they update Player.Instance,
 * IndicatorMgr or the UI, and on any other code they queue a system error dialog through
 * NotifyMgr. Notify handlers carry no error code and apply their data unconditionally.
 */
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using System;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;
using SimplePcData = M2Client.SimplePcData;
using BaseClassData = M2Client.BaseClassData;
using PcData = M2Client.PcData;

public partial class SessionOwner : MonoBehaviour
{
	/// <summary>
	/// Server push of a new guild name: stores it, sets the change-name value to 0, closes the
	/// guild-related additive pages, flags the guild indicator for refresh and queues a message
	/// that includes the new name.
	/// </summary>
	public void GuildChangeNameNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCGuildChangeNameNotifyPacket gCGuildChangeNameNotifyPacket = recvedPacket as GCGuildChangeNameNotifyPacket;
		Player.Instance.SetGuildName(gCGuildChangeNameNotifyPacket.NewGuildName);
		Player.Instance.SetGuildChangeName(0);
		M2.UI.PopAdditivePage(UIPageKind.Page_ChangeInfo);
		M2.UI.PopAdditivePage(UIPageKind.Page_Guild_Log);
		M2.UI.PopAdditivePage(UIPageKind.Page_Guild);
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);
		SystemMessageData data = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CHANGE_GUILDNAME_NOTIFY, new object[]
		{
			gCGuildChangeNameNotifyPacket.NewGuildName
		}), SystemMessageType.NORMAL);
		NotifyMgr.Instance.AddNotifyData(data);
	}

	/// <summary>
	/// On success the local guild is cleared; failure leaves guild state unchanged and only shows
	/// the error.
	/// </summary>
	public void GuildLeaveAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildLeaveAnsPacket gCGuildLeaveAnsPacket = recvedPacket as GCGuildLeaveAnsPacket;
		if (gCGuildLeaveAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.RemoveGuild();
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildLeaveAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Nothing is applied on success; only a failure code produces visible output.
	/// </summary>
	public void GuildDonateRefillAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildDonateRefillAnsPacket gCGuildDonateRefillAnsPacket = recvedPacket as GCGuildDonateRefillAnsPacket;
		if (gCGuildDonateRefillAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildDonateRefillAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// On success, skill value and guild level are replaced with the server's values before the
	/// message text is built.
	/// </summary>
	public void GuildDonateSkillAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildDonateSkillAnsPacket gCGuildDonateSkillAnsPacket = recvedPacket as GCGuildDonateSkillAnsPacket;
		if (gCGuildDonateSkillAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.SetGuildSkillLevel(gCGuildDonateSkillAnsPacket.GuildSkillValue);
			Player.Instance.SetGuildLevel(gCGuildDonateSkillAnsPacket.GuildLevel);
			// The contribution figure shown is derived from the player's current RewardGuildPoint
			// asset as it stands when this answer arrives, not from any amount in the packet.
			int asset = Player.Instance.GetAsset(ItemCategory.RewardGuildPoint);
			int donationContributionPoint = GGuildHelper.GetDonationContributionPoint(asset);
			// Uses the full constructor so the message gets realtime priority, unlike the
			// Create-based messages elsewhere in this file.
			SystemMessageData data = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_PLUS_CONTRIBUTION_POINT, new object[]
			{
				donationContributionPoint
			}), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
			NotifyMgr.Instance.AddNotifyData(data);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildDonateSkillAnsPacket.ErrorCode, false);
		}
	}

	public void GuildWarGetStageBoardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildWarGetStageBoardAnsPacket gCGuildWarGetStageBoardAnsPacket = recvedPacket as GCGuildWarGetStageBoardAnsPacket;
	}

	/// <summary>
	/// Overwrites the cached guild level with the pushed value; no message is shown.
	/// </summary>
	public void GuildLevelNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCGuildLevelNotifyPacket gCGuildLevelNotifyPacket = recvedPacket as GCGuildLevelNotifyPacket;
		Player.Instance.SetGuildLevel(gCGuildLevelNotifyPacket.Level);
	}

	/// <summary>
	/// Updates a single skill level in place, using the packet's Index as the list position.
	/// </summary>
	public void GuildSkillLevelNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCGuildSkillLevelNotifyPacket gCGuildSkillLevelNotifyPacket = recvedPacket as GCGuildSkillLevelNotifyPacket;
		// An empty list is left untouched, so a notify that arrives before any skill levels are
		// stored has no effect.
		if (Player.Instance.GuildSkillLv.Count == 0)
		{
			return;
		}
		Player.Instance.GuildSkillLv[(int)gCGuildSkillLevelNotifyPacket.Index] = gCGuildSkillLevelNotifyPacket.Level;
	}

	/// <summary>
	/// On success the guild is created locally from the id and name in the answer, without waiting
	/// for a separate info request.
	/// </summary>
	public void GuildCreateAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildCreateAnsPacket gCGuildCreateAnsPacket = recvedPacket as GCGuildCreateAnsPacket;
		if (gCGuildCreateAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.CreateGuild(gCGuildCreateAnsPacket.GuildId, gCGuildCreateAnsPacket.GuildName);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildCreateAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// On success nothing is applied here; the new name is applied by
	/// GuildChangeNameNotifyPacketHandler when the server pushes it.
	/// </summary>
	public void GuildChangeNameAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildChangeNameAnsPacket gCGuildChangeNameAnsPacket = recvedPacket as GCGuildChangeNameAnsPacket;
		if (gCGuildChangeNameAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildChangeNameAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Success only shows a confirmation message; the intro text itself is not stored by this
	/// handler.
	/// </summary>
	public void GuildUpdateIntroAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildUpdateIntroAnsPacket gCGuildUpdateIntroAnsPacket = recvedPacket as GCGuildUpdateIntroAnsPacket;
		if (gCGuildUpdateIntroAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SystemMessageData data = new SystemMessageData(M2Util.OutputString(M2StrID.GUILD_TEXT_MODIFY_INTRO, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
			NotifyMgr.Instance.AddNotifyData(data);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildUpdateIntroAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Same shape as the intro handler: success shows a confirmation, and the notice text is not
	/// stored here.
	/// </summary>
	public void GuildUpdateNoticeAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildUpdateNoticeAnsPacket gCGuildUpdateNoticeAnsPacket = recvedPacket as GCGuildUpdateNoticeAnsPacket;
		if (gCGuildUpdateNoticeAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SystemMessageData data = new SystemMessageData(M2Util.OutputString(M2StrID.GUILD_TEXT_MODIFY_NOTICE, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
			NotifyMgr.Instance.AddNotifyData(data);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildUpdateNoticeAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Replaces the cached list of pending join requests with the server's list and sets the
	/// join-request indicator from the result.
	/// </summary>
	public void GuildJoinRequestListAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildJoinRequestListAnsPacket gCGuildJoinRequestListAnsPacket = recvedPacket as GCGuildJoinRequestListAnsPacket;
		if (gCGuildJoinRequestListAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// The list is cleared before the null check, so a success answer with a null
			// RequestList leaves the list empty and HasWantJoin false.
			Player.Instance.GuildWantJoinList.Clear();
			if (gCGuildJoinRequestListAnsPacket.RequestList != null)
			{
				int i = 0;
				while (i < gCGuildJoinRequestListAnsPacket.RequestList.Count)
				{
					Player.Instance.GuildWantJoinList.Add(new SimplePcData(gCGuildJoinRequestListAnsPacket.RequestList[i]));
					i++;
				}
			}
			IndicatorMgr.Instance.HasWantJoin = (Player.Instance.GuildWantJoinList.Count > 0);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildJoinRequestListAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// The cached join list is not modified here, so the indicator stays on only when it held two
	/// or more entries; with exactly one entry it turns off after this decision.
	/// </summary>
	public void GuildJoinDecisionAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildJoinDecisionAnsPacket gCGuildJoinDecisionAnsPacket = recvedPacket as GCGuildJoinDecisionAnsPacket;
		if (gCGuildJoinDecisionAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			IndicatorMgr.Instance.HasWantJoin = (Player.Instance.GuildWantJoinList.Count > 1);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildJoinDecisionAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// A successful kick changes no local state in this handler.
	/// </summary>
	public void GuildKickAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildKickAnsPacket gCGuildKickAnsPacket = recvedPacket as GCGuildKickAnsPacket;
		if (gCGuildKickAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildKickAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// On success the local player's position is set to MEMBER, since the mastership has been
	/// handed to someone else.
	/// </summary>
	public void GuildChangeMasterAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildChangeMasterAnsPacket gCGuildChangeMasterAnsPacket = recvedPacket as GCGuildChangeMasterAnsPacket;
		if (gCGuildChangeMasterAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.SetGuildPosition(GuildPosition.MEMBER);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildChangeMasterAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// A successful dismissal clears the local guild the same way leaving does.
	/// </summary>
	public void GuildDismissAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildDismissAnsPacket gCGuildDismissAnsPacket = recvedPacket as GCGuildDismissAnsPacket;
		if (gCGuildDismissAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.RemoveGuild();
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildDismissAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Only the skill value is replaced; the guild level is untouched, unlike in the donate answer.
	/// </summary>
	public void GuildSkillInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildSkillInfoAnsPacket gCGuildSkillInfoAnsPacket = recvedPacket as GCGuildSkillInfoAnsPacket;
		if (gCGuildSkillInfoAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.SetGuildSkillLevel(gCGuildSkillInfoAnsPacket.GuildSkillValue);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCGuildSkillInfoAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Pushed to guild members when mastership changes: only the recipient flagged as the new
	/// master is promoted locally, while every recipient sees the message with the new master's
	/// name.
	/// </summary>
	public void GuildChangeMasterNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCGuildChangeMasterNotifyPacket gCGuildChangeMasterNotifyPacket = recvedPacket as GCGuildChangeMasterNotifyPacket;
		if (gCGuildChangeMasterNotifyPacket.NewGuildMaster)
		{
			Player.Instance.SetGuildPosition(GuildPosition.MASTER);
		}
		SystemMessageData systemMessageData = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.GUILD_CHANGEMASTER_SUCCESS_MESSAGE, new object[]
		{
			gCGuildChangeMasterNotifyPacket.NewGuildMasterName
		}), SystemMessageType.NORMAL);
		systemMessageData.Show(false);
	}

	/// <summary>
	/// Loads the full guild state: info, skill value, member list and change-name value are stored
	/// in that order from one answer.
	/// </summary>
	public void MyGuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCMyGuildGetInfoAnsPacket gCMyGuildGetInfoAnsPacket = recvedPacket as GCMyGuildGetInfoAnsPacket;
		if (gCMyGuildGetInfoAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.SetGuildInfo(gCMyGuildGetInfoAnsPacket.Info);
			Player.Instance.SetGuildSkillLevel(gCMyGuildGetInfoAnsPacket.SkillValue);
			Player.Instance.SetGuildMemberList(gCMyGuildGetInfoAnsPacket.MemberList);
			Player.Instance.SetGuildChangeName(gCMyGuildGetInfoAnsPacket.ChangeName);
		}
		else if (gCMyGuildGetInfoAnsPacket.ErrorCode == ContentsErrorCode.GUILD_NOT_JOINED)
		{
			Player.Instance.RemoveGuild();
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCMyGuildGetInfoAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Each returned item is passed to SyncEquipItemData in list order; a null list on success
	/// applies nothing.
	/// </summary>
	public void InvenItemDetailInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCInvenItemDetailInfoAnsPacket gCInvenItemDetailInfoAnsPacket = recvedPacket as GCInvenItemDetailInfoAnsPacket;
		if (gCInvenItemDetailInfoAnsPacket.errorCode == ContentsErrorCode.SUCCESS)
		{
			if (gCInvenItemDetailInfoAnsPacket.ItemList != null)
			{
				int i = 0;
				while (i < gCInvenItemDetailInfoAnsPacket.ItemList.Count)
				{
					Player.Instance.SyncEquipItemData(gCInvenItemDetailInfoAnsPacket.ItemList[i]);
					i++;
				}
			}
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCInvenItemDetailInfoAnsPacket.errorCode, false);
		}
	}

	/// <summary>
	/// Applies a server-pushed change to one equipment item and drives the side effects: town model
	/// refresh, chat broadcast, acquisition message, auto-test tracking and indicator
	/// recalculation. All lookups below read the cached entry before SyncEquipItemData is called
	/// near the end.
	/// </summary>
	public void SyncEquipItemNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCSyncEquipItemNotifyPacket gCSyncEquipItemNotifyPacket = recvedPacket as GCSyncEquipItemNotifyPacket;
		// Stays null when the item is not yet cached or its owner type is neither PC nor NPC, and
		// is passed on that way to AddSystemMessageByClassData.
		BaseClassData baseClassData = null;
		long num = 0L;
		// A null result means the client has no entry for this item id, which sends the item
		// straight to the chat broadcast below.
		EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(gCSyncEquipItemNotifyPacket.ItemData.ItemId);
		EquipOwnerType equipOwnerType = (EquipOwnerType)gCSyncEquipItemNotifyPacket.ItemData.OwnerType;
		if (equipDataByEquipItemDbId != null)
		{
			// A zero EquipOwner in the packet falls back to the owner stored in the cached entry;
			// e.g. packet owner 0 with cached owner 42 uses 42.
			if (gCSyncEquipItemNotifyPacket.ItemData.EquipOwner != 0L)
			{
				num = gCSyncEquipItemNotifyPacket.ItemData.EquipOwner;
			}
			else
			{
				num = equipDataByEquipItemDbId.EquipOwner;
			}
			// Only the town and outpost controllers refresh displayed parts, and only when a
			// TownController instance exists.
			if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.TOWN || WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.OUTPOST)
			{
				if (TownController.Instance != null)
				{
					EquipOwnerType equipType;
					// The cached owner type wins unless it is NONE, in which case the packet's
					// owner type is used.
					if (equipDataByEquipItemDbId.OwnerType == EquipOwnerType.NONE)
					{
						equipType = equipOwnerType;
					}
					else
					{
						equipType = equipDataByEquipItemDbId.OwnerType;
					}
					TownController.Instance.AddRefreshParts(num, equipType);
				}
			}
			// Class data is looked up by the same rule: PC owners by PC db id, NPC owners by NPC
			// id.
			if (equipDataByEquipItemDbId.OwnerType == EquipOwnerType.NONE)
			{
				if (equipOwnerType == EquipOwnerType.PC)
				{
					baseClassData = Player.Instance.GetPcClassDataByDbId(num);
				}
				else if (equipOwnerType == EquipOwnerType.NPC)
				{
					baseClassData = Player.Instance.GetNpcClassData(num);
				}
			}
			else if (equipDataByEquipItemDbId.OwnerType == EquipOwnerType.PC)
			{
				baseClassData = Player.Instance.GetPcClassDataByDbId(num);
			}
			else if (equipDataByEquipItemDbId.OwnerType == EquipOwnerType.NPC)
			{
				baseClassData = Player.Instance.GetNpcClassData(num);
			}
			// Items already cached are broadcast only for the two raid-crystal creation reasons.
			if (gCSyncEquipItemNotifyPacket.Reason == AssetUpdateReason.RAIDCRYSTAL_CREATECOSTUME || gCSyncEquipItemNotifyPacket.Reason == AssetUpdateReason.RAIDCRYSTAL_CREATEEQUIP)
			{
				ChattingHelper.SendBroadCastItemData(gCSyncEquipItemNotifyPacket.ItemData, gCSyncEquipItemNotifyPacket.Reason);
			}
		}
		else
		{
			// Items not yet cached are always broadcast, whatever the reason.
			ChattingHelper.SendBroadCastItemData(gCSyncEquipItemNotifyPacket.ItemData, gCSyncEquipItemNotifyPacket.Reason);
		}
		// The acquisition message is skipped while a CLASS_COMBAT diff is pending in ObjDiffMgr.
		if (!ObjDiffMgr.Instance.IsDiffDataByDiffType(ObjDiffType.CLASS_COMBAT))
		{
			PriorityType type = PriorityType.REALTIME_PRIORITY;
			UIPageKind currentAdditivePageKind = M2.UI.GetCurrentAdditivePageKind();
			// When the item development page is on its level-up, grade-up or power-up tab, the
			// message is queued for after the cutscene instead of showing at once.
			if (currentAdditivePageKind == UIPageKind.Page_Item_Develop)
			{
				PageItemDevelop pageItemDevelop = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
				if (pageItemDevelop.IsOepnTabType(PageItemDevelop.TabType.LEVELUP_TAB) || pageItemDevelop.IsOepnTabType(PageItemDevelop.TabType.GRADEUP_TAB) || pageItemDevelop.IsOepnTabType(PageItemDevelop.TabType.POWERUP_TAB))
				{
					type = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY;
				}
			}
			NotifyMgr.Instance.AddSystemMessageByClassData(baseClassData, type);
		}
		// Acquired items are recorded for the auto-test system only when it is enabled.
		if (AutoTestSystem.UseAutoTestSystem)
		{
			AutoTestSystem.Instance.AddAcquiredEquip(gCSyncEquipItemNotifyPacket.ItemData);
		}
		// The cache is updated only after all lookups above, so they see the item as it was before
		// this packet.
		Player.Instance.SyncEquipItemData(gCSyncEquipItemNotifyPacket.ItemData);
		// The three character-select indicators are re-evaluated after the sync so they account
		// for the changed item.
		IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
		IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
		IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
	}

	/// <summary>
	/// Only a successful answer replaces the item list; failure is silent, with no error dialog.
	/// </summary>
	public void LoadEquipItemByPageIndexAnsPacketHandler(PacketBase recvedPacket)
	{
		GCLoadEquipItemByPageIndexAnsPacket gCLoadEquipItemByPageIndexAnsPacket = recvedPacket as GCLoadEquipItemByPageIndexAnsPacket;
		if (gCLoadEquipItemByPageIndexAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.SetItemList(gCLoadEquipItemByPageIndexAnsPacket.EquipItemList);
		}
	}

	/// <summary>
	/// Applies an extension answer by checking the four stored sizes in a fixed order and updating
	/// only the first one that differs from the packet.
	/// </summary>
	public void ExtendInventoryAnsPacketHandler(PacketBase recvedPacket)
	{
		GCExtendInventoryAnsPacket gCExtendInventoryAnsPacket = recvedPacket as GCExtendInventoryAnsPacket;
		if (gCExtendInventoryAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			PcData pcData = Player.Instance.GetPcData();
			// Stored sizes are M2Short and are cast to short for comparison. Example: stored
			// storage size 5 and packet DepotExtendSize 6 updates storage and shows the new total,
			// and the inventory size is not checked even if it also changed.
			if ((short)pcData.StorageExtendSize != gCExtendInventoryAnsPacket.DepotExtendSize)
			{
				pcData.StorageExtendSize = (M2Short)gCExtendInventoryAnsPacket.DepotExtendSize;
				SystemMessageData data = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.MESSAGE_EXTEND_STORAGE, new object[]
				{
					Player.Instance.GetStorageTotalSize()
				}), SystemMessageType.NORMAL);
				data.Show(false);
			}
			else if ((short)pcData.InventoryExtendSize != gCExtendInventoryAnsPacket.InventoryExtendSize)
			{
				pcData.InventoryExtendSize = (M2Short)gCExtendInventoryAnsPacket.InventoryExtendSize;
				SystemMessageData data2 = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.MESSAGE_EXTEND_INVENTORY, new object[]
				{
					Player.Instance.GetInventoryTotalSize()
				}), SystemMessageType.NORMAL);
				data2.Show(false);
			}
			else if ((short)pcData.NpcStorageExtendSize != gCExtendInventoryAnsPacket.NpcStorageExtendSize)
			{
				pcData.NpcStorageExtendSize = (M2Short)gCExtendInventoryAnsPacket.NpcStorageExtendSize;
				SystemMessageData data3 = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.MESSAGE_EXTEND_NPC_STORAGE, new object[]
				{
					Player.Instance.GetNpcStorageTotalSize()
				}), SystemMessageType.NORMAL);
				data3.Show(false);
			}
			else
			{
				pcData.NpcInventoryExtendSize = (M2Short)gCExtendInventoryAnsPacket.NpcInvenExtendSize;
				SystemMessageData data4 = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.MESSAGE_EXTEND_NPC_INVENTORY, new object[]
				{
					Player.Instance.GetNpcInventoryTotalSize()
				}), SystemMessageType.NORMAL);
				data4.Show(false);
			}
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCExtendInventoryAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// The building-restore check runs first; when it returns true the code counts as handled and
	/// no generic dialog follows.
	/// </summary>
	public void MoveToDepotAnsPacketHandler(PacketBase recvedPacket)
	{
		GCMoveToDepotAnsPacket gCMoveToDepotAnsPacket = recvedPacket as GCMoveToDepotAnsPacket;
		if (this.CheckErrorCodeBuildingRestore(gCMoveToDepotAnsPacket.ErrorCode))
		{
			return;
		}
		if (gCMoveToDepotAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCMoveToDepotAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// The indicator reset and the SDK consumption report run whether or not the upgrade succeeded.
	/// </summary>
	public void UpgradeEquipGradeAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpgradeEquipGradeAnsPacket gCUpgradeEquipGradeAnsPacket = recvedPacket as GCUpgradeEquipGradeAnsPacket;
		if (gCUpgradeEquipGradeAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCUpgradeEquipGradeAnsPacket.ErrorCode, false);
		}
		IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.ResetRemoveCheckList(gCUpgradeEquipGradeAnsPacket.ItemId, true);
		// The report receives true only for SUCCESS.
		SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(gCUpgradeEquipGradeAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS);
	}

	/// <summary>
	/// Removes the item from the player's cache, then re-evaluates the three character-select
	/// indicators against the reduced item set.
	/// </summary>
	public void DeleteItemNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCDeleteItemNotifyPacket gCDeleteItemNotifyPacket = recvedPacket as GCDeleteItemNotifyPacket;
		Player.Instance.DeleteItem(gCDeleteItemNotifyPacket.ItemId);
		IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
		IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
		IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
	}

	/// <summary>
	/// On success every id in SellItemList is deleted one by one before the indicators are
	/// re-evaluated once; a null list deletes nothing but still refreshes them.
	/// </summary>
	public void SellItemListAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSellItemListAnsPacket gCSellItemListAnsPacket = recvedPacket as GCSellItemListAnsPacket;
		if (gCSellItemListAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			if (gCSellItemListAnsPacket.SellItemList != null)
			{
				int i = 0;
				while (i < gCSellItemListAnsPacket.SellItemList.Count)
				{
					Player.Instance.DeleteItem(gCSellItemListAnsPacket.SellItemList[i]);
					i++;
				}
			}
			IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_EQUIP_ITEM();
			IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
			IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_EQUIP_ITEM();
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCSellItemListAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Success changes no local state in this handler; only failures produce output.
	/// </summary>
	public void EquipItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEquipItemAnsPacket gCEquipItemAnsPacket = recvedPacket as GCEquipItemAnsPacket;
		if (gCEquipItemAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCEquipItemAnsPacket.ErrorCode, false);
		}
	}

	public void EquipItemListAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEquipItemListAnsPacket gCEquipItemListAnsPacket = recvedPacket as GCEquipItemListAnsPacket;
		if (gCEquipItemListAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCEquipItemListAnsPacket.ErrorCode, false);
		}
	}

	public void UnequipItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUnequipItemAnsPacket gCUnequipItemAnsPacket = recvedPacket as GCUnequipItemAnsPacket;
		if (gCUnequipItemAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCUnequipItemAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// On success the whole answer packet is handed to Player.UnequipItemAll.
	/// </summary>
	public void UnequipItemAllAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUnequipItemAllAnsPacket gCUnequipItemAllAnsPacket = recvedPacket as GCUnequipItemAllAnsPacket;
		if (gCUnequipItemAllAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.UnequipItemAll(gCUnequipItemAllAnsPacket);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCUnequipItemAllAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Unlike the grade upgrade, no indicator reset happens here; only the consumption report
	/// follows the error check.
	/// </summary>
	public void UpgradeEquipLevelAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket = recvedPacket as GCUpgradeEquipLevelAnsPacket;
		if (gCUpgradeEquipLevelAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCUpgradeEquipLevelAnsPacket.ErrorCode, false);
		}
		SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(gCUpgradeEquipLevelAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS);
	}

	public void CastEtherealBoxAnsPacketHandler(PacketBase recvedPacket)
	{
		GCCastEtherealBoxAnsPacket gCCastEtherealBoxAnsPacket = recvedPacket as GCCastEtherealBoxAnsPacket;
		if (gCCastEtherealBoxAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCCastEtherealBoxAnsPacket.ErrorCode, false);
		}
	}

	public void CombineAssetAnsPacketHandler(PacketBase recvedPacket)
	{
		GCCombineAssetAnsPacket gCCombineAssetAnsPacket = recvedPacket as GCCombineAssetAnsPacket;
		if (gCCombineAssetAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCCombineAssetAnsPacket.ErrorCode, false);
		}
	}

	public void ItemPowerUpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCItemPowerUpAnsPacket gCItemPowerUpAnsPacket = recvedPacket as GCItemPowerUpAnsPacket;
		if (gCItemPowerUpAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCItemPowerUpAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// The break-limit indicator's check list is reset for this item whether or not the answer
	/// succeeded.
	/// </summary>
	public void ItemBreakLimitAnsPacketHandler(PacketBase recvedPacket)
	{
		GCItemBreakLimitAnsPacket gCItemBreakLimitAnsPacket = recvedPacket as GCItemBreakLimitAnsPacket;
		if (gCItemBreakLimitAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCItemBreakLimitAnsPacket.ErrorCode, false);
		}
		IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.ResetRemoveCheckList(gCItemBreakLimitAnsPacket.ItemId, true);
	}

	public void ConfirmChangeRarityAnsPacketHandler(PacketBase recvedPacket)
	{
		GCConfirmChangeRarityAnsPacket gCConfirmChangeRarityAnsPacket = recvedPacket as GCConfirmChangeRarityAnsPacket;
		if (gCConfirmChangeRarityAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCConfirmChangeRarityAnsPacket.ErrorCode, false);
		}
	}

	public void ChangeRarityAnsPacketHandler(PacketBase recvedPacket)
	{
		GCChangeRarityAnsPacket gCChangeRarityAnsPacket = recvedPacket as GCChangeRarityAnsPacket;
		if (gCChangeRarityAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCChangeRarityAnsPacket.ErrorCode, false);
		}
	}

	public void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCConfirmItemAnsPacket gCConfirmItemAnsPacket = recvedPacket as GCConfirmItemAnsPacket;
		if (gCConfirmItemAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCConfirmItemAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// After the error check the compose indicator is reset for the item and then re-evaluated, and
	/// consumption is reported with the success flag.
	/// </summary>
	public void ItemComposeAnsPacketHandler(PacketBase recvedPacket)
	{
		GCItemComposeAnsPacket gCItemComposeAnsPacket = recvedPacket as GCItemComposeAnsPacket;
		if (gCItemComposeAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCItemComposeAnsPacket.ErrorCode, false);
		}
		IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.ResetRemoveCheckList(gCItemComposeAnsPacket.ItemId, true);
		IndicatorMgr.Instance.AddCharSelect_Compose_Enable_EQUIP_ITEM();
		SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(gCItemComposeAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS);
		// Auto-lock is applied only when the composed item still exists in the player's cache.
		EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(gCItemComposeAnsPacket.ItemId);
		if (equipDataByEquipItemDbId != null)
		{
			Player.Instance.SetItemAutoLock(equipDataByEquipItemDbId);
		}
	}

	/// <summary>
	/// Consumption is reported for every answer, with true only on SUCCESS.
	/// </summary>
	public void DetermineLevelItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCDetermineLevelItemAnsPacket gCDetermineLevelItemAnsPacket = recvedPacket as GCDetermineLevelItemAnsPacket;
		if (gCDetermineLevelItemAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCDetermineLevelItemAnsPacket.ErrorCode, false);
		}
		SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(gCDetermineLevelItemAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS);
	}

	public void UseLockSubStatItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUseLockSubStatItemAnsPacket gCUseLockSubStatItemAnsPacket = recvedPacket as GCUseLockSubStatItemAnsPacket;
		if (gCUseLockSubStatItemAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCUseLockSubStatItemAnsPacket.ErrorCode, false);
		}
	}

	/// <summary>
	/// Only failures produce output; a successful replacement changes no state here.
	/// </summary>
	public void ReplaceItemSetAnsPacketHandler(PacketBase recvedPacket)
	{
		GCReplaceItemSetAnsPacket gCReplaceItemSetAnsPacket = recvedPacket as GCReplaceItemSetAnsPacket;
		if (gCReplaceItemSetAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gCReplaceItemSetAnsPacket.ErrorCode, false);
		}
	}
}
