/*
 * Runs the level-up tab of the class develop page. A target class is chosen with EmptyClass, and
 * DevelopClass then lists the NPCs and EXP_BOOK or BUCKET items that can be fed to it. Each feed
 * click queues a cutscene that animates a preview of the gauge and level, and UpdateUI then picks
 * between a zein-cost level-up and an item-based determine-level action. OnClickLevelUp and
 * OnClickChangeLevel send the requests. HandlePacket routes the answers to handlers that compare
 * the new server data with the snapshot fields taken in DevelopClass.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;

public class UIClassLevelUp : UIBaseDevelopClass
{
	/// <summary>
	/// Gauge, percent label and level label are cached from the page's DevelopInfo in Initialize
	/// and updated by Co_PlayExpEffect and UpdateUI.
	/// </summary>
	private UISlider mTargetClassExpExpect;

	private UILabel mTargetClassExpPercent;

	private UILabel mTargetClassLevel;

	private UIClassDevelopStat mClassDevelopStat;

	private UIEventListener mClassLevelUpEventListener;

	private UILabel mFeedItemNameOrCount;

	/// <summary>
	/// Right-hand label and cost point of the shared two-button widget; UpdateUI rebinds its click
	/// listener between OnClickLevelUp and OnClickChangeLevel.
	/// </summary>
	private UILabel mTwoBtn_RightLabel;

	private UIPoint mClassLevelUpCost;

	/// <summary>
	/// Values of the target taken in DevelopClass before any request. DevelopNpcAnsPacketHandler
	/// compares the refreshed server data against them to decide between a level-up cutscene and an
	/// exp-only message.
	/// </summary>
	private int mCurrentExp;

	private int mCurrentLevel;

	private int mCurrentGrade;

	private int mCurrentBreakLimit;

	private int mCurrentCombatPower;

	/// <summary>
	/// True when the target, or the preview in Co_PlayExpEffect or SetAutoLevelList, is at max
	/// level with full exp; while set, IsFeedEnable only accepts bucket or exp book items.
	/// </summary>
	private bool mIsMaxLevel;

	/// <summary>
	/// Feed NPCs and items are collected just before a request is sent, so the answer handlers can
	/// show what was consumed in the cutscene.
	/// </summary>
	private List<NpcClassBaseData> mCutsceneFeedNpcList = new List<NpcClassBaseData>();

	private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

	/// <summary>
	/// Before/after preview data for the gauge; rebuilt in DevelopClass and updated by
	/// Co_PlayExpEffect.
	/// </summary>
	private LevelUpExpData mLevelUpExpData;

	public override void Initialize(M2Int64 npcClassDbId)
	{
		// Widget references must be in place before base.Initialize runs, because the other
		// methods here use them without null checks.
		this.mTargetClassExpExpect = this.mPageClassDevelop.DevelopInfo.TargetItemExpExpect;
		this.mTargetClassExpPercent = this.mPageClassDevelop.DevelopInfo.TargetItemExpPercent;
		this.mTargetClassLevel = this.mPageClassDevelop.DevelopInfo.TargetItemLevel;
		this.mClassDevelopStat = this.mPageClassDevelop.DevelopInfo.classDevelopStat;
		this.mClassLevelUpEventListener = this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener;
		this.mFeedItemNameOrCount = this.mPageClassDevelop.DevelopInfo.FeedItemNameOrCount;
		this.mTwoBtn_RightLabel = this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.Label;
		this.mClassLevelUpCost = this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.Point;
		base.Initialize(npcClassDbId);
	}

	public override void DevelopClass(M2Int64 npcClassDbId)
	{
		// Switches the inventory to feed mode before base.DevelopClass, which sets mNpcClassData
		// that every step below reads.
		this.mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED);
		base.DevelopClass(npcClassDbId);
		this.mIsMaxLevel = false;
		if (GClassHelper.IsMaxLevelNpcClass(this.mNpcClassData))
		{
			this.mIsMaxLevel = true;
		}
		else
		{
			this.mIsMaxLevel = false;
		}
		this.mPageClassDevelop.DevelopInfo.AutoSelect.onClick = new UIEventListener.VoidDelegate(this.OnClickAutoLevelUpList);
		// Snapshot of the target's pre-feed state, read later by DevelopNpcAnsPacketHandler.
		this.mCurrentExp = (int)this.mNpcClassData.Exp;
		this.mCurrentLevel = (int)this.mNpcClassData.Level;
		this.mCurrentGrade = (int)this.mNpcClassData.Grade;
		this.mCurrentBreakLimit = this.mNpcClassData.GetBreakLimitLevel();
		this.mCurrentCombatPower = (int)this.mNpcClassData.CombatPower;
		List<M2Int64, UISlot.UISlotType> list = new List<M2Int64, UISlot.UISlotType>();
		HashSet<int> hashSet = new HashSet<int>();
		// Storage NPCs are collapsed to one slot per class id, and hashSet skips class ids already
		// seen. The slot key is the largest db id stored for that class; for example, ids 101, 105
		// and 103 give one slot keyed 105.
		foreach (KeyValuePair<M2Int64, NpcStorageData> current in Player.Instance.NpcStorageDic)
		{
			int classId = current.Value.ClassId;
			NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(classId);
			if (StringExt.ToBool(dataByID.FEED_FOR_EXP))
			{
				if (!hashSet.Contains(classId))
				{
					hashSet.Add(classId);
					List<long> npcStorageClassDbIdList = Player.Instance.GetNpcStorageClassDbIdList(classId);
					long num = 0L;
					for (int i = 0; i < npcStorageClassDbIdList.Count; i++)
					{
						if (num < npcStorageClassDbIdList[i])
						{
							num = npcStorageClassDbIdList[i];
						}
					}
					list.Add((M2Int64)num, UISlot.UISlotType.NPC_STORAGE);
				}
			}
		}
		// Owned NPCs are listed one by one. An entry is dropped only when both its key and its
		// ClassEnum match the target, so the target cannot be fed to itself.
		foreach (KeyValuePair<M2Int64, NpcClassData> current2 in Player.Instance.NpcDic)
		{
			NPC_Class_Data dataByID2 = M2TableDB.NPC_Class.GetDataByID(current2.Value.ClassId);
			if (StringExt.ToBool(dataByID2.FEED_FOR_EXP))
			{
				if ((long)current2.Key != (long)this.mNpcClassData.DbId || current2.Value.ClassEnum != this.mNpcClassData.ClassEnum)
				{
					list.Add(current2.Key, UISlot.UISlotType.NPC);
				}
			}
		}
		// Item id to owned amount. Only exp books and buckets with a nonzero count are included,
		// and a bucket entry with the same id as an exp book overwrites it.
		Dictionary<M2Int, M2Int> feedItemDic = new Dictionary<M2Int, M2Int>();
		List<Item_Data> expBookList = M2TableDB.Item.SelectByCATEGORY(ItemCategory.EXP_BOOK.ToString());
		for (int j = 0; j < expBookList.Count; j++)
		{
			int expBookAmount = Player.Instance.GetAsset((int)expBookList[j].ID);
			if (expBookAmount != 0)
			{
				feedItemDic[expBookList[j].ID] = (M2Int)expBookAmount;
			}
		}
		List<Item_Data> bucketList = M2TableDB.Item.SelectByCATEGORY(ItemCategory.BUCKET.ToString());
		for (int k = 0; k < bucketList.Count; k++)
		{
			int bucketAmount = Player.Instance.GetAsset((int)bucketList[k].ID);
			if (bucketAmount != 0)
			{
				feedItemDic[bucketList[k].ID] = (M2Int)bucketAmount;
			}
		}
		this.CheckInventoryDimmdState();
		this.mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(list, feedItemDic, new UIClassDevelopPageInventory.ClassAndSlotDelegate(this.OnClickFeedClass), new Action<M2Int>(this.OnClickFeedItem), new UIClassDevelopPageInventory.IsSelectAddEnableDelegate(this.IsFeedEnable), CONTENT_SORT_TYPE.NPC_DEVELOP_FEED);
		GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.AutoSelect, !this.mContentsLock && !this.mNoDevelop, true);
		GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, !this.mContentsLock && !this.mNoDevelop, true);
		// Preview data starts from the target's current state, and UpdateUI then draws the initial
		// cost and labels.
		this.mLevelUpExpData = new LevelUpExpData(this.mNpcClassData, false);
		this.UpdateUI(false);
	}

	public override void EmptyClass()
	{
		// Target-selection mode: only owned NPCs that can take exp are listed, no items are
		// passed, and clicks go to OnClickTargetClass. Both action buttons stay disabled until a
		// target is chosen.
		this.mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_TARGET);
		base.EmptyClass();
		List<M2Int64, UISlot.UISlotType> list = new List<M2Int64, UISlot.UISlotType>();
		foreach (KeyValuePair<M2Int64, NpcClassData> current in Player.Instance.NpcDic)
		{
			NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(current.Value.ClassId);
			if (StringExt.ToBool(dataByID.FEED_FOR_EXP))
			{
				list.Add(current.Key, UISlot.UISlotType.NPC);
			}
		}
		this.CheckInventoryDimmdState();
		this.mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(list, null, new UIClassDevelopPageInventory.ClassAndSlotDelegate(this.OnClickTargetClass), null, new UIClassDevelopPageInventory.IsSelectAddEnableDelegate(this.IsFeedEnable), CONTENT_SORT_TYPE.NPC_DEVELOP);
		GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.AutoSelect, false, true);
		GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, false, true);
	}

	public override void OnClickFeedClass(M2Int64 npcClassDbId, UISlot.UISlotType type)
	{
		// Stops any running gauge coroutine on this component before a new preview starts.
		base.StopAllCoroutines();
		// Clicking the NPC already shown in the feed slot is treated as a click on the slot itself
		// and ends here, without the preview below. Otherwise the slot shows the NPC only if the
		// inventory lists it as selected.
		if (this.mPageClassDevelop.DevelopInfo.FeedSlot.Key != (long)npcClassDbId)
		{
			List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
			if (selectClassList.Contains(npcClassDbId, type))
			{
				this.mPageClassDevelop.DevelopInfo.SetFeedSlot(npcClassDbId, type);
			}
		}
		else
		{
			this.OnClickFeedSlot(this.mPageClassDevelop.DevelopInfo.FeedSlot.gameObject);
			return;
		}
		// The preview runs for both selection and deselection, because Co_PlayExpEffect reads the
		// whole selection list each time.
		this.LevelUpCutScene((int)npcClassDbId, type);
	}

	public override void OnClickFeedItem(M2Int itemTableId)
	{
		ItemCategory itemCategory = ItemCategory.NONE;
		// Item ids with no known category are ignored.
		if (!GItemHelper.TryGetItemTableCategoryByItemTableId((int)itemTableId, out itemCategory))
		{
			return;
		}
		if (itemCategory == ItemCategory.BUCKET || itemCategory == ItemCategory.EXP_BOOK)
		{
			// For buckets and exp books, clicking the item already in the feed slot acts like
			// clicking the slot.
			if (this.mPageClassDevelop.DevelopInfo.FeedSlot.Key == (int)itemTableId)
			{
				this.OnClickFeedSlot(this.mPageClassDevelop.DevelopInfo.FeedSlot.gameObject);
				return;
			}
		}
		Item_Data dataByID = M2TableDB.Item.GetDataByID((int)itemTableId);
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// Items sit in the selection list keyed by their table id widened to M2Int64 with slot
		// type ITEM.
		if (selectClassList.Contains((M2Int64)(long)(int)itemTableId, UISlot.UISlotType.ITEM))
		{
			this.mPageClassDevelop.DevelopInfo.SetFeedSlot(dataByID, true);
		}
		this.LevelUpCutScene((int)itemTableId, UISlot.UISlotType.ITEM);
	}

	public override void OnClickFeedSlot(GameObject obj)
	{
		// Slots with a type replay the preview before the base handler processes the slot click.
		UISlot uISlot = obj.SafeGetComponent<UISlot>();
		if (uISlot.SlotType != UISlot.UISlotType.NONE)
		{
			this.LevelUpCutScene((int)uISlot.Key, uISlot.SlotType);
		}
		base.OnClickFeedSlot(obj);
	}

	public override bool IsFeedEnable()
	{
		// With no target there is no max-level limit, so the flag is cleared.
		if (this.mNpcClassData == null)
		{
			this.mIsMaxLevel = false;
		}
		// At max level, only a bucket or exp book in the feed slot keeps selection enabled, since
		// the determine-level path does not need exp headroom.
		if (this.mIsMaxLevel)
		{
			UISlot feedSlot = this.mPageClassDevelop.DevelopInfo.FeedSlot;
			if (feedSlot != null && feedSlot.SlotType == UISlot.UISlotType.ITEM)
			{
				ItemCategory itemCategory = ItemCategory.NONE;
				if (GItemHelper.TryGetItemCategoryById((int)feedSlot.Key, out itemCategory) && (itemCategory == ItemCategory.BUCKET || itemCategory == ItemCategory.EXP_BOOK))
				{
					return true;
				}
			}
			return false;
		}
		// Otherwise up to 20 entries can be selected: at 19 this returns true, at 20 false. The
		// same limit is shown by UpdateUI's count label.
		return this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Count < 20;
	}

	public void LevelUpCutScene(int key, UISlot.UISlotType slot)
	{
		// A click during a running gauge cutscene skips it. If that preview had raised the level,
		// the level-label effect is played first so the jump is still marked.
		if (CutSceneMgr.Instance.IsPlayingCutScene(CutSceneTag.DEVELOP_CALSS_LEVEL_UP))
		{
			if (this.mLevelUpExpData.BeforeLevel < this.mLevelUpExpData.AfterLevel)
			{
				Fx fx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_M01", this.mTargetClassLevel.transform, FxUsage.UI);
				fx.SetTargetUIWidget(this.mTargetClassLevel.GetComponent<UIWidget>());
				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(this.mTargetClassLevel.GetComponent<UIWidget>(), fx.gameObject, true);
			}
			CutSceneMgr.Instance.Skip(CutSceneTag.DEVELOP_CALSS_LEVEL_UP);
		}
		else
		{
			// With no cutscene running, UpdateUI(false) refreshes labels and cost right away.
			this.UpdateUI(false);
		}
		// Queues the gauge coroutine as a notify item, with UpdateUI as its end callback. ESC is
		// blocked, and the tag lets the next click or StopDevelopCutScene skip it.
		CutSceneEndFuncData cutSceneEndFuncData = new CutSceneEndFuncData(this.Co_PlayExpEffect(key, slot), new Action<bool>(this.UpdateUI), PriorityType.DEVELOP_LEVELUP_GAUGE);
		cutSceneEndFuncData.SetFlag(new CutSceneBitFlag[]
		{
			CutSceneBitFlag.RESTRIC_ESC
		});
		cutSceneEndFuncData.SetTag(CutSceneTag.DEVELOP_CALSS_LEVEL_UP);
		NotifyMgr.Instance.AddNotifyData(cutSceneEndFuncData);
	}

	public override void StopDevelopCutScene()
	{
		CutSceneMgr.Instance.Skip(CutSceneTag.DEVELOP_CALSS_LEVEL_UP);
	}

	private IEnumerator Co_PlayExpEffect(int key, UISlot.UISlotType type)
	{
		// The target can be cleared while the notify waits, so a null target ends the coroutine at
		// once.
		if (this.mNpcClassData == null)
		{
			yield break;
		}
		// This check still uses the flag from the previous preview, before it is recomputed below.
		if (this.mIsMaxLevel)
		{
			this.UpdateUI(false);
		}
		int afterLevel = 0;
		int afterExp = 0;
		int maxExp = 0;
		int maxLevel = 0;
		List<M2Int64, UISlot.UISlotType> feedClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// Post-feed level and exp are computed over the whole selection list; maxExp and maxLevel
		// come back as the caps for the target.
		GUIHelper.GetLevelUpExpValue(this.mNpcClassData.DbId, UISlot.UISlotType.NPC, feedClassList, ref afterExp, ref afterLevel, ref maxExp, ref maxLevel);
		this.mLevelUpExpData.SetAfterLevelUpData(afterLevel, afterExp);
		// At or beyond both caps the preview counts as maxed, which changes IsFeedEnable and the
		// gauge ends in GetStartAndEndValue.
		this.mIsMaxLevel = (afterLevel >= maxLevel && afterExp >= maxExp);
		this.mClassDevelopStat.SetNpcDevelopStat(this.mNpcClassData, afterLevel, this.mNpcClassData.GetBreakLimitLevel(), true);
		// The preview can also go down when entries are deselected; levelUpUse picks the count
		// direction for the loop.
		bool levelUpUse = this.mLevelUpExpData.BeforeLevel < this.mLevelUpExpData.AfterLevel;
		// The 0.8 s animation is shared among the gauge segments. For example, BreakCount 3 with
		// afterExp 5 gives 4 segments of 0.2 s each, while afterExp 0 gives 3 segments of about
		// 0.267 s. A zero count uses the full 0.8 s.
		int sliderTimeCutNum = (afterExp != 0) ? (this.mLevelUpExpData.BreakCount + 1) : this.mLevelUpExpData.BreakCount;
		float sliderTime = (sliderTimeCutNum != 0) ? (0.8f / (float)sliderTimeCutNum) : 0.8f;
		float startValue = 0f;
		float endValue = 0f;
		// One pass per level crossed, plus the starting level. The loop stops early if the target
		// is cleared or CheckChangeGauge reports nothing left to move.
		for (int i = 0; i <= this.mLevelUpExpData.BreakCount; i++)
		{
			if (this.mNpcClassData == null)
			{
				break;
			}
			if (!this.mLevelUpExpData.CheckChangeGauge())
			{
				break;
			}
			int level = (!levelUpUse) ? (this.mLevelUpExpData.BeforeLevel - i) : (this.mLevelUpExpData.BeforeLevel + i);
			this.mTargetClassLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LEVEL_AND_MAX_LEVEL, new object[]
			{
				level,
				maxLevel
			});
			if (levelUpUse)
			{
				// With at most 4 level steps, the effect plays on every step except the first.
				// With more steps the integer division runs before Ceil: BreakCount 10 gives 10/4
				// = 2, so the effect plays on i = 0, 2, 4, 6, 8 and 10.
				if ((i != 0 && this.mLevelUpExpData.BreakCount <= 4) || (4 < this.mLevelUpExpData.BreakCount && (float)i % Mathf.Ceil((float)(this.mLevelUpExpData.BreakCount / 4)) == 0f))
				{
					Fx fx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_M01", this.mTargetClassLevel.transform, FxUsage.UI);
					fx.SetTargetUIWidget(this.mTargetClassLevel.GetComponent<UIWidget>());
					UIAutoRenderQueue.SetAutoRenderQueuePanelForward(this.mTargetClassLevel.GetComponent<UIWidget>(), fx.gameObject, true);
				}
			}
			NPC_Class_Level_Up_Data dataByLEVEL = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(level);
			// Required exp per level is stored per base grade, with grade 1 at index 0, and is the
			// denominator for the start and end values of this segment.
			maxExp = (int)dataByLEVEL.REQUIRE_EXP_G[(int)this.mNpcClassData.BaseGrade - 1];
			bool continuePoint = GUIHelper.GetStartAndEndValue(i, this.mLevelUpExpData.BreakCount, this.mLevelUpExpData.BeforeExp, this.mLevelUpExpData.AfterExp, maxExp, levelUpUse, this.mIsMaxLevel, ref startValue, ref endValue);
			// GetStartAndEndValue returns true for segments that need no animation, and those are
			// skipped.
			if (continuePoint)
			{
				continue;
			}
			float time = 0f;
			while (time <= sliderTime)
			{
				time += Time.deltaTime;
				// The end value is floored to four decimals, so 0.123456 becomes 0.1234, which
				// keeps the percent text from rounding up past the real value.
				endValue = Mathf.Floor(endValue / 0.0001f) * 0.0001f;
				this.mTargetClassExpExpect.value = Mathf.Lerp(startValue, endValue, time / sliderTime);
				this.mTargetClassExpPercent.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, new object[]
				{
					GClassHelper.GetPercentExpBySlider(this.mTargetClassExpExpect.value)
				});
				yield return null;
			}
			// Set the exact end value after the last frame, since time can run past sliderTime and
			// Lerp clamps.
			this.mTargetClassExpExpect.value = endValue;
			this.mTargetClassExpPercent.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, new object[]
			{
				GClassHelper.GetPercentExpBySlider(this.mTargetClassExpExpect.value)
			});
		}
		// Marks the after state as the new baseline for the next preview.
		this.mLevelUpExpData.AfterLevelChange();
	}

	public void UpdateUI(bool skip)
	{
		if (this.mNpcClassData == null)
		{
			return;
		}
		// skip is true when called as the cutscene end callback after a skip, which applies the
		// after state that the coroutine did not reach.
		if (skip)
		{
			this.mLevelUpExpData.AfterLevelChange();
		}
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// Any bucket or exp book in the selection switches the button to the determine-level
		// action with no zein cost; otherwise it is a paid level-up.
		bool flag = selectClassList.Exists(delegate(KeyValuePair<M2Int64, UISlot.UISlotType> item)
		{
			if (item.Value == UISlot.UISlotType.ITEM)
			{
				ItemCategory itemCategory = ItemCategory.NONE;
				return GItemHelper.TryGetItemCategoryById((int)item.Key, out itemCategory) && (itemCategory == ItemCategory.BUCKET || itemCategory == ItemCategory.EXP_BOOK);
			}
			return false;
		});
		this.mFeedItemNameOrCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, new object[]
		{
			selectClassList.Count,
			20
		});
		this.mTwoBtn_RightLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP, StringType.UI, true);
		if (!flag)
		{
			GameObjectExt.SafeSetActive(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.LabelRoot, false);
			GameObjectExt.SafeSetActive(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.PointLabelRoot, true);
			this.mFeedItemNameOrCount.gameObject.SetActive(true);
			int num = 0;
			// Zein cost is the sum over fed NPCs of FEED_EXP_COST_G for their level and base
			// grade, scaled by FEED_EXP_COST_ADJ percent and truncated. For example, 1000 at 150
			// adds 1500. Only entries with positive keys that resolve to NPC data are counted.
			for (int j = 0; j < selectClassList.Count; j++)
			{
				if ((long)selectClassList[j].Key > 0L)
				{
					NpcClassBaseData npcClassData2 = Player.Instance.GetNpcClassData(selectClassList[j].Key, selectClassList[j].Value);
					if (npcClassData2 != null)
					{
						NPC_Class_Level_Up_Data dataByLEVEL = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL((int)npcClassData2.Level);
						NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(npcClassData2.ClassId);
						float num2 = (float)((int)dataByID.FEED_EXP_COST_ADJ);
						num += (int)((float)dataByLEVEL.FEED_EXP_COST_G[(int)npcClassData2.BaseGrade - 1] * (num2 / 100f));
					}
				}
			}
			int num3 = 0;
			if (num != 0)
			{
				// Operation events may adjust the cost. A zero total skips the lookup and stays at
				// 0.
				num3 = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.CLASS_ADD_EXP, num, null);
			}
			this.mClassLevelUpEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLevelUp);
			// The adjusted cost is displayed, and the fourth argument marks it whenever an event
			// changed the base cost.
			this.mClassLevelUpCost.SetValue(ItemCategory.COST_GOODS_ZEIN, (long)num3, true, num3 != num, false);
		}
		else
		{
			GameObjectExt.SafeSetActive(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.LabelRoot, true);
			GameObjectExt.SafeSetActive(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.PointLabelRoot, false);
			this.mFeedItemNameOrCount.gameObject.SetActive(false);
			this.mClassLevelUpEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickChangeLevel);
			this.mClassLevelUpCost.SetValue(ItemCategory.COST_GOODS_ZEIN, 0L, false, false, false);
		}
		if (this.mIsMaxLevel)
		{
			this.mTargetClassExpExpect.value = 1f;
			GUIHelper.UpdateLabelGradientColor(this.mTargetClassLevel, "255,241,172", "234,188,69");
			this.mTargetClassExpPercent.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVELUP_EXP_MAX, StringType.UI, true);
		}
		// Buttons are re-enabled only when something is selected; an empty list leaves them as
		// they were.
		if (selectClassList.Count != 0)
		{
			GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.AutoSelect, !this.mContentsLock && !this.mNoDevelop, true);
			GUIHelper.UpdateButtonEnable(this.mPageClassDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, !this.mContentsLock && !this.mNoDevelop, true);
		}
	}

	public void OnClickAutoLevelUpList(GameObject obj)
	{
		List<M2Int64, UISlot.UISlotType> list = new List<M2Int64, UISlot.UISlotType>();
		// Unlike DevelopClass, every storage NPC is offered on its own here, not one per class.
		// Owned NPCs use the same self-exclusion rule.
		foreach (KeyValuePair<M2Int64, NpcStorageData> current in Player.Instance.NpcStorageDic)
		{
			NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(current.Value.ClassId);
			if (StringExt.ToBool(dataByID.FEED_FOR_EXP))
			{
				list.Add(current.Key, UISlot.UISlotType.NPC_STORAGE);
			}
		}
		foreach (KeyValuePair<M2Int64, NpcClassData> current2 in Player.Instance.NpcDic)
		{
			NPC_Class_Data dataByID2 = M2TableDB.NPC_Class.GetDataByID(current2.Value.ClassId);
			if (StringExt.ToBool(dataByID2.FEED_FOR_EXP))
			{
				if ((long)current2.Key != (long)this.mNpcClassData.DbId || current2.Value.ClassEnum != this.mNpcClassData.ClassEnum)
				{
					list.Add(current2.Key, UISlot.UISlotType.NPC);
				}
			}
		}
		PageClassSelectAuto.PageData_Develop pageData_Develop = new PageClassSelectAuto.PageData_Develop(list, new Action<List<KeyValuePair<M2Int64, UISlot.UISlotType>>>(this.SetAutoLevelList));
		M2.UI.PushAdditivePage(UIPageKind.Page_Class_Select_Auto, pageData_Develop);
	}

	public void SetAutoLevelList(List<KeyValuePair<M2Int64, UISlot.UISlotType>> GetAutoClass)
	{
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// Existing selections are deselected from last to first so removals do not shift indices
		// still to be visited, and then the list and feed slot are cleared.
		for (int i = selectClassList.Count - 1; 0 <= i; i--)
		{
			UIClassDevelopPageInventory classDevelopInventoryScrollView = this.mPageClassDevelop.ClassDevelopInventoryScrollView;
			long key = selectClassList[i].Key;
			KeyValuePair<M2Int64, UISlot.UISlotType> keyValuePair = selectClassList[i];
			classDevelopInventoryScrollView.UpdateSelectList(key, keyValuePair.Value, false, false);
		}
		selectClassList.Clear();
		this.mPageClassDevelop.DevelopInfo.FeedSlotClear();
		this.mIsMaxLevel = false;
		// A clone of the target takes the simulated exp, so the real player data stays unchanged
		// while the auto list is trimmed.
		NpcClassData npcClassData = (NpcClassData)Player.Instance.GetNpcClassData(this.mNpcClassData.DbId).Clone();
		int maxClassLevel = GM2DefineValue.GetMaxClassLevel((int)npcClassData.Grade);
		NPC_Class_Level_Up_Data dataByLEVEL = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(maxClassLevel);
		int num = (int)dataByLEVEL.REQUIRE_EXP_G[(int)npcClassData.BaseGrade - 1];
		M2Int64 zero = (M2Int64)0L;
		UISlot.UISlotType none = UISlot.UISlotType.NONE;
		// Entries are added in the order given. Each storage id is removed from the inventory's
		// per-class id list, and its exp is added to the clone.
		for (int j = 0; j < GetAutoClass.Count; j++)
		{
			selectClassList.Add(GetAutoClass[j]);
			if (GetAutoClass[j].Value == UISlot.UISlotType.NPC_STORAGE)
			{
				NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(GetAutoClass[j].Key);
				Dictionary<int, List<long>> npcStorageClassCountDic = this.mPageClassDevelop.ClassDevelopInventoryScrollView.NpcStorageClassCountDic;
				if (npcStorageClassCountDic.ContainsKey(npcStorageData.ClassId))
				{
					if (npcStorageClassCountDic[npcStorageData.ClassId].Contains(GetAutoClass[j].Key))
					{
						npcStorageClassCountDic[npcStorageData.ClassId].Remove(GetAutoClass[j].Key);
					}
				}
			}
			GClassHelper.AddNpcExp(npcClassData, GetAutoClass[j].Key, GetAutoClass[j].Value);
			// mIsMaxLevel follows the clone, so IsFeedEnable below checks the simulated state and
			// the 20-entry limit.
			this.mIsMaxLevel = ((int)npcClassData.Level >= maxClassLevel && (int)npcClassData.Exp >= num);
			// The last entry is always kept. Before that, adding stops once feeding is disabled:
			// of 25 entries with no max reached, the loop stops after the 20th, and the last five
			// are dropped.
			if (GetAutoClass.Count - 1 == j)
			{
				zero = GetAutoClass[j].Key;
				none = GetAutoClass[j].Value;
			}
			else if (!this.IsFeedEnable())
			{
				zero = GetAutoClass[j].Key;
				none = GetAutoClass[j].Value;
				break;
			}
		}
		this.mPageClassDevelop.ClassDevelopInventoryScrollView.RefreshInventory();
		if (GetAutoClass.Count != 0)
		{
			// The last kept entry goes through OnClickFeedClass, so it fills the feed slot and
			// starts the preview for the whole list.
			this.OnClickFeedClass(zero, none);
		}
	}

	private void OnClickChangeLevel(GameObject obj)
	{
		// A target with no positive db id cannot use a determine-level item.
		if (this.mNpcClassData.DbId <= 0L)
		{
			SystemDialogData.Create(M2StrID.CLASS_DEVELOP_DETERMINELEVEL_RESTRICTION_BY_NONE, DialogButtonType.ONE_BUTTON).Show(false);
			return;
		}
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		if (selectClassList.Count <= 0)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_LEVELUP_RESTRICTION_BY_NPC, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
		}
		else
		{
			Item_Table item = M2TableDB.Item;
			// The first selected entry is read as an item table id, because this action is bound
			// only when the selection holds a bucket or exp book.
			KeyValuePair<M2Int64, UISlot.UISlotType> keyValuePair = selectClassList[0];
			Item_Data dataByID = item.GetDataByID((int)keyValuePair.Key);
			ItemCategory itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(dataByID.CATEGORY, ItemCategory.NONE);
			short minClassLevel = GM2DefineValue.GetMinClassLevel((int)this.mNpcClassData.Grade);
			short maxClassLevel = GM2DefineValue.GetMaxClassLevel((int)this.mNpcClassData.Grade);
			int maxNpcClassExp = GM2DefineValue.GetMaxNpcClassExp(maxClassLevel, (int)this.mNpcClassData.BaseGrade);
			if (itemCategory == ItemCategory.EXP_BOOK)
			{
				// An exp book's POINT is the level it sets and must lie within the target grade's
				// level range; for example, with range 10 to 20, POINT 25 is rejected.
				if ((int)minClassLevel > (int)dataByID.POINT || (int)dataByID.POINT > (int)maxClassLevel)
				{
					SystemDialogData.Create(M2StrID.CLASS_DEVELOP_DETERMINELEVEL_RESTRICTION_BY_GRADE, DialogButtonType.ONE_BUTTON).Show(false);
					return;
				}
			}
			// Rejected when the target is already above the item's level, or already at max level
			// with full exp.
			if ((int)this.mNpcClassData.Level > (int)dataByID.POINT || ((int)this.mNpcClassData.Level >= (int)maxClassLevel && (int)this.mNpcClassData.Exp >= maxNpcClassExp))
			{
				SystemDialogData.Create(M2StrID.CLASS_DEVELOP_DETERMINELEVEL_RESTRICTION_BY_LEVEL, DialogButtonType.ONE_BUTTON).Show(false);
			}
			else
			{
				// The item is kept for the cutscene built by NpcDetermineLevelAnsPacketHandler.
				this.mCutsceneFeedItems.Clear();
				this.mCutsceneFeedItems.Add(dataByID);
				CGNpcDetermineLevelReqPacket cGNpcDetermineLevelReqPacket = new CGNpcDetermineLevelReqPacket();
				cGNpcDetermineLevelReqPacket.NpcId = this.mNpcClassData.DbId;
				keyValuePair = selectClassList[0];
				cGNpcDetermineLevelReqPacket.DetermineItemId = (int)keyValuePair.Key;
				GGameServer.Instance.Send(cGNpcDetermineLevelReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
				// The accumulate counter is raised before the answer arrives; the handler removes
				// it again on an error code.
				Player.Instance.AddCondAccumulateIncrement(AccumulateType.DEVELOP_NPC, 1);
				SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(dataByID.NAME, 1, AssetUpdateReason.DETERMINE_LEVEL);
			}
		}
	}

	public void OnClickLevelUp(GameObject obj)
	{
		int maxClassLevel = GM2DefineValue.GetMaxClassLevel((int)this.mNpcClassData.Grade);
		int maxNpcClassExp = GM2DefineValue.GetMaxNpcClassExp(maxClassLevel, (int)this.mNpcClassData.BaseGrade);
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		// A target at max level with full exp gets a dialog and no request. Otherwise the
		// displayed cost must be payable before the selection is checked.
		if ((int)this.mNpcClassData.Level >= maxClassLevel && (int)this.mNpcClassData.Exp >= maxNpcClassExp)
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_LEVELUP_RESTRICTION_BY_MAXLEVEL, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
			NotifyMgr.Instance.UpdateImmedeately();
		}
		else if (Player.Instance.CheckGoods(this.mClassLevelUpCost.CurrentType, this.mClassLevelUpCost.GetValueAmount(), true))
		{
			if (selectClassList.Count <= 0)
			{
				NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_LEVELUP_RESTRICTION_BY_NPC, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
				NotifyMgr.Instance.UpdateImmedeately();
			}
			else
			{
				// Fed NPC data is gathered from inventory or storage by slot type for the
				// cutscene, and the condition check then decides whether the request is sent.
				this.mCutsceneFeedNpcList.Clear();
				for (int i = 0; i < selectClassList.Count; i++)
				{
					KeyValuePair<M2Int64, UISlot.UISlotType> keyValuePair = selectClassList[i];
					if (keyValuePair.Value == UISlot.UISlotType.NPC)
					{
						this.mCutsceneFeedNpcList.Add(Player.Instance.GetNpcClassData(selectClassList[i].Key));
					}
					else
					{
						keyValuePair = selectClassList[i];
						if (keyValuePair.Value == UISlot.UISlotType.NPC_STORAGE)
						{
							this.mCutsceneFeedNpcList.Add(Player.Instance.GetNpcStorageData(selectClassList[i].Key));
						}
					}
				}
				Player.Instance.CheckNpcsCondition(this.mCutsceneFeedNpcList, true, delegate
				{
					this.SendClassLevelUpReqPacket();
				}, PageNpcCheckCondition.CONDITION_TYPE.ETC);
			}
		}
	}

	private void SendClassLevelUpReqPacket()
	{
		CGDevelopNpcReqPacket cGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
		cGDevelopNpcReqPacket.NpcId = this.mNpcClassData.DbId;
		// Ids are split by source into two sets, so a repeated id is sent once.
		cGDevelopNpcReqPacket.FeedNpcIdListInInven = new HashSet<long>();
		cGDevelopNpcReqPacket.FeedNpcIdListInStorage = new HashSet<long>();
		List<M2Int64, UISlot.UISlotType> selectClassList = this.mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
		for (int i = 0; i < selectClassList.Count; i++)
		{
			KeyValuePair<M2Int64, UISlot.UISlotType> keyValuePair = selectClassList[i];
			if (keyValuePair.Value == UISlot.UISlotType.NPC)
			{
				cGDevelopNpcReqPacket.FeedNpcIdListInInven.Add(selectClassList[i].Key);
			}
			else
			{
				keyValuePair = selectClassList[i];
				if (keyValuePair.Value == UISlot.UISlotType.NPC_STORAGE)
				{
					cGDevelopNpcReqPacket.FeedNpcIdListInStorage.Add(selectClassList[i].Key);
				}
			}
		}
		GGameServer.Instance.Send(cGDevelopNpcReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
		// Counts every selected entry, and each entry is reported as consumed by its character
		// name.
		Player.Instance.AddCondAccumulateIncrement(AccumulateType.DEVELOP_NPC, selectClassList.Count);
		for (int j = 0; j < selectClassList.Count; j++)
		{
			KeyValuePair<M2Int64, UISlot.UISlotType> keyValuePair = selectClassList[j];
			NpcClassBaseData npcClassData = Player.Instance.GetNpcClassData(keyValuePair.Key, selectClassList[j].Value);
			string name = M2TableDB.Character.GetDataByID(npcClassData.CharacterTableId).NAME;
			SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(name, 1, AssetUpdateReason.CLASS_EXP_UP);
		}
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		// One answer packet can carry several results. Each is routed by its packet id to one of
		// the two handlers, and other ids are ignored.
		GCRequestAnsPacket gCRequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gCRequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase packetBase = gCRequestAnsPacket.ResultList[i];
			switch (packetBase.PacketId)
			{
			case 2825:
				this.DevelopNpcAnsPacketHandler(packetBase);
				break;
			case 2841:
				this.NpcDetermineLevelAnsPacketHandler(packetBase);
				break;
			}
		}
	}

	private void DevelopNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		GCDevelopNpcAnsPacket gCDevelopNpcAnsPacket = recvedPacket as GCDevelopNpcAnsPacket;
		// On an error the provisional accumulate increment is removed, and the UI stays as it was.
		if (gCDevelopNpcAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.DEVELOP_NPC);
			return;
		}
		Player.Instance.ReserveShopCondAccumulate(new AccumulateType[]
		{
			AccumulateType.DEVELOP_NPC
		});
		List<CutSceneClassUp.CutSceneData> notifyDataList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
		// The target is reloaded from player data, which by now holds the server result, and
		// compared with the snapshot from DevelopClass.
		NpcClassData npcClassData = Player.Instance.GetNpcClassData(this.mNpcClassData.DbId);
		if (npcClassData == null)
		{
			return;
		}
		bool flag = (int)npcClassData.Exp > this.mCurrentExp;
		bool flag2 = (int)npcClassData.Level > this.mCurrentLevel;
		// A level gain queues the level-up cutscene with the before values and the fed NPCs,
		// followed by PostCutScene at the lowest priority, so the shop accumulate opens after the
		// cutscene.
		if (flag2)
		{
			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);
			ClassLevelUpData classLevelUpData = new ClassLevelUpData(this.mCurrentLevel, this.mCurrentExp, this.mCurrentGrade, this.mCurrentBreakLimit, npcClassData);
			CutSceneClassUp.CutSceneNpcData cutSceneNpcData = new CutSceneClassUp.CutSceneNpcData(classLevelUpData, notifyDataList[0].BeforeBaseClassData, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, this.mCutsceneFeedNpcList, false);
			cutSceneNpcData.SetContinuousCutSceneImmedeately(true);
			NotifyMgr.Instance.AddNotifyData(cutSceneNpcData);
			NotifyMgr.Instance.UpdateImmedeately();
			CutSceneBaseData cutSceneBaseData = new CutSceneBaseData(this.PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
			NotifyMgr.Instance.AddNotifyData(cutSceneBaseData);
			NotifyMgr.Instance.UpdateImmedeately();
		}
		else if (flag)
		{
			SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CLASS_EXP_UP_ALERT, new object[]
			{
				GClassHelper.GetNpcClassName(this.mNpcClassData)
			}), SystemMessageType.NORMAL).Show(false);
			Player.Instance.OpenShopCondAccumulate();
		}
		this.DevelopEndTargetItem();
	}

	private void NpcDetermineLevelAnsPacketHandler(PacketBase recvedPacket)
	{
		GCNpcDetermineLevelAnsPacket gCNpcDetermineLevelAnsPacket = recvedPacket as GCNpcDetermineLevelAnsPacket;
		if (gCNpcDetermineLevelAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.DEVELOP_NPC);
			return;
		}
		Player.Instance.ReserveShopCondAccumulate(new AccumulateType[]
		{
			AccumulateType.DEVELOP_NPC
		});
		List<CutSceneClassUp.CutSceneData> notifyDataList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
		NpcClassData npcClassData = Player.Instance.GetNpcClassData(this.mNpcClassData.DbId);
		// Before values come from the first queued class-up cutscene data, not from the snapshot;
		// with none queued, the handler returns.
		if (npcClassData == null || notifyDataList.Count == 0)
		{
			return;
		}
		ClassLevelUpData classLevelUpData = new ClassLevelUpData(notifyDataList[0].Data.BeforeLevel, notifyDataList[0].Data.BeforeExp, notifyDataList[0].Data.BeforeGrade, notifyDataList[0].Data.BeforeBreakCount, npcClassData);
		CutSceneClassUp.CutSceneItemData cutSceneItemData = new CutSceneClassUp.CutSceneItemData(classLevelUpData, notifyDataList[0].BeforeBaseClassData, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, this.mCutsceneFeedItems, true);
		cutSceneItemData.SetContinuousCutSceneImmedeately(true);
		NotifyMgr.Instance.AddNotifyData(cutSceneItemData);
		NotifyMgr.Instance.UpdateImmedeately();
		CutSceneBaseData cutSceneBaseData = new CutSceneBaseData(this.PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
		NotifyMgr.Instance.AddNotifyData(cutSceneBaseData);
		NotifyMgr.Instance.UpdateImmedeately();
		this.DevelopEndTargetItem();
	}

	private IEnumerator PostCutScene()
	{
		// Runs as the last queued cutscene. It refreshes the target and opens the shop accumulate
		// reserved by the answer handler.
		this.DevelopEndTargetItem();
		Player.Instance.OpenShopCondAccumulate();
		yield return null;
	}
}
