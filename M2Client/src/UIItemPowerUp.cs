/*
 * Drives the power-up step of the item development page: choosing a target equipment, showing the
 * stone count and currency cost for its grade, and sending the power-up request. EmptyItem puts
 * the shared inventory into target mode and DevelopItem puts it into feed mode. Each gives the
 * scroll view its own filtered equipment ids, click handlers and enable predicate. OnClickPowerUp
 * runs the client-side checks in order, records the target and feed item, and sends the request
 * with HandlePacket as callback; on success a cutscene is queued that opens the result page. Lock
 * and confirm answers arrive through handlers registered in Awake and rebuild the page through
 * Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Network;
using M2;
using EquipItem = M2Client.EquipItem;

/// <summary>
/// Uses the page state it inherits from UIBaseDevelopItem (mPageItemDevelop, mEquipItemData,
/// mContentsLock, mNoDevelop) and adds the power-up specific behaviour.
/// </summary>
public class UIItemPowerUp : UIBaseDevelopItem
{
	/// <summary>
	/// Target equipment recorded when the request is sent, so the cutscene built in
	/// ItemPowerUpAnsPacketHandler uses the item that was submitted even if mEquipItemData is
	/// reassigned before the answer.
	/// </summary>
	private EquipItem mCutsceneEquipData = null;
	/// <summary>
	/// Feed items for that cutscene; cleared and refilled with the single feed slot item on each
	/// request.
	/// </summary>
	private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

	public override void DevelopItem(M2Int64 equipItemDbId)
	{
		// Set before base.DevelopItem runs, so the feed inventory type is already in place during
		// the base call.
		mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED);

		base.DevelopItem(equipItemDbId);

		mPageItemDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;

		List<M2Int64> equipItemDbIdList = new List<M2Int64>();
		// Only equipped items that GItemHelper.IsEnableDevelopItem accepts against the current
		// target are listed; an empty list still initializes the view.
		foreach(EquipItem equipItemData in Player.Instance.Equips.Values)
		{
			if (GItemHelper.IsEnableDevelopItem(equipItemData, mEquipItemData))
			{
				equipItemDbIdList.Add(equipItemData.EquipItemDbId);
			}
		}

		CheckInventoryDimmdState();

		// The feed view gets OnClickFeedEquipItem and OnClickFeedItem for clicks and IsFeedEnable
		// as its enable predicate, with null for the second argument.
		mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(
									equipItemDbIdList,
									null,
									OnClickFeedEquipItem,
									OnClickFeedItem,
									IsFeedEnable,
									CONTENT_SORT_TYPE.ITEM_DEVELOP);

		// Fills the cost, stone count and stat panels for the chosen target.
		UpdateUI();
	}

	public override void EmptyItem()
	{
		// Target mode: no item is chosen yet.
		mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET);

		base.EmptyItem();

		List<M2Int64> equipItemDbIdList = new List<M2Int64>();
		foreach(EquipItem equipItemData in Player.Instance.Equips.Values)
		{
			// Passing null as the target lists every equipped item the helper accepts on its own.
			if (GItemHelper.IsEnableDevelopItem(equipItemData, null))
			{
				equipItemDbIdList.Add(equipItemData.EquipItemDbId);
			}
		}

		CheckInventoryDimmdState();

		// Only a target-selection click handler is given, and entries are enabled through
		// IsTargetEquipItemEmpty, so selection depends on the page having no target.
		mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(
									equipItemDbIdList,
									null,
									OnClickTargetEquipItem,
									null,
									mPageItemDevelop.IsTargetEquipItemEmpty,
									CONTENT_SORT_TYPE.ITEM_DEVELOP);

		// The power-up button stays disabled here; UpdateUI is what enables it when development is
		// allowed.
		GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
	}

	public UIItemPowerUp()
	{
	}

	/// <summary>
	/// Rebinds the button handlers on each call and reads the target's grade row, so mEquipItemData
	/// must be set; its Grade is read without a null check.
	/// </summary>
	public void UpdateUI()
	{
		UIEventListener statLockBtn = mPageItemDevelop.DevelopInfo.StatLockBtn;
		UIItemDevelopStat statInfo = mPageItemDevelop.DevelopInfo.ItemChangeStat;
		UILabel strItemCount = mPageItemDevelop.DevelopInfo.FeedItemNameOrCount;
		UILabel guideLabel = mPageItemDevelop.DevelopInfo.GuideLabel;
		UIEventListener guideButton = mPageItemDevelop.DevelopInfo.GuideBtn;
		UIPoint powerUpStat = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point;

		mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickPowerUp;
		statLockBtn.onClick = OnClickSubStatLock;

		var item = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.LEVELUP_STONE);
		int powerStoneCount = Player.Instance.GetAsset(ItemCategory.LEVELUP_STONE);

		mPageItemDevelop.DevelopInfo.SetFeedSlot(item);
		Item_Grade_Current_Data gradeCurData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)(mEquipItemData.Grade));
		// Stones required per power-up for this grade, shown against the owned stones in the count
		// label.
		int powerUpStoneCount = gradeCurData.STAT_UP_COST_POWERSTONE;
		strItemCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, powerStoneCount, powerUpStoneCount);

		int nBaseValue = gradeCurData.STAT_UP_COST;
		// The currency cost is the table value passed through any active operation event; the last
		// SetValue flag marks a changed price, e.g. base 1000 changed to 800 shows 800 with the
		// flag true.
		int nResultValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.ITEM_UPGRAD_COST_CHANGE, nBaseValue);
		powerUpStat.SetValue(ItemCategory.RUBIT, nResultValue, true, nResultValue != nBaseValue);

		// A shortage, e.g. 3 stones owned against 5 required, turns the count red and swaps the
		// stat panel for the guide text, unless the content is locked or development is barred;
		// the shortcut button appears only when a shortcut is configured.
		if (powerStoneCount < powerUpStoneCount && !mContentsLock && !mNoDevelop)
		{
			GUIHelper.UpdateLabelColor(strItemCount, Color.red);

			guideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_POWERUP, StringType.UI, true);
			guideLabel.gameObject.SetActive(true);
			guideButton.gameObject.SetActive(IsGuideButtonActive());
			statInfo.gameObject.SetActive(false);
			statLockBtn.gameObject.SetActive(false);
		}
		
		statInfo.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.POWERUP);
		// Enabled by lock state alone; the stone shortage is checked again on click.
		GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock && !mNoDevelop);
	}

	/// <summary>
	/// Opens the sub stat lock page for the target; refused with a dialog when the item has no sub
	/// stats.
	/// </summary>
	public void OnClickSubStatLock(GameObject obj)
	{
		if (mEquipItemData.ItemSubStatInfoList.Count <= 0)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_3, StringType.UI, true)));
			return;
		}

		// 강화중에는 강화석 아이템이 없기 때문에... 강화석을 하나 골라서 넘겨 줍니다(Item_Data의 임시 변수)
		List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY(ItemCategory.POWERSTONE.ToString());
		if (itemList.Count <= 0)
		{
			return;
		}

		// The first row of the category is the one handed to the lock page.
		int itemTableId = (int)itemList[0].ID;

		PageItemSubStatLock.PageData pageData = new PageItemSubStatLock.PageData(mEquipItemData.EquipItemDbId, itemTableId);
		M2.UI.PushAdditivePage(UIPageKind.Page_Item_Sub_Stat_Lock, pageData);
	}

	/// <summary>
	/// Returns false when the feed slot is empty (key 0 or less), the target is no longer equipped,
	/// or its grade row is missing; otherwise true when owned stones reach the requirement, e.g. 5
	/// required and 5 owned gives true.
	/// </summary>
	public bool IsFeedCountEnable()
	{
		bool isExpLimit = false;

		if (mPageItemDevelop.DevelopInfo.FeedSlot.Key <= 0)
		{
			return isExpLimit;
		}

		// 강화할 수 있는 조건: 해당 아이템의 강화석 수 보다 많아야함
		EquipItem equipItemData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);
		if(equipItemData == null)
			return false;

		Item_Grade_Current_Data gradeCurData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)(equipItemData.Grade));
		if(gradeCurData == null)
			return false;

		int powerStoneCount = Player.Instance.GetAsset(ItemCategory.LEVELUP_STONE);
		int powerUpStoneCount = gradeCurData.STAT_UP_COST_POWERSTONE;

		string strCount = GUIHelper.GetLabelByNumberFormat(powerStoneCount, false);
		isExpLimit = powerUpStoneCount <= powerStoneCount;

		return isExpLimit;
	}

	/// <summary>
	/// The shortcut counts as off when the shared config value is QuestShortcutType.NONE.
	/// </summary>
	public bool IsGuideButtonActive()
	{
		return M2SharedConfig.Instance.ITEM_POWER_UP_SHORTCUT != QuestShortcutType.NONE;
	}

	public void OnClickShoutCutButton(GameObject obj)
	{
		GQuestHelper.QuestShortcut(M2SharedConfig.Instance.ITEM_POWER_UP_SHORTCUT);
	}

	/// <summary>
	/// Checks run in a fixed order and the first failing one stops the click: currency, minimum
	/// grade from RESTRICT_POWERUP_GRADE, stone count, presence of sub stats, and at least one
	/// unlocked sub stat; all but the currency check show a dialog here.
	/// </summary>
	public void OnClickPowerUp(GameObject obj)
	{
		if (!Player.Instance.CheckGoods(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType,
										mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(), true))
		{
			return;
		}

		if (mEquipItemData.Grade < M2SharedConfig.Instance.RESTRICT_POWERUP_GRADE)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_4, StringType.UI, true)));
			return;
		}

		if (!IsFeedCountEnable())
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_1, StringType.UI, true)));
			return;
		}

		if (mEquipItemData.ItemSubStatInfoList.Count <= 0)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_2, StringType.UI, true)));
			return;
		}

		// 추가 옵션 Lock 시 강화되지 않음
		int iLockStat = 0;
		// iLockStat becomes 1 at the first unlocked sub stat and the loop stops, so it stays 0
		// only when every sub stat is locked.
		for (int i = 0; i < mEquipItemData.ItemSubStatInfoList.Count; i++)
		{
			if (mEquipItemData.ItemSubStatInfoList[i].IsLock == (int)ItemStatLockType.UNLOCK)
			{
				iLockStat++;

				break;
			}
		}

		if (iLockStat <= 0)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_2, StringType.UI, true)));
			return;
		}

		// Looked up from the feed slot key, which IsFeedCountEnable has already required to be
		// positive.
		var item = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);

		mCutsceneEquipData = mEquipItemData;
		mCutsceneFeedItems.Clear();
		mCutsceneFeedItems.Add(item);

		// Only the target id is sent; the answer is routed to HandlePacket, not to the Awake
		// registrations.
		CGItemPowerUpReqPacket sendPacket = new CGItemPowerUpReqPacket();
		sendPacket.TargetItemId = mEquipItemData.EquipItemDbId;

		GGameServer.Instance.Send(sendPacket, HandlePacket);
	}

	/// <summary>
	/// Walks every result in the answer and reacts only to the power-up answer id; any other packet
	/// id in the list is ignored.
	/// </summary>
	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		var recvedMessage = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		foreach (PacketBase packetBase in recvedMessage.ResultList)
		{
			int nPacketId = packetBase.PacketId;

			switch (nPacketId)
			{
				case (int)CGPacketId.GC_ItemPowerUpAnsPacketId:
					ItemPowerUpAnsPacketHandler(packetBase);
					break;
			}
		}
	}

	void ItemPowerUpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCItemPowerUpAnsPacket recvPacket = recvedPacket as GCItemPowerUpAnsPacket;
		// Only SUCCESS is acted on; other error codes produce nothing in this handler.
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			Player.Instance.ReserveShopCondAccumulate(AccumulateType.ITEM_POWERUP);

			// The cutscene uses the recorded fields, and its completion callback opens the result
			// page with the sub stats and GUID string from the answer.
			CutSceneItemDevelop.CutSceneData cutSceneData = new CutSceneItemDevelop.CutSceneData(
																CutSceneItemDevelop.ITEM_DEVELOP_TYPE.POWERUP,
																delegate()
																{
																	PageItemPowerUpResult.PageData pageData =
																		new PageItemPowerUpResult.PageData(mEquipItemData.EquipItemDbId,
																										   recvPacket.item.ItemSubStatInfoList,
																										   recvPacket.GUIDString);
																	M2.UI.PushAdditivePage(UIPageKind.Page_Item_PowerUp_Result, pageData);
																},
																mCutsceneEquipData,
																(EquipItem)null,
																(List<EquipItem>)null,
																mCutsceneFeedItems);
			cutSceneData.SetContinuousCutSceneImmedeately(true);

			// Queued with NotifyMgr and then flushed at once, so the cutscene starts without
			// waiting for the regular notify update.
			NotifyMgr.Instance.AddNotifyData(cutSceneData);
			NotifyMgr.Instance.UpdateImmedeately();
		}
	}

	/// <summary>
	/// Plays a lock or unlock effect for each sub stat whose lock flag differs between the cached
	/// mEquipItemData and the player's current copy, then rebuilds the page; acts only while the
	/// inventory is in a power-up mode.
	/// </summary>
	void UseLockSubStatItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUseLockSubStatItemAnsPacket recvPacket = recvedPacket as GCUseLockSubStatItemAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			if (mPageItemDevelop != null &&
				 (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType ==
				  UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED ||
				  mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType ==
				  UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET))
			{
				GameObject[] LockEffect = mPageItemDevelop.DevelopInfo.ItemChangeStat.LockStat;
				EquipItem nowItem = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);
				// Entries are matched by index, so index i of both lists and of LockStat must
				// describe the same sub stat.
				for (int i = 0; i < mEquipItemData.ItemSubStatInfoList.Count; i++)
				{
					if (mEquipItemData.ItemSubStatInfoList[i].IsLock != nowItem.ItemSubStatInfoList[i].IsLock)
					{
						// A flag that was LOCK in the cached data has just been unlocked, so the
						// unlock effect plays; any other change plays the lock effect.
						if (mEquipItemData.ItemSubStatInfoList[i].IsLock == (int)ItemStatLockType.LOCK)
						{
							Fx.CreateAndPlay("UI_EFFECT@POWERSTONE_UNLOCK", LockEffect[i].transform, FxUsage.UI);
						}
						else
						{
							Fx.CreateAndPlay("UI_EFFECT@POWERSTONE_LOCK", LockEffect[i].transform, FxUsage.UI);
						}
					}
				}
				// 추가 옵션 강화 ui 갱신
				Initialize(mEquipItemData.EquipItemDbId);
			}
		}
	}

	void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCConfirmItemAnsPacket recvPacket = recvedPacket as GCConfirmItemAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			if (mPageItemDevelop != null &&
				 (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType ==
				  UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED ||
				  mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType ==
				  UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET))
			{
				// In target mode there is no target item yet, so the empty page is built again.
				Initialize(mEquipItemData != null ? mEquipItemData.EquipItemDbId : (M2Int64)0);
			}
		}
	}

	void Awake()
	{
		// Registered per instance through PacketHandler; the power-up answer is handled
		// separately, through the Send callback.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UseLockSubStatItemAnsPacketId, this.UseLockSubStatItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ConfirmItemAnsPacketId, this.ConfirmItemAnsPacketHandler);
	}
}
