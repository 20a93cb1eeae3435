/*
 * Drives the grade-up tab of the class-develop page for NPCs. A chosen NPC's class type and
 * current grade select grade-up stones and a cash price from the grade-up table, and a button
 * sends a promotion request. DevelopClass and OnClickTargetClass load an NPC, and EmptyClass
 * resets to no selection with the button disabled. UpdateUI sets mGradeUpEnable, the labels and
 * the button state, which OnClickGradeUp checks again before sending. On a success answer, the
 * handler builds a grade-up cutscene from the first queued class-up cutscene and the stone
 * recorded in mCutsceneFeedItems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

using ConditionType = global::AccumulateType;
using M2;
using M2Client;

public class UIClassGradeUp : UIBaseDevelopClass
{
	/// <summary>
	/// Set by UpdateUI when the owned stones cover the requirement; while it is false,
	/// OnClickGradeUp refuses with a dialog.
	/// </summary>
	bool mGradeUpEnable = false;

	/// <summary>
	/// Holds the grade-up stone item for the cutscene; it is cleared and refilled on each request.
	/// </summary>
	List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

	/// <summary>
	/// The feed inventory type is set before the base call, and the guide button is bound to the
	/// configured quest shortcut.
	/// </summary>
	public override void DevelopClass(M2.M2Int64 npcClassDbId)
	{
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED);

		base.DevelopClass(npcClassDbId);
		mPageClassDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;

		// 인벤 설정.
		List<M2Int64, UISlot.UISlotType> itemList = new List<M2Int64, UISlot.UISlotType>();

		// Lists only NPCs whose class table has FEED_FOR_EXP set.
		foreach (KeyValuePair<M2Int64, M2Client.NpcClassData> iterator in Player.Instance.NpcDic)
		{
			NPC_Class_Data npcClassTable = M2TableDB.NPC_Class.GetDataByID(iterator.Value.ClassId);
			if (false == npcClassTable.FEED_FOR_EXP.ToBool())
				continue;
			itemList.Add(iterator.Key, UISlot.UISlotType.NPC);
		}

		//인벤 비활성 설정.
		CheckInventoryDimmdState();

		// The selection is reset to just npcClassDbId before Initialize.
		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();

		mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add(npcClassDbId, UISlot.UISlotType.NPC);

		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(itemList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

		// When mNoDevelop is set, the button is disabled and UpdateUI is skipped, so no stone or
		// cost lookups run for this NPC.
		if (mNoDevelop)
		{
			GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
			return;
		}
		UpdateUI();
	}

	/// <summary>
	/// Unlike DevelopClass, this does not call UpdateUI, so the button stays disabled until a
	/// target is chosen.
	/// </summary>
	public override void EmptyClass()
	{
		mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_TARGET);

		base.EmptyClass();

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

		mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(itemList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

		GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
	}

	/// <summary>
	/// Every click first resets the page through EmptyClass. A click on the current target stops
	/// there; any other NPC is then loaded and refreshed.
	/// </summary>
	public override void OnClickTargetClass(M2Int64 ClassDbId, UISlot.UISlotType type)
	{
		List<M2Int64, UISlot.UISlotType> pickList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

		// 선택한걸 한번더 눌렀을때 전부 비운다.
		if (mPageClassDevelop.DevelopInfo.TargetSlot.Key == ClassDbId)
		{
			EmptyClass();
			return;
		}
		EmptyClass();

		mPageClassDevelop.SetTargetClass(ClassDbId);

		UpdateUI();
	}

	public void UpdateUI()
	{
		UIClassDevelopStat classDevelopStat = mPageClassDevelop.DevelopInfo.classDevelopStat;
		UILabel feedItemNameOrCount = mPageClassDevelop.DevelopInfo.FeedItemNameOrCount;
		UILabel guideLabel = mPageClassDevelop.DevelopInfo.GuideLabel;
		UIEventListener oneBtnGoodsPointEventListener = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
		UIPoint oneBtnPoint = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
		UIEventListener guideButton = mPageClassDevelop.DevelopInfo.GuideBtn;
		UIGoodsPointButton oneBtnGoodsPoint = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint;

		oneBtnGoodsPointEventListener.onClick = OnClickGradeUp;

		// Grade is 1-based and the table arrays are 0-based, so a grade 2 NPC reads
		// GRADE_UP_STONE_G[1], GRADE_UP_STONE_COUNT_G[1] and GRADE_UP_COST_G[1]. mNpcClassData
		// must be set before this runs.
		int index = (int)mNpcClassData.Grade - 1;
		var classTable = M2TableDB.NPC_Class.GetDataByID(mNpcClassData.ClassId);
		var uppertable = M2TableDB.NPC_Grade_Up.GetDataByCLASS_TYPE(classTable.CLASS_TYPE);
		var itemData = M2TableDB.Item.GetDataByNAME(uppertable.GRADE_UP_STONE_G[index]);
		var remainCnt = uppertable.GRADE_UP_STONE_COUNT_G[index];
		int currencyCnt = Player.Instance.GetAsset(itemData.ID);

		mPageClassDevelop.DevelopInfo.SetFeedSlot(itemData, false);
		// Example: 4 stones owned with 6 required gives false, a red count of 4 against 6, the
		// guide label and a disabled button.
		mGradeUpEnable = remainCnt <= currencyCnt;

		Int32 requireCnt = uppertable.GRADE_UP_STONE_COUNT_G[(int)mNpcClassData.Grade - 1];

		feedItemNameOrCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, currencyCnt, requireCnt);

		if (currencyCnt < requireCnt)
		{
			GUIHelper.UpdateLabelColor(feedItemNameOrCount, Color.red);
			guideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_GRADEUP, StringType.UI, true);
			guideLabel.gameObject.SetActive(true);
			guideButton.gameObject.SetActive(IsGuideButtonActive());
			classDevelopStat.gameObject.SetActive(false);

			GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
		}
		else
		{
			// With enough stones, the button is enabled unless mContentsLock is set.
			GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock);
		}
		
		// Previews the NPC's stats at its current level plus one, together with its break limit
		// level.
		classDevelopStat.SetNpcDevelopStat(mNpcClassData, (short)(mNpcClassData.Level + 1), mNpcClassData.GetBreakLimitLevel(),
											GClassHelper.UseClassGradeUp(mNpcClassData.DbId, BaseClassEnum.NPC));
		// 다이아몬드.
		Int32 diaCost = (int)uppertable.GRADE_UP_COST_G[(int)mNpcClassData.Grade - 1];
		// The table price can be changed by an operation event. If 500 becomes 400, then 400 is
		// shown and hasEvent marks the change.
		Int32 goods = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.ADD_CHARACTER_GRADEUP_CONSUMING_CURRENCY,
																		diaCost, new CharacterOperationEventParam(BaseClassEnum.NPC));
		oneBtnPoint.SetValue(ItemCategory.CASH, goods, hasEvent: (goods != diaCost));

		// The indicator also needs enough cash for the adjusted price, so it can be off while the
		// button is enabled.
		bool isUsableGoods = (currencyCnt >= requireCnt && !mContentsLock &&
				Player.Instance.IsEnoughAsset(ItemCategory.CASH, goods));

		oneBtnGoodsPoint.SetIndicator(isUsableGoods);
	}

	/// <summary>
	/// True when a grade-up quest shortcut is configured.
	/// </summary>
	public bool IsGuideButtonActive()
	{
		return M2SharedConfig.Instance.CLASS_GRADE_UP_SHORTCUT != QuestShortcutType.NONE;
	}

	public void OnClickShoutCutButton(GameObject obj)
	{
		GQuestHelper.QuestShortcut(M2SharedConfig.Instance.CLASS_GRADE_UP_SHORTCUT);
	}

	/// <summary>
	/// Checks run in order: cash for the shown price, then mGradeUpEnable from the last UpdateUI,
	/// then the level requirement, then the grade cap. Any failure returns before a request is
	/// sent, and the last three show a dialog.
	/// </summary>
	public void OnClickGradeUp(GameObject obj)
	{
		if (false == Player.Instance.CheckGoods(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(),true))
			return;

		if (false == mGradeUpEnable)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION_2, StringType.UI, true)));
			return;
		}

		NPC_Class_Data classTableData = M2TableDB.NPC_Class.GetDataByID(mNpcClassData.ClassId);
		// Uses the same grade-to-index rule as UpdateUI.
		int index = (int)mNpcClassData.Grade - 1;
		var upperTable = M2TableDB.NPC_Grade_Up.GetDataByCLASS_TYPE(classTableData.CLASS_TYPE);
		var itemData = M2TableDB.Item.GetDataByNAME(upperTable.GRADE_UP_STONE_G[index]);

		// The level must reach MAX_LEVEL_GRADE for the current index. The message reads the same
		// index.
		if (false == (mNpcClassData.Level >= M2SharedConfig.Instance.MAX_LEVEL_GRADE[index]))
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(
				M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION_3, 
										M2SharedConfig.Instance.MAX_LEVEL_GRADE[index])));
			return;
		}

		// An NPC already at MAX_CLASS_GRADE is refused even when stones, cash and level all
		// suffice.
		if (mNpcClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION, StringType.UI, true)));
			return;
		}

		// Cutscene 아이템 찾아놓기.
		mCutsceneFeedItems.Clear();
		// The stone item is recorded only for an NPC with a positive DbId; otherwise the cutscene
		// gets an empty item list.
		if (mNpcClassData.DbId > 0)
		{
			Item_Data itemDataticket = M2TableDB.Item.GetDataByID(itemData.ID);
			mCutsceneFeedItems.Add(itemDataticket);
		}

		M2Share.Packet.CGPacket.CGPromotionNpcReqPacket sendPacket = new M2Share.Packet.CGPacket.CGPromotionNpcReqPacket();
		sendPacket.NpcId = mNpcClassData.DbId;
		M2Network.GGameServer.Instance.Send(sendPacket, HandlePacket);
	}

	/// <summary>
	/// Only the promotion result is handled; other sub-results in the answer are ignored.
	/// </summary>
	void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRequestAnsPacket RecvPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;

		for (int i = 0; i < RecvPacket.ResultList.Count; ++i)
		{
			SytaVia.PacketBase packet = RecvPacket.ResultList[i];
			switch (packet.PacketId)
			{
				case 2826: PromotionNpcAnsPacketHandler(packet); break;
				default: break;
			}
		}
	}

	void PromotionNpcAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket;
		if (packet.ErrorCode == 0)
		{
			// Runs on every success, before the checks below can return early.
			Player.Instance.ReserveShopCondAccumulate(ConditionType.NPC_GRADE);
			
			// Takes the class-up cutscenes already queued in NotifyMgr; the first one supplies the
			// before level, exp, grade and break count.
			var cutsceneList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
			// Reads the NPC again by DbId so the cutscene's after state comes from the player's
			// current data.
			M2Client.NpcClassData npcClass = Player.Instance.GetNpcClassData(mNpcClassData.DbId);

			// With no NPC data or no queued cutscene, the method returns without a cutscene and
			// without refreshing the page.
			if (npcClass == null || cutsceneList.Count == 0)
				return;

			M2Client.ClassLevelUpData levelUpData = new M2Client.ClassLevelUpData(
				cutsceneList[0].Data.BeforeLevel,
				cutsceneList[0].Data.BeforeExp,
				cutsceneList[0].Data.BeforeGrade,
				cutsceneList[0].Data.BeforeBreakCount,
				npcClass
			);

			CutSceneClassUp.CutSceneItemData cutsceneData = new CutSceneClassUp.CutSceneItemData(
				levelUpData, cutsceneList[0].BeforeBaseClassData,
				CutSceneClassUp.CLASS_UP_TYPE.GRADE, mCutsceneFeedItems, true
			);
			cutsceneData.SetContinuousCutSceneImmedeately(true);

			NotifyMgr.Instance.AddNotifyData(cutsceneData);
			NotifyMgr.Instance.UpdateImmedeately();

			// Reloads the page info after the cutscene has been queued and shown.
			mPageClassDevelop.InitDevelopClassInfo(true);
		}
	}
}
