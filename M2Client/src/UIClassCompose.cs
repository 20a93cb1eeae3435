using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2;
using NpcClassData = M2Client.NpcClassData;

/// <summary>
/// Companion combine screen: up to three material companions are selected, fee and material cost
/// are shown, and the server result drives a cutscene.
/// </summary>
public class UIClassCompose : UIBaseDevelopClass
{
	//인게임 이벤트 창 오픈에 필요한 변수
	private int UpdateOverlabCount = -1;

	//컷신 연출에 필요한 변수
	private List<NpcClassBaseData> mCutsceneFeedNpcs = new List<NpcClassBaseData>();

	//생성자
	public UIClassCompose() : 
		base()
	{}

	//시작 셋팅
	public override void Initialize(M2Int64 npcClassDbId)
	{
		// Reset to -1 so the first UpdateUI after opening never matches a real selection count and
		// always redraws.
		UpdateOverlabCount = -1;
		base.Initialize(npcClassDbId);
	}

	//합성으로 화면 셋팅
	public override void DevelopClass(M2Int64 npcDbId)
	{
		//기존에 선택된 Npc 데이터 제거
		EmptyClass();

		//합성 Npc 인벤 셋팅
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED);

		//합성 대상의 데이터를 가져옴
		NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcDbId);

		//합성 조건에 맞는 Npc만 출력
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetCompareClass(npcClassData);

		//합성 대상 제거
		mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;

		//합성 대상 Npc 슬롯 셋팅
		mPageClassDevelop.DevelopInfo.SetClassFeedSlot(npcDbId);

		//합성 퀘스트 안내 버튼 셋팅
		CheckNoDevelop();
		// Assigned after CheckNoDevelop so the guide button always routes to the configured quest
		// shortcut.
		mPageClassDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;

		// Only companions whose table row marks FEED_FOR_EXP are offered as materials; all others
		// are skipped.
		List<M2Int64, UISlot.UISlotType> npcClassList = new List<M2Int64, UISlot.UISlotType>(); 
		foreach(KeyValuePair<M2Int64, NpcClassData> pair in Player.Instance.NpcDic)
		{
			NPC_Class_Data table_data = M2TableDB.NPC_Class.GetDataByID(pair.Value.ClassId);
			if (!StringExt.ToBool(table_data.FEED_FOR_EXP))
				continue;

			npcClassList.Add(pair.Key, UISlot.UISlotType.NPC);
		}

		//Npc 인벤 활성화 상태 셋팅(Enable 상태)
		CheckInventoryDimmdState();

		//재료 Npc 인벤토리 셋팅
		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();
		// The chosen companion is seeded as the first selected entry, so the selection count
		// starts at 1 rather than 0.
		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add(npcDbId, UISlot.UISlotType.NPC);
		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(npcClassList, null, OnClickFeedClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

		//합성 불가 셋팅
		if (mNoDevelop == true)
		{
			// When combining is not allowed the button stays disabled and UpdateUI is skipped, so
			// the overlap counter keeps its old value.
			GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
			return;
		}

		//화면 업데이트
		UpdateUI();
	}

	//합성 기능 소멸
	public override void EmptyClass()
	{        
		//Npc 인벤 종류 셋팅
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET);

		//Null 처리
		mNoDevelop = false;
		// Clearing the class data here means the screen no longer points at a combine target after
		// reset.
		mNpcClassData = null;

		//합성 기능 Null 처리
		mPageClassDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
		mPageClassDevelop.DevelopInfo.SetEmptyItemContents();
		mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;

		//해당 Npc에게 먹일 수 있는 합성용 미네라이트의 테이블 ID를 획득하여 대상 아이템 슬롯 셋팅
		Item_Data table_data = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.NPC_COMPOSE_MATERIAL);
		// The first item of the compose-material category stands in as the target item slot;
		// CheckNoDevelop is handed over as its callback.
		mPageClassDevelop.DevelopInfo.SetItemTargetSlot(table_data, CheckNoDevelop);
		mPageClassDevelop.DevelopInfo.TargetItemSubName.gameObject.SetActive(true);
		// Shows owned material against a requirement of 0, because no material companion is chosen
		// yet.
		mPageClassDevelop.DevelopInfo.TargetItemSubName.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, Player.Instance.GetAsset(ItemCategory.NPC_COMPOSE_MATERIAL), 0);

		List<M2Int64, UISlot.UISlotType> npcClassList = new List<M2Int64, UISlot.UISlotType>();

		foreach(KeyValuePair<M2Int64, NpcClassData> pair in Player.Instance.NpcDic)
		{
			NPC_Class_Data table_data2 = M2TableDB.NPC_Class.GetDataByID(pair.Value.ClassId);
			if (!StringExt.ToBool(table_data2.FEED_FOR_EXP))
				continue;

			npcClassList.Add(pair.Key, UISlot.UISlotType.NPC);
		}

		//Npc 인벤 활성화 상태 셋팅(Enable 상태)
		CheckInventoryDimmdState();

		//재료 Npc 인벤토리 셋팅
		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(npcClassList, null, OnClickFeedClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

		//화면 업데이트
		UpdateUI();
	}

	//재료가 될 Npc를 선택했을 경우
	public override void OnClickFeedClass(M2Int64 npcClassDbId, UISlot.UISlotType type)
	{
		// A shared reference to the inventory's selection list, so changes made by the inventory
		// show up here.
		List<M2Int64, UISlot.UISlotType> select_list = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

		//선택 재료 컨텐츠 슬롯 처리
		if (mPageClassDevelop.DevelopInfo.FeedSlot.Key != npcClassDbId)
		{
			//재료 처리
			if (select_list.Contains(npcClassDbId, type) == true)
			{
				// Only a companion that is already in the selection list is placed in the feed
				// slot.
				mPageClassDevelop.DevelopInfo.SetFeedSlot(npcClassDbId, type);
			}

			//첫 재료를 선정했을 경우
			if (select_list.Count == 1)
			{
				//대상을 선정하도록 합성의 첫 타겟으로 선택함	
				mPageClassDevelop.SetTargetClass(npcClassDbId);
			}
		}
		else
			OnClickFeedSlot(mPageClassDevelop.DevelopInfo.FeedSlot.gameObject);

		// Redraws only when the selection count changed, because UpdateUI ignores repeat calls
		// with the same count.
		UpdateUI();
	}

	//재료 슬롯을 다시 클릭했을 경우
	public override void OnClickFeedSlot(GameObject obj)
	{
		// The base class clears the slot first, so the redraw sees the reduced selection.
		base.OnClickFeedSlot(obj);
		UpdateUI();
	}

	//재료 선택 조건
	public override bool IsFeedEnable()
	{
		//이미 재료 카운트가 3개일 경우
		if (mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Count >= 3)
			return false;

		// Selection is capped at 3 companions; IsFeedEnable returns false once the list holds 3 or
		// more.
		return true;
	}

	//화면 업데이트
	public void UpdateUI()
	{
		//합성 버튼에 대한 연동
		mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickNpcCompose;
		// UpdateUI returns early when the count equals the last one drawn, so a change that keeps
		// the count the same is not redrawn.
		List<M2Int64, UISlot.UISlotType> select_list = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		
		//카운트가 같을 경우 처리하지 않음
		if (UpdateOverlabCount != select_list.Count)
			UpdateOverlabCount = select_list.Count;
		else
			return;

		//합성 보상 정보를 표시하지 않도록 함
		mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(false);

		//기본적으로 합성 퀘스트를 연결한 버튼을 표시하지 않도록 함
		GameObjectExt.SafeSetActive(mPageClassDevelop.DevelopInfo.GuideBtn, false);
		// Shows selected over maximum, for example "2 / 3" with two companions picked.
		mPageClassDevelop.DevelopInfo.FeedItemNameOrCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, select_list.Count, 3);

		//기본적으로 합성 버튼을 비활성화 처리 
		GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);

		//재료가 올라와있을 경우 처리
		if (mPageClassDevelop.DevelopInfo.FeedSlot.Key != 0)
		{
			// The feed slot's companion sets both the grade and the required material cost.
			NpcClassData npcClassData = Player.Instance.GetNpcClassData(mPageClassDevelop.DevelopInfo.FeedSlot.Key);
			long npcComposeMaterialAmount = Player.Instance.GetAsset(ItemCategory.NPC_COMPOSE_MATERIAL);
			int npcComposeDecreaseAmount = GClassHelper.GetNpcComposeRequireItemCost(npcClassData);
			mPageClassDevelop.DevelopInfo.FeedItemNameOrCount.gameObject.SetActive(true);
			mPageClassDevelop.DevelopInfo.ItemNameBGObj.SetActive(true);

			//합성 대상의 정보를 텍스트로 표시
			mPageClassDevelop.DevelopInfo.TargetItemName.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_COMPOSE_TITLE, npcClassData.Grade);
			// The combine fee shown here is what OnClickNpcCompose later checks against the
			// player's goods.
			mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.SetValue(ItemCategory.NPC_COMPOSE_FEE, GClassHelper.GetNpcComposeRubitCost(npcClassData), true, false, false);

			//발전에 필요한 재료의 수량을 가지고 있을 경우
			if (npcComposeMaterialAmount >= npcComposeDecreaseAmount)
			{
				// The button becomes enabled only when there is enough material, the companion is
				// at max level for its line, and exactly 3 are selected.
				mPageClassDevelop.DevelopInfo.TargetItemSubName.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, npcComposeMaterialAmount, npcComposeDecreaseAmount);

				//현재 발전 계통에서 최대 레벨이면
				if (GClassHelper.IsMaxLevelNpcClass(npcClassData))
				{
					//재료가 3마리가 올라왔을 경우
					if (select_list.Count == 3)
					{
						mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(true);
						mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(false);
						
						//보상 정보 화면 셋팅
						mPageClassDevelop.DevelopInfo.classRewardInfo.SetRewardItemInfo(npcClassData.Grade);
						// The reward preview is keyed by the feed companion's grade.
						GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, true, true);
					}
					//재료가 아직 모자를 경우
					else
					{
						mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(true);
						mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_GUIDE, StringType.UI);
					}
				}
			}
			//발전에 필요한 재료의 수량을 가지고 있지 않을 경우
			else
			{
				mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(true);
				
				//퀘스트 바로가기 버튼 활성화
				mPageClassDevelop.DevelopInfo.GuideBtn.gameObject.SetActive(IsGuideButtonActive());
				// Shown in red when owned material is below the requirement, for example 2 owned
				// against 5 needed.
				mPageClassDevelop.DevelopInfo.TargetItemSubName.text = GUIHelper.GetColoredString(M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, npcComposeMaterialAmount, npcComposeDecreaseAmount), Color.red);
				mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_NOTENOUGH_STONE, StringType.UI);
			}
		}
		else
		{
			// With an empty feed slot the reward panel shows its empty state instead of a reward.
			mPageClassDevelop.DevelopInfo.classRewardInfo.gameObject.SetActive(true);
			mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(false);

			//보상 정보 화면 셋팅
			mPageClassDevelop.DevelopInfo.classRewardInfo.SetEmptyFeedState();
		}
	}

	// 퀘스트 바로가기 버튼을 표시해야 하는 부분
	public bool IsGuideButtonActive()
	{
		return M2SharedConfig.Instance.CLASS_COMPOSE_SHORTCUT != QuestShortcutType.NONE;
	}
	#region UI EVENT DELEGATE
	public void OnClickShoutCutButton(GameObject obj)
	{
		GQuestHelper.QuestShortcut(M2SharedConfig.Instance.CLASS_COMPOSE_SHORTCUT);
	}

	//Npc 합성을 요청했을 경우
	public void OnClickNpcCompose(GameObject obj)
	{
		//재료 저장소가 가득 찬 상태일 경우
		if (Player.Instance.CheckStorageCost(StorageType.MATERIAL_STORAGE_POINT, true) == false)
			return;

		//합성에 필요한 루비가 부족할 경우
		if (Player.Instance.CheckGoods(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount()) == false)
			return;

		//컷신 연출에 필요한 재료가 될 Npc
		mCutsceneFeedNpcs.Clear();

		//합성 요청
		CGNpcComposeReqPacket packet = new CGNpcComposeReqPacket();
		// The current compose event id goes with every request.
		packet.NpcComposeEventId = GClassHelper.ComposeEventID;

		List<M2Int64, UISlot.UISlotType> select_list = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		for (int i = 0; i < select_list.Count; i++)
		{
			//재료 Npc의 DB ID를 보냄
			NpcClassData data = Player.Instance.GetNpcClassData(select_list[i].Key);
			// Material data is copied here before NpcClassClear runs, because the cutscene needs
			// it after the selection is wiped.
			mCutsceneFeedNpcs.Add(data);
			packet.NpcFeedIdList.Add((long)select_list[i].Key);
		}
			
		//합성할 Npc 소멸
		mPageClassDevelop.NpcClassClear();

		// The selection is already cleared before the reply arrives, so HandlePacket must not read
		// it.
		M2Network.GGameServer.Instance.Send(packet, HandlePacket);

		//합성 재료 아이템 소모
		for (int i = 0; i < mCutsceneFeedNpcs.Count; i++) {
			string materialName = M2TableDB.Character.GetDataByID((int)mCutsceneFeedNpcs[i].CharacterTableId).NAME;
			// Reports one consumed unit per material companion, named by its character table
			// entry.
			SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(materialName, 1, AssetUpdateReason.CLASS_COMPOSE);
		}
	}

	private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		// One reply can hold several results; unknown packet ids are ignored.
		GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < (packet).ResultList.Count; ++i)
		{
			PacketBase result_packet = packet.ResultList[i];

			switch (result_packet.PacketId)
			{
				//Npc 합성 결과
				case (int)CGPacketId.GC_NpcComposeAnsPacketId:
				{
					NpcComposeAnsPacketHandler(result_packet);
					break;
				}
				//Npc 합성 후 Npc 창고로 저장 결과
				case (int)CGPacketId.GC_InsertNpcStorageAnsPacketId:
				{
					InsertNpcStorageAnsPacketHandler(result_packet);
					break;
				}
			}
		}
	}

	//Npc 합성 결과
	private void NpcComposeAnsPacketHandler(PacketBase recvedPacket)
	{
		GCNpcComposeAnsPacket packet = recvedPacket as GCNpcComposeAnsPacket;

		//성공을 했을 경우
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			//발전 연출을 하는 것이 아니라 발전 대상 Npc를 넣고 연출 함수를 호출
			DevelopEndTargetItem();
		}
		else if (packet.ErrorCode == ContentsErrorCode.INVALID_NPC_COMPOSE)
		{
			CGNpcComposeInfoReqPacket request = new CGNpcComposeInfoReqPacket();
			// On an invalid compose the client asks for fresh compose info instead of playing the
			// scene.
			M2Network.GGameServer.Instance.Send(request);
		}
	}

	//Npc 합성 후 Npc 창고로 저장 결과
	private void InsertNpcStorageAnsPacketHandler(PacketBase recvedPacket)
	{
		// Only the storage-insert reply counts a fusion toward the shop condition; the compose
		// reply alone does not.
		Player.Instance.ReserveShopCondAccumulate(AccumulateType.NPC_FUSION_COUNT);

		GCInsertNpcStorageAnsPacket packet = recvedPacket as GCInsertNpcStorageAnsPacket;

		Item_Data itemTableData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.NPC_COMPOSE_MATERIAL);

		//다음 알림창으로 넘어가는 컷신 연출 노티 데이터를 생성
		CutSceneClassCompose.CutSceneNpcData cutSceneNotify = new CutSceneClassCompose.CutSceneNpcData(itemTableData, mCutsceneFeedNpcs, packet.NpcStorageId);
		cutSceneNotify.SetContinuousCutSceneImmedeately();
		NotifyMgr.Instance.AddNotifyData(cutSceneNotify);
		NotifyMgr.Instance.UpdateImmedeately();
	}
	#endregion UI EVENT DELEGATE
}
