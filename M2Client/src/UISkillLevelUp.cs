/*
 * Drives a skill level-up panel for a PC or NPC class, with two modes. In the skill stone mode the
 * player picks how many levels to add. In the level-up-all mode one item raises the skill to a
 * fixed cap. SetSkillInfo loads the skill and class, reads the max skill level from the grade
 * tables and calls UpdateUI. UpdateUI refreshes the preview, the feed slots and the costs from the
 * shared fields mCurrentType and mPlusLevelUpCount. The level-up button sends a develop or
 * determine request packet. A success answer queues a cutscene and then a coroutine that re-syncs
 * the preview copy and the character info page.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UISkillLevelUp : MonoBehaviour
{
	/// <summary>
	/// SkillStone is 0 and SkillLevelUpAll is 1, the same as the slot order in FeedItems and
	/// FeedItemCheckRoot. The code indexes those arrays with literals, not with these values.
	/// </summary>
	public enum FeedItemType
	{
		None = -10,
		SkillMaxLevel = -1,
		SkillStone,
		SkillLevelUpAll
	}

	public UILabel TargetSkillName;

	public UILabel TargetSkillLv;

	public UILabel TargetSkillCoolTime;

	public UILabel TargetSkillDesc;

	public UILabel NextSkillLevelUpLevel;

	public UILabel NextSkillLevelUpCoolTime;

	public UILabel NextSkillLevelUpDesc;

	public UILabel SkillLevelUpCount;

	public UISlot[] FeedItems;

	public UIPropertyGoodsLabel[] PropertyGoods;

	public GameObject[] FeedItemCheckRoot;

	public UIGoodsPointButton GoodsSkillPoint;

	public UIEventListener CloseClickListener;

	public UIEventListener HelpClickListener;

	public UIEventListener MinusClickListener;

	public UIEventListener PlusClickListener;

	public UIEventListener MaxClickListener;

	public UIEventListener SkillLevelUpClickListener;

	public GameObject CurrentSkillInfoRoot;

	public GameObject NextSkillInfoRoot;

	private SkillData mTargetSkillData;

	/// <summary>
	/// Working copy of the target skill. The preview sets its level, so mTargetSkillData keeps the
	/// real current level.
	/// </summary>
	private SkillData mExpectSkillData;

	private BaseClassData mClassData;

	private Action<bool> mCloseAction;

	private FeedItemType mCurrentType;

	/// <summary>
	/// Item table ids of the feed chosen in the current mode. SetFeedItemState clears and refills
	/// it, and the determine packet reads its first entry.
	/// </summary>
	private List<int> mCurrentFeedItemList = new List<int>();

	/// <summary>
	/// Copy of mCurrentFeedItemList taken just before a request is sent. The cutscene receives this
	/// copy, so later UI refreshes that rebuild the current list do not change what the cutscene
	/// shows.
	/// </summary>
	private List<int> mShowFeedItemList = new List<int>();

	/// <summary>
	/// Levels to add on top of the current SkillLevel. The plus, minus and max handlers keep it
	/// between 1 and mSkillMaxLevel minus the current level. It is 0 when the skill is already at
	/// max.
	/// </summary>
	private int mPlusLevelUpCount;

	private int mSkillMaxLevel;

	/// <summary>
	/// Sum of the COST_LV entries for every level being added. The stone shortfall check compares
	/// against it.
	/// </summary>
	private int mSkillCost;

	private int mRubitCost;

	/// <summary>
	/// FeedItems and FeedItemCheckRoot need at least two entries: index 0 is the skill stone slot
	/// and index 1 is the level-up-all slot.
	/// </summary>
	public void Awake()
	{
		UIFocusInfo.SetFocusInfo(SkillLevelUpClickListener, UIFocusKind.SKILL_LEVEL_UP_BUTTON);
		UIFocusInfo.SetFocusInfo(CurrentSkillInfoRoot, UIFocusKind.SKILL_LEVEL_UP_CURRENT_SKILL_INFO);
		UIFocusInfo.SetFocusInfo(NextSkillInfoRoot, UIFocusKind.SKILL_LEVEL_UP_NEXT_SKILL_INFO);
		UIFocusInfo.SetFocusInfo(PlusClickListener, UIFocusKind.SKILL_LEVEL_UP_PLUS_BUTTON);
		UIFocusInfo.SetFocusInfo(MinusClickListener, UIFocusKind.SKILL_LEVEL_UP_MINUS_BUTTON);
		UIFocusInfo.SetFocusInfo(MaxClickListener, UIFocusKind.SKILL_LEVEL_UP_MAX_BUTTON);
		UIFocusInfo.SetFocusInfo(HelpClickListener, UIFocusKind.GUIDE_SKILL_GRADE_UP_BUTTON);
		for (int i = 0; i < FeedItems.Length; i++)
		{
			// Material focus ids are numbered from 1, so slot i gets i + 1.
			UIFocusInfo.SetFocusInfo(FeedItems[i].Listener, UIFocusKind.SKILL_LEVEL_UP_MATERIAL, 1 + i);
		}
		CloseClickListener.onClick = OnClickClose;
		UIWebHelp.SetWebHelp(HelpClickListener, UIWebHelpKind.GUIDE_SKILL_GRADE_UP_01);
		MinusClickListener.onClick = OnClickMinus;
		PlusClickListener.onClick = OnClickPlus;
		MaxClickListener.onClick = OnClickMax;
		SkillLevelUpClickListener.onClick = OnClickLevelUp;
		FeedItems[0].Listener.onClick = OnClickSkillStone;
		FeedItems[0].Listener.onPress = delegate(GameObject obj, bool state)
		{
			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_STONE), state));
		};
		FeedItems[1].Listener.onClick = OnClickAllLevelUpItem;
		FeedItems[1].Listener.onPress = delegate(GameObject obj, bool state)
		{
			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_LEVEL_UP_ALL), state));
		};
		// Lets IndicatorMgr refresh this panel's level-up badge through
		// UpdateCharSkillLevelUPIndicator.
		IndicatorMgr.Instance.CharSkillLevelUP_Refresh_Action = UpdateCharSkillLevelUPIndicator;
	}

	/// <summary>
	/// Must be called before any button handler runs, because the handlers read mTargetSkillData
	/// and mClassData without null checks. Every field that UpdateUI reads is set before it is
	/// called.
	/// </summary>
	public void SetSkillInfo(SkillData skillData, BaseClassData baseClassData, Action<bool> closeAction)
	{
		mCloseAction = closeAction;
		mTargetSkillData = skillData;
		// Cloned so the preview can change its level without touching the real skill data.
		mExpectSkillData = mTargetSkillData.Clone() as SkillData;
		mClassData = baseClassData;
		mCurrentType = FeedItemType.SkillStone;
		mPlusLevelUpCount = 0;
		if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			// PC and NPC classes read the max skill level from different grade tables, looked up
			// by the class grade.
			mSkillMaxLevel = M2TableDB.PC_Class_Grade.GetDataByGRADE((int)mClassData.Grade).MAX_SKILL_LEVEL;
		}
		else
		{
			mSkillMaxLevel = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)mClassData.Grade).MAX_SKILL_LEVEL;
		}
		// At max level the panel goes into a locked state. Otherwise it starts one level ahead:
		// with max 10 and level 7 the preview shows level 8.
		if (mSkillMaxLevel == skillData.Level)
		{
			mCurrentType = FeedItemType.SkillMaxLevel;
			mPlusLevelUpCount = 0;
		}
		else
		{
			mPlusLevelUpCount = 1;
		}
		TargetSkillName.text = mTargetSkillData.GetSkillName();
		TargetSkillLv.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mTargetSkillData.SkillLevel);
		TargetSkillCoolTime.text = GSkillHelper.GetCoolTime(mTargetSkillData);
		TargetSkillDesc.text = GSkillHelper.GetSkillDesc(mTargetSkillData);
		UpdateUI();
		UpdateCharSkillLevelUPIndicator();
		GameManager.Instance.TutorialSystem.CheckTutorial();
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// The order matters. SetExpectSkillData can switch mCurrentType to None for passive skills,
	/// and SetFeedItemState reads mCurrentType to choose which controls to enable.
	/// </summary>
	public void UpdateUI()
	{
		SetExpectSkillData();
		SetFeedItem();
		SetFeedItemState();
	}

	private void SetExpectSkillData()
	{
		if (mCurrentType == FeedItemType.SkillMaxLevel)
		{
			NextSkillLevelUpLevel.text = string.Empty;
			NextSkillLevelUpCoolTime.text = string.Empty;
			// If the class grade is already the configured maximum, no further growth is possible.
			// Otherwise the message names the next grade (Grade + 1) that raises the cap.
			if ((int)M2SharedConfig.Instance.MAX_CLASS_GRADE == (int)mClassData.Grade)
			{
				NextSkillLevelUpDesc.text = M2Util.OutputStringFormat(M2StrID.SKILLUP_MAXGRADE_DESC);
			}
			else
			{
				string str;
				if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
				{
					str = M2Util.OutputString(M2StrID.SKILLUP_PC, StringType.UI);
				}
				else
				{
					str = M2Util.OutputString(M2StrID.SKILLUP_NPC, StringType.UI);
				}
				NextSkillLevelUpDesc.text = M2Util.OutputStringFormat(M2StrID.SKILLUP_MAX_SKILLLEVEL_MESSAGE, str, mClassData.Grade + 1);
			}
		}
		else if (GSkillHelper.IsPassiveSkill(mTargetSkillData.Type))
		{
			NextSkillLevelUpLevel.text = string.Empty;
			NextSkillLevelUpCoolTime.text = string.Empty;
			NextSkillLevelUpDesc.text = M2Util.OutputString(M2StrID.POPUP_SKILL_NO_GROWTH_SKILL, StringType.UI);
			// Passive skills get the None type, so SetFeedItemState disables every control.
			// OnClickSkillStone and OnClickAllLevelUpItem both refuse passive skills, so the type
			// stays None.
			mCurrentType = FeedItemType.None;
		}
		else
		{
			// Preview level is the current level plus the planned count, for example 3 + 2 = 5.
			// The cooldown and description below are then read at that level.
			mExpectSkillData.SetSkillLevel(mTargetSkillData.SkillLevel + mPlusLevelUpCount);
			NextSkillLevelUpLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mExpectSkillData.SkillLevel);
			NextSkillLevelUpCoolTime.text = GSkillHelper.GetCoolTime(mExpectSkillData);
			NextSkillLevelUpDesc.text = GSkillHelper.GetSkillDesc(mExpectSkillData);
		}
	}

	private void SetFeedItem()
	{
		Item_Data firstItemTableDataByCategory = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.SKILL_STONE);
		FeedItems[0].SetItemByItemTableData(firstItemTableDataByCategory, 0);
		FeedItems[0].SetLabelAmount(Player.Instance.GetAsset(ItemCategory.SKILL_STONE));
		Item_Data firstItemTableDataByCategory2 = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.SKILL_LEVEL_UP_ALL);
		FeedItems[1].SetItemByItemTableData(firstItemTableDataByCategory2, 0);
		FeedItems[1].SetLabelAmount(Player.Instance.GetAsset((int)firstItemTableDataByCategory2.ID));
		// The level-up-all item's POINT is treated as the level it raises a skill to. A skill
		// already at or above that level gets a dimmed slot, and the click handler then ignores
		// the slot.
		if (mTargetSkillData.Level >= (int)firstItemTableDataByCategory2.POINT)
		{
			FeedItems[1].SetDimmed(true);
		}
	}

	private void SetFeedItemState()
	{
		mCurrentFeedItemList.Clear();
		if (GSkillHelper.IsPassiveSkill(mTargetSkillData.Type))
		{
			// Passive skills cannot grow, so the counter shows a fixed 1/1.
			SkillLevelUpCount.text = string.Format("{0}/{1}", 1, 1);
		}
		else
		{
			// Shows the target level against the cap, for example 8/10.
			SkillLevelUpCount.text = string.Format("{0}/{1}", (int)mTargetSkillData.SkillLevel + mPlusLevelUpCount, mSkillMaxLevel);
		}
		mSkillCost = 0;
		mRubitCost = 0;
		// A cost name of "0" means the skill has no cost table, so both costs stay 0.
		if (mTargetSkillData.SkillTableData.SKILL_LEVEL_UP_COST != "0")
		{
			Skill_Level_Up_Cost_Data dataByNAME = M2TableDB.Skill_Level_Up_Cost.GetDataByNAME(mTargetSkillData.SkillTableData.SKILL_LEVEL_UP_COST);
			for (int i = 0; i < mPlusLevelUpCount; i++)
			{
				// The cost arrays are indexed by the level being left. At level 3 adding 2 levels,
				// this adds entries 2 and 3. Only a skill at level 0 gives a negative index, which
				// is clamped to 0 and logged.
				int num = (int)mTargetSkillData.SkillLevel + i - 1;
				if (num < 0)
				{
					num = 0;
					Debug.LogErrorFormat("skillCostIndex가 음수값입니다. SkillID : {0}, SkillLv : {1}", mTargetSkillData.SkillId, mTargetSkillData.SkillLevel);
				}
				mSkillCost += (int)dataByNAME.COST_LV[num];
				mRubitCost += (int)dataByNAME.RUBIT_LV[num];
			}
		}
		// The operation event can change the rubit cost. checkEffect is true when the value was
		// changed, and SetValue uses it to show that the price differs.
		int operationEventCalculatedValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.CONSUME_RUBY_ABRAD_SHOP_SKILL_LEVEL, mRubitCost, new CharacterOperationEventParam(mClassData.ClassEnum));
		bool checkEffect = mRubitCost != operationEventCalculatedValue;
		GoodsSkillPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
		switch (mCurrentType)
		{
		// Locked states dim both slots, hide both check marks, disable the step buttons and show a
		// cost of 0.
		case FeedItemType.SkillMaxLevel:
		case FeedItemType.None:
			SetButtonEnbale(false);
			FeedItems[0].SetDimmed(true);
			FeedItems[1].SetDimmed(true);
			FeedItemCheckRoot[0].SetActive(false);
			FeedItemCheckRoot[1].SetActive(false);
			GoodsSkillPoint.PointLabel.text = M2Util.OutputString(M2StrID.PAGE_SKILLLEVELUP_LEVELUP_BTN_LABEL, StringType.UI);
			GoodsSkillPoint.SetValue(ItemCategory.GOODS_POINT, 0, true, false, false);
			GUIHelper.UpdateButtonEnable(GoodsSkillPoint.EventListener, false, true);
			break;
		case FeedItemType.SkillStone:
			SetButtonEnbale(true);
			FeedItemCheckRoot[0].SetActive(true);
			FeedItemCheckRoot[1].SetActive(false);
			// The level-up button is enabled only when at least one level is planned.
			GUIHelper.UpdateButtonEnable(GoodsSkillPoint.EventListener, mPlusLevelUpCount > 0, true);
			GoodsSkillPoint.PointLabel.text = M2Util.OutputString(M2StrID.PAGE_SKILLLEVELUP_LEVELUP_BTN_LABEL, StringType.UI);
			GoodsSkillPoint.SetValue(ItemCategory.GOODS_POINT, operationEventCalculatedValue, true, checkEffect);
			// The stone mode records the stone's item id as the chosen feed.
			mCurrentFeedItemList.Add(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_STONE));
			break;
		case FeedItemType.SkillLevelUpAll:
			// The level-up-all mode uses a fixed target, so the step buttons are disabled.
			SetButtonEnbale(false);
			FeedItemCheckRoot[0].SetActive(false);
			FeedItemCheckRoot[1].SetActive(true);
			GUIHelper.UpdateButtonEnable(GoodsSkillPoint.EventListener, true, true);
			GoodsSkillPoint.PointLabel.text = M2Util.OutputString(M2StrID.PAGE_SKILLLEVELUP_LEVELUP_BTN_LABEL, StringType.UI);
			GoodsSkillPoint.Point.SetFree(ItemCategory.GOODS_POINT, false);
			mCurrentFeedItemList.Add(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_LEVEL_UP_ALL));
			break;
		}
		GoodsSkillPoint.SetEventIcon(false);
		// The stone cost shown is the summed mSkillCost, not the event-adjusted value.
		PropertyGoods[0].SetValue(ItemCategory.SKILL_STONE, GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_STONE), mSkillCost, true, false);
		int num2;
		// A level-up-all item always costs one unit, shown as 0 when its slot is dimmed.
		if (FeedItems[1].IsDimmed)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		int value = num2;
		PropertyGoods[1].SetValue(ItemCategory.SKILL_LEVEL_UP_ALL, GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_LEVEL_UP_ALL), value, true, false);
	}

	private void SetButtonEnbale(bool useBtn)
	{
		if (useBtn)
		{
			GUIHelper.UpdateButtonEnable(MinusClickListener, true, true);
			GUIHelper.UpdateButtonEnable(PlusClickListener, true, true);
			GUIHelper.UpdateButtonEnable(MaxClickListener, true, true);
		}
		else
		{
			GUIHelper.UpdateButtonEnable(MinusClickListener, false, true);
			GUIHelper.UpdateButtonEnable(PlusClickListener, false, true);
			GUIHelper.UpdateButtonEnable(MaxClickListener, false, true);
		}
	}

	/// <summary>
	/// Marks this skill's badges for removal before calling the close callback. The callback is
	/// cleared after use, so a second click does not call it again.
	/// </summary>
	public void OnClickClose(GameObject obj)
	{
		UpdateIndicator();
		if (mCloseAction != null)
		{
			mCloseAction(true);
			mCloseAction = null;
		}
	}

	public void OnClickMinus(GameObject obj)
	{
		// Never lets the count fall below 1. It only works in stone mode.
		if (mCurrentType == FeedItemType.SkillStone && mPlusLevelUpCount > 1)
		{
			mPlusLevelUpCount--;
			UpdateUI();
		}
	}

	public void OnClickPlus(GameObject obj)
	{
		// Blocks once the next level would pass the cap. With max 10, level 7 and a count of 3, 10
		// > 10 is false, so the count stays at 3.
		if (mCurrentType == FeedItemType.SkillStone && mSkillMaxLevel > mTargetSkillData.SkillLevel + mPlusLevelUpCount)
		{
			mPlusLevelUpCount++;
			UpdateUI();
		}
	}

	public void OnClickMax(GameObject obj)
	{
		if (mCurrentType == FeedItemType.SkillStone)
		{
			// Jumps straight to the cap, for example 10 - 7 = 3 levels. This reads Level while the
			// plus check reads SkillLevel.
			mPlusLevelUpCount = mSkillMaxLevel - mTargetSkillData.Level;
			UpdateUI();
		}
	}

	public void OnClickSkillStone(GameObject obj)
	{
		if (mCurrentType != FeedItemType.SkillMaxLevel && !GSkillHelper.IsPassiveSkill(mTargetSkillData.Type) && !FeedItems[0].IsDimmed)
		{
			mCurrentType = FeedItemType.SkillStone;
			UpdateUI();
		}
	}

	public void OnClickAllLevelUpItem(GameObject obj)
	{
		if (mCurrentType != FeedItemType.SkillMaxLevel && !GSkillHelper.IsPassiveSkill(mTargetSkillData.Type) && !FeedItems[1].IsDimmed)
		{
			Item_Data firstItemTableDataByCategory = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.SKILL_LEVEL_UP_ALL);
			// The count reaches the smaller of the skill cap and the item's POINT level. With
			// POINT 5, max 10 and level 2, the count is 5 - 2 = 3.
			if (mSkillMaxLevel < (int)firstItemTableDataByCategory.POINT)
			{
				mPlusLevelUpCount = mSkillMaxLevel - mTargetSkillData.SkillLevel;
			}
			else
			{
				mPlusLevelUpCount = (int)firstItemTableDataByCategory.POINT - mTargetSkillData.SkillLevel;
			}
			mCurrentType = FeedItemType.SkillLevelUpAll;
			UpdateUI();
		}
	}

	public void OnClickLevelUp(GameObject obj)
	{
		// CheckGoods is given the goods type and amount that the button currently shows. Modes
		// other than SkillStone and SkillLevelUpAll send nothing.
		if (Player.Instance.CheckGoods(GoodsSkillPoint.Point.CurrentType, GoodsSkillPoint.Point.GetValueAmount(), true))
		{
			if (mCurrentType == FeedItemType.SkillStone)
			{
				SendDevelopSkillLevelReqPacket();
			}
			else if (mCurrentType == FeedItemType.SkillLevelUpAll)
			{
				SendDetermineSkillLevelReqPacket();
			}
		}
	}

	/// <summary>
	/// Queues this (class DbId, SkillId) pair for removal from the PC or NPC indicator lists:
	/// level-up enabled, its level 15 variant, and new skill.
	/// </summary>
	public void UpdateIndicator()
	{
		if (mTargetSkillData == null || mClassData == null)
		{
			return;
		}
		if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			KeyValuePair<long, int> pair = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.AddRemoveCheckList(pair);
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC_Lv_15.AddRemoveCheckList(pair);
			IndicatorMgr.Instance.CharSelect_NewSKill_PC.AddRemoveCheckList(pair);
		}
		else if (mClassData.ClassEnum == BaseClassEnum.NPC)
		{
			KeyValuePair<long, int> pair2 = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.AddRemoveCheckList(pair2);
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC_Lv_15.AddRemoveCheckList(pair2);
			IndicatorMgr.Instance.CharSelect_NewSKill_NPC.AddRemoveCheckList(pair2);
		}
	}

	private void SendDetermineSkillLevelReqPacket()
	{
		// The player must own at least one level-up-all item. If not, a one-button dialog is shown
		// and nothing is sent.
		if (Player.Instance.GetAsset(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.SKILL_LEVEL_UP_ALL)) < 1)
		{
			SystemDialogData.Create(M2StrID.SKILLUP_SKILL_LEVELUP_ALL_ENOUGH_MESSAGE, DialogButtonType.ONE_BUTTON).Show();
			return;
		}
		// The snapshot is taken before the send so the cutscene shows the feed used for this
		// request.
		mShowFeedItemList.Clear();
		mShowFeedItemList.AddRange(mCurrentFeedItemList);
		// Branches on the skill's own ClassData, but the NPC packet takes DbId from mClassData.
		if (mTargetSkillData.ClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			CGDetermineSkillLevelReqPacket cGDetermineSkillLevelReqPacket = new CGDetermineSkillLevelReqPacket();
			cGDetermineSkillLevelReqPacket.ClassId = mClassData.ClassId;
			cGDetermineSkillLevelReqPacket.SkillId = (int)mTargetSkillData.SkillId;
			// The first feed entry is the level-up-all item id that SetFeedItemState recorded in
			// that mode.
			cGDetermineSkillLevelReqPacket.DetermineItemId = mCurrentFeedItemList[0];
			GGameServer.Instance.Send(cGDetermineSkillLevelReqPacket, HandlePacket);
		}
		else
		{
			CGNpcDetermineSkillLevelReqPacket cGNpcDetermineSkillLevelReqPacket = new CGNpcDetermineSkillLevelReqPacket();
			cGNpcDetermineSkillLevelReqPacket.NpcId = (long)mClassData.DbId;
			cGNpcDetermineSkillLevelReqPacket.SkillId = (int)mTargetSkillData.SkillId;
			cGNpcDetermineSkillLevelReqPacket.DetermineItemId = mCurrentFeedItemList[0];
			GGameServer.Instance.Send(cGNpcDetermineSkillLevelReqPacket, HandlePacket);
		}
	}

	private void SendDevelopSkillLevelReqPacket()
	{
		mShowFeedItemList.Clear();
		mShowFeedItemList.AddRange(mCurrentFeedItemList);
		// A stone shortfall queues a two-button dialog whose confirm callback opens the
		// class-clear quest shortcut, and no request is sent.
		if (Player.Instance.GetAsset(ItemCategory.SKILL_STONE) < mSkillCost)
		{
			SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputString(M2StrID.SKILLUP_STONE_ENOUGH_MESSAGE, StringType.UI), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, delegate
			{
				GQuestHelper.QuestShortcut(QuestShortcutType.CLASSCLAER);
			});
			systemDialogData.SetMultiShow(true);
			NotifyMgr.Instance.AddNotifyData(systemDialogData);
			return;
		}
		if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			CGDevelopSkillLevelReqPacket cGDevelopSkillLevelReqPacket = new CGDevelopSkillLevelReqPacket();
			cGDevelopSkillLevelReqPacket.ClassId = mClassData.ClassId;
			cGDevelopSkillLevelReqPacket.SkillId = (int)mTargetSkillData.SkillId;
			// The target is an absolute level, current level plus count, packed into a byte.
			cGDevelopSkillLevelReqPacket.TargetLevel = (byte)((int)mTargetSkillData.SkillLevel + mPlusLevelUpCount);
			GGameServer.Instance.Send(cGDevelopSkillLevelReqPacket, HandlePacket);
		}
		else if (mClassData.ClassEnum == BaseClassEnum.NPC)
		{
			CGNpcDevelopSkillLevelReqPacket cGNpcDevelopSkillLevelReqPacket = new CGNpcDevelopSkillLevelReqPacket();
			cGNpcDevelopSkillLevelReqPacket.NpcId = (mClassData as NpcClassData).DbId;
			cGNpcDevelopSkillLevelReqPacket.SkillId = (int)mTargetSkillData.SkillId;
			cGNpcDevelopSkillLevelReqPacket.TargetLevel = (byte)((int)mTargetSkillData.SkillLevel + mPlusLevelUpCount);
			GGameServer.Instance.Send(cGNpcDevelopSkillLevelReqPacket, HandlePacket);
		}
		// After a develop request the indicator remove-check lists for this pair are reset.
		if (mTargetSkillData != null && mClassData != null)
		{
			if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
			{
				KeyValuePair<long, int> pair = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
				IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.ResetRemoveCheckList(pair, true);
				IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC_Lv_15.ResetRemoveCheckList(pair, true);
				IndicatorMgr.Instance.CharSelect_NewSKill_PC.ResetRemoveCheckList(pair, true);
			}
			else if (mClassData.ClassEnum == BaseClassEnum.NPC)
			{
				KeyValuePair<long, int> pair2 = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
				IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.ResetRemoveCheckList(pair2, true);
				IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC_Lv_15.ResetRemoveCheckList(pair2, true);
				IndicatorMgr.Instance.CharSelect_NewSKill_NPC.ResetRemoveCheckList(pair2, true);
			}
		}
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		// One answer can carry several results. Each one is routed by its PacketId to the matching
		// handler, and ids not listed are ignored.
		GCRequestAnsPacket gCRequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gCRequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase packetBase = gCRequestAnsPacket.ResultList[i];
			switch (packetBase.PacketId)
			{
			case 3717:
				PcDevelopSkillLevelAnsPacket(packetBase);
				break;
			case 2839:
				NpcDevelopSkillLevelAnsPacket(packetBase);
				break;
			case 3724:
				DetermineSkillLevelAnsPacketHandler(packetBase);
				break;
			case 2843:
				NpcDetermineSkillLevelAnsPacket(packetBase);
				break;
			}
		}
	}

	private void DetermineSkillLevelAnsPacketHandler(PacketBase recvedPacket)
	{
		GCDetermineSkillLevelAnsPacket gCDetermineSkillLevelAnsPacket = recvedPacket as GCDetermineSkillLevelAnsPacket;
		// Only error code 0 leads to the cutscene. Other codes are ignored here.
		if (gCDetermineSkillLevelAnsPacket.ErrorCode == 0)
		{
			ShowSkillLevelUpCutScene();
		}
	}

	private void NpcDetermineSkillLevelAnsPacket(PacketBase recvedPacket)
	{
		GCNpcDetermineSkillLevelAnsPacket gCNpcDetermineSkillLevelAnsPacket = recvedPacket as GCNpcDetermineSkillLevelAnsPacket;
		if (gCNpcDetermineSkillLevelAnsPacket.ErrorCode == 0)
		{
			ShowSkillLevelUpCutScene();
		}
	}

	private void PcDevelopSkillLevelAnsPacket(PacketBase recvedPacket)
	{
		GCPcDevelopSkillLevelAnsPacket gCPcDevelopSkillLevelAnsPacket = recvedPacket as GCPcDevelopSkillLevelAnsPacket;
		if (gCPcDevelopSkillLevelAnsPacket.ErrorCode == 0)
		{
			ShowSkillLevelUpCutScene();
		}
	}

	private void NpcDevelopSkillLevelAnsPacket(PacketBase recvedPacket)
	{
		GCNpcDevelopSkillLevelAnsPacket gCNpcDevelopSkillLevelAnsPacket = recvedPacket as GCNpcDevelopSkillLevelAnsPacket;
		if (gCNpcDevelopSkillLevelAnsPacket.ErrorCode == 0)
		{
			ShowSkillLevelUpCutScene();
		}
	}

	private void ShowSkillLevelUpCutScene()
	{
		// Replaces the target with the class's entry for the same SkillId, so later previews start
		// from that object. If no entry matches, the old object is kept.
		SkillData skillData = mTargetSkillData;
		for (int i = 0; i < mClassData.SkillDatas.Length; i++)
		{
			if (mTargetSkillData.SkillId == mClassData.SkillDatas[i].SkillId)
			{
				skillData = mClassData.SkillDatas[i];
				mTargetSkillData = skillData;
			}
		}
		CutSceneSkillLevelUp.CutSceneData cutSceneData = new CutSceneSkillLevelUp.CutSceneData(skillData, false, mClassData, mShowFeedItemList);
		cutSceneData.SetContinuousCutSceneImmedeately(true);
		NotifyMgr.Instance.AddNotifyData(cutSceneData);
		// PostCutScene() only creates the iterator here. Its body runs when the queued item
		// enumerates it, after the level-up cutscene, because this item has the last cutscene
		// priority.
		CutSceneBaseData cutSceneBaseData = new CutSceneBaseData(PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
		NotifyMgr.Instance.AddNotifyData(cutSceneBaseData);
		NotifyMgr.Instance.UpdateImmedeately();
	}

	private IEnumerator PostCutScene()
	{
		// Re-clones the preview copy from the updated target so the next preview starts from the
		// new level.
		mExpectSkillData = mTargetSkillData.Clone() as SkillData;
		PageCharacterInfo page = M2.UI.GetPage(UIPageKind.Page_CharacterInfo) as PageCharacterInfo;
		if (page != null)
		{
			page.CharacterContentsInfo.CharacterSkillContent.RefreshUI(false, false, mTargetSkillData);
		}
		yield return null;
	}

	private void UpdateCharSkillLevelUPIndicator()
	{
		// Cleared first, so the badge stays off when no class is loaded. Only the level-up-enabled
		// list decides the badge: the PC list for PC classes, the NPC list for NPCs.
		GoodsSkillPoint.SetIndicator(false);
		if (mClassData != null)
		{
			bool flag = false;
			if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
			{
				KeyValuePair<long, int> keyPair = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
				flag = IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.IsCheckList(keyPair);
			}
			else if (mClassData.ClassEnum == BaseClassEnum.NPC)
			{
				KeyValuePair<long, int> keyPair2 = new KeyValuePair<long, int>(mClassData.DbId, (int)mTargetSkillData.SkillId);
				flag = IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.IsCheckList(keyPair2);
			}
			GoodsSkillPoint.SetIndicator(flag);
		}
	}
}
