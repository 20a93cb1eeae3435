/*
 * Runs the NPC exchange tab of the class-develop page. The player picks one owned NPC whose class
 * table allows feeding, the page shows that NPC's grade-based stone and cash cost, and a button
 * sends an exchange request to the game server. EmptyClass resets the page to the stone-only
 * target view. DevelopClass and OnClickFeedClass load a chosen NPC, and UpdateUI recomputes labels
 * and button state from the feed slot. The chosen NPC is kept in mCutsceneFeedNpcs when the
 * request is sent, and the server's storage answer turns it into a cutscene.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2;

public class UIClassExchange : UIBaseDevelopClass
{
	/// <summary>
	/// Filled in OnClickNpcExchange with the exchanged NPC's data before the page clears its
	/// selection, and read by InsertNpcStorageAnsPacketHandler to build the cutscene; it is cleared
	/// before each request.
	/// </summary>
	List<M2Client.NpcClassBaseData> mCutsceneFeedNpcs = new List<M2Client.NpcClassBaseData>();
	public override void Initialize(M2.M2Int64 npcClassDbId)
	{
		base.Initialize(npcClassDbId);
	}

	/// <summary>
	/// Starts with EmptyClass, which itself rebuilds the inventory and runs UpdateUI. It then
	/// switches the inventory to the feed type and loads npcDbId, so the later Initialize and
	/// UpdateUI calls overwrite that empty state.
	/// </summary>
	public override void DevelopClass(M2Int64 npcDbId)
	{
		EmptyClass();

		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED);

		M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcDbId);
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetCompareClass(npcClassData);

		// Clearing the handler leaves the target slot with no click action while an NPC is loaded.
		mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;
		mPageClassDevelop.DevelopInfo.SetClassFeedSlot(npcDbId);

		// Runs before the mNoDevelop check below; EmptyClass has just reset that flag to false.
		CheckNoDevelop();
			
		// 인벤 설정.
		List<M2Int64, UISlot.UISlotType> itemList = new List<M2Int64, UISlot.UISlotType>();

		// Only NPCs whose class table has FEED_FOR_EXP set are listed; any other NPC never reaches
		// the scroll view.
		foreach (KeyValuePair<M2Int64, M2Client.NpcClassData> iterator in Player.Instance.NpcDic)
		{
			NPC_Class_Data npcClassTable = M2TableDB.NPC_Class.GetDataByID(iterator.Value.ClassId);
			if (false == npcClassTable.FEED_FOR_EXP.ToBool())
				continue;
			itemList.Add(iterator.Key, UISlot.UISlotType.NPC);
		}

		//인벤 비활성 설정.
		CheckInventoryDimmdState();

		// The selection is reset to just npcDbId before Initialize, so pickList[0] in
		// OnClickNpcExchange holds this NPC unless the selection changes.
		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();
		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add(npcDbId, UISlot.UISlotType.NPC);
		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(itemList, null, OnClickFeedClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);
		// When mNoDevelop is set, the button is disabled and UpdateUI is skipped, so the cost
		// labels are not refreshed for this NPC.
		if (mNoDevelop)
		{
			GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
			return;
		}
		UpdateUI();
	}

	/// <summary>
	/// Resets the page to its no-NPC state. The target slot shows the first NPC_EXCHANGE_STONE item
	/// with CheckNoDevelop as its callback, and the count label shows the stones owned against a
	/// cost of 0.
	/// </summary>
	public override void EmptyClass()
	{
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET);

		mNoDevelop = false;
		mNpcClassData = null;

		mPageClassDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);

		mPageClassDevelop.DevelopInfo.SetEmptyItemContents();
		mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;

		Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.NPC_EXCHANGE_STONE);
		mPageClassDevelop.DevelopInfo.SetItemTargetSlot(itemData, CheckNoDevelop);			

		mPageClassDevelop.DevelopInfo.TargetItemSubName.gameObject.SetActive(true);
		mPageClassDevelop.DevelopInfo.TargetItemSubName.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT,
																						Player.Instance.GetAsset(ItemCategory.NPC_EXCHANGE_STONE), 0);

		// 인벤 설정.
		List<M2Int64, UISlot.UISlotType> itemList = new List<M2Int64, UISlot.UISlotType>();

		foreach (KeyValuePair<M2Int64, M2Client.NpcClassData> iterator in Player.Instance.NpcDic)
		{
			NPC_Class_Data npcClassTable = M2TableDB.NPC_Class.GetDataByID(iterator.Value.ClassId);
			if (false == npcClassTable.FEED_FOR_EXP.ToBool())
				continue;
			itemList.Add(iterator.Key, UISlot.UISlotType.NPC);
		}

		//인벤 비활성 설정.
		CheckInventoryDimmdState();

		// Uses the same FEED_FOR_EXP-filtered list as DevelopClass, but leaves SelectClassList as
		// it is.
		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(itemList, null, OnClickFeedClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

		UpdateUI();
	}

	/// <summary>
	/// Clicking an NPC other than the one in the feed slot rebuilds the page for it. Clicking the
	/// same NPC again goes through OnClickFeedSlot, which calls UpdateUI itself, so the early
	/// return avoids a second refresh.
	/// </summary>
	public override void OnClickFeedClass(M2Int64 npcClassDbId, UISlot.UISlotType type)
	{
		List<M2Int64, UISlot.UISlotType> pickList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

		if (mPageClassDevelop.DevelopInfo.FeedSlot.Key != npcClassDbId)
		{
			mPageClassDevelop.NpcClassClear();
			mPageClassDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
			mPageClassDevelop.DevelopInfo.SetEmptyItemContents();
			EmptyClass();

			// Runs after EmptyClass, so the new NPC is set on the freshly reset page instead of
			// being wiped by the reset.
			mPageClassDevelop.SetTargetClass(npcClassDbId);
		}
		else
		{
			OnClickFeedSlot(mPageClassDevelop.DevelopInfo.FeedSlot.gameObject);
			return;
		}

		UpdateUI();
	}

	public override void OnClickFeedSlot(GameObject obj)
	{
		base.OnClickFeedSlot(obj);
		UpdateUI();
	}

	/// <summary>
	/// The button is disabled first and is re-enabled only when an NPC is in the feed slot and the
	/// stone count covers its grade's cost. A FeedSlot.Key of 0 means no NPC and shows the empty
	/// reward state.
	/// </summary>
	public void UpdateUI()
	{
		mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickNpcExchange;

		List<M2Int64, UISlot.UISlotType> pickList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

		mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(false);
		GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);

		if (mPageClassDevelop.DevelopInfo.FeedSlot.Key != 0)
		{
			M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(mPageClassDevelop.DevelopInfo.FeedSlot.Key);

			int nNpcExchangeStonCount = Player.Instance.GetAsset(ItemCategory.NPC_EXCHANGE_STONE);
			// Both costs come from the NPC_Exchange row for the NPC's grade. With 5 stones owned
			// and EXCHANGE_COST_NUM 3, the enabled branch runs; with 2 stones, the count turns red
			// and the guide label names the EXCHANGE_COST item.
			int nNpcMinComsume = (int)M2TableDB.NPC_Exchange.GetDataByGRADE((int)npcClassData.Grade).EXCHANGE_COST_NUM;
			int nRubitCost = (int)M2TableDB.NPC_Exchange.GetDataByGRADE((int)npcClassData.Grade).EXCHANGE_RUBIT_COST;
			mPageClassDevelop.DevelopInfo.ItemNameBGObj.SetActive(true);

			mPageClassDevelop.DevelopInfo.TargetItemName.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_EXCHANGE_TITLE, npcClassData.Grade);
			// The cash price is shown in both branches, even when stones are short.
			mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.SetValue(ItemCategory.CASH, nRubitCost);
			
			if (nNpcExchangeStonCount >= nNpcMinComsume)
			{
				mPageClassDevelop.DevelopInfo.TargetItemSubName.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, nNpcExchangeStonCount, nNpcMinComsume);
				mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(true);
				mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(false);
				mPageClassDevelop.DevelopInfo.classRewardInfo.SetRewardItemInfo((int)npcClassData.Grade);
				GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, true);
			}			
			else
			{
				mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(true);				
				mPageClassDevelop.DevelopInfo.TargetItemSubName.text = GUIHelper.GetColoredString(M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, nNpcExchangeStonCount, nNpcMinComsume), Color.red);

				NPC_Exchange_Data npcExchangeTable = M2TableDB.NPC_Exchange.GetDataByGRADE((int)npcClassData.Grade);
				Item_Data itemData = M2TableDB.Item.GetDataByNAME(npcExchangeTable.EXCHANGE_COST);

				string itemName = GItemHelper.GetName(itemData);

				mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_EXCHANGE_NOTENOUGH_STONE, itemName);
			}
		}
		else
		{
			mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(true);
			mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(false);
			mPageClassDevelop.DevelopInfo.classRewardInfo.SetEmptyFeedState();
		}
	}

	/// <summary>
	/// Checks NPC storage space and the cash amount shown on the button, and either failure returns
	/// before any state changes. The first selected NPC is both recorded for the cutscene and sent
	/// as TargetNpcId, so the selection list must hold at least one entry.
	/// </summary>
	public void OnClickNpcExchange(GameObject obj)
	{
		if (false == Player.Instance.CheckStorageCost(StorageType.NPC, true))
			return;

		if (false == Player.Instance.CheckGoods(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(),true))
			return;

		mCutsceneFeedNpcs.Clear();

		M2Share.Packet.CGPacket.CGNpcExchangeReqPacket sendPacket = new M2Share.Packet.CGPacket.CGNpcExchangeReqPacket();

		List<M2Int64, UISlot.UISlotType> pickList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// Recorded before NpcClassClear so the cutscene still has this NPC's data after the page
		// is cleared.
		mCutsceneFeedNpcs.Add(Player.Instance.GetNpcClassData(pickList[0].Key));

		sendPacket.TargetNpcId = pickList[0].Key;
		mPageClassDevelop.NpcClassClear();

		M2Network.GGameServer.Instance.Send(sendPacket, HandlePacket);
	}

	/// <summary>
	/// Walks every sub-result in the answer and routes the exchange result and the storage-insert
	/// result to their own handlers; other packet ids are ignored.
	/// </summary>
	void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRequestAnsPacket RecvPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;

		for (int i = 0; i < RecvPacket.ResultList.Count; ++i)
		{
			SytaVia.PacketBase packet = RecvPacket.ResultList[i];
			switch (packet.PacketId)
			{
				case 2880: NpcExchangeAnsPacketHandler(packet); break;
				case 2834:
                    InsertNpcStorageAnsPacketHandler(packet);                    
                    break;
				default: break;
			}
		}
	}	

	void NpcExchangeAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket;
		// Only a zero ErrorCode ends the exchange on the page; any other code leaves the page as
		// it is.
		if (packet.ErrorCode == 0)
		{
			DevelopEndTargetItem();
		}
	}

	void InsertNpcStorageAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket;

		Item_Data itemTableData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.NPC_EXCHANGE_STONE);
			
		// Combines the stone item, the NPCs recorded in OnClickNpcExchange and the storage id
		// returned by the server into one cutscene, which is queued and shown at once.
		CutSceneClassCompose.CutSceneNpcData cutsceneData = new CutSceneClassCompose.CutSceneNpcData(itemTableData, mCutsceneFeedNpcs, packet.NpcStorageId);
		cutsceneData.SetContinuousCutSceneImmedeately(true);
		NotifyMgr.Instance.AddNotifyData(cutsceneData);
		NotifyMgr.Instance.UpdateImmedeately();
	}
}
