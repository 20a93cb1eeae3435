/*
 * Guide page that shows one button per row of the Defeat_Guide table, in INDEX order, for power-up
 * contents the player has unlocked. Confirming a guide sends the player to the matching screen.
 * Rows are loaded once into PowerUpGuideData and matched to buttons by position on every enable.
 * Each row's NAME picks a CHAR_POWER_UP_TYPE, which drives both the unlock check and the page
 * ConfirmAction opens. Closing the page outside the tutorial feeds the shop condition
 * accumulators.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

public class PageCharPowerUpGuide : PageViewWithPageWindow
{
	/// <summary>
	/// Table NAME text is converted to these members. Rows whose NAME matches no member become
	/// NONE, which is never enabled and opens nothing.
	/// </summary>
	public enum CHAR_POWER_UP_TYPE
	{
		NONE = 0,
		DEVA_LEVELUP,
		ITEM_EQUIP,
		NPC_LEVELUP,
		ITEM_LEVELUP,
		ITEM_GRADEUP,
		ITEM_COMPOSE,
		DEVA_SKILL_UP,
		NPC_SKILL_UP,
		SHOP,
	}

	public UIGrid Grid;
	public UICharPowerUpGuideButton[] GuideButtons;

	private List<PowerUpGuideData> GuideDataList = new List<PowerUpGuideData>();

	public override UIPageKind GetPageKind() { return UIPageKind.Page_CharPowerUpGuide; }

	public override void OnPreEnable()
	{
		base.OnPreEnable();

		Initialze();
	}

	public override void OnChangePage(UIPageKind pageView)
	{
		// Refreshes indicators only when this page is the top additive page, and only on visible
		// buttons.
		if (M2.UI.GetCurrentAdditivePageKind() != GetPageKind())
			return;

		for (int i = 0; i < GuideButtons.Length; i++)
		{
			if (GuideButtons[i].gameObject.activeSelf)
				GuideButtons[i].UpdateIndicator();
		}
	}

	public override void OnPostDisable()
	{
		if (!GameManager.Instance.TutorialSystem.CheckTutorial())
		{
			// A battle result that did not end by giving up reserves a CHARACTER_CLICK count
			// before the accumulated shop conditions are opened. During the tutorial neither step
			// happens.
			if (GBattleZoneHelper.BattleResultData != null && GBattleZoneHelper.BattleResultData.FinishReason != StageFinishReason.GIVEUP)
			{
				Player.Instance.ReserveShopCondAccumulate(AccumulateType.CHARACTER_CLICK);
			}

			Player.Instance.OpenShopCondAccumulate();
		}
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate(GameObject obj)
			{
				M2.UI.PopAdditivePage(GetPageKind());
			};
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_TITLE, StringType.UI, true);
		}
	}

	public void Initialze()
	{
		#region data word
		// The table is read only on the first enable; the sorted list is reused afterwards.
		if (GuideDataList.Count <= 0)
		{
			var dataArray = M2TableDB.Defeat_Guide.Rows;

			for (int i = 0; i < dataArray.Length; ++i)
			{
				GuideDataList.Add(new PowerUpGuideData(dataArray[i]));
			}
			GuideDataList.Sort(GuideSort);
		}
		#endregion data word

		for (int i = 0; i < GuideButtons.Length; i++)
		{
			// Button i shows sorted entry i. A locked or missing entry hides its button instead of
			// passing the slot to the next entry, and the grid then repositions the visible
			// buttons.
			if (i >= GuideDataList.Count || !IsPowerUpEnable(GuideDataList[i].GetGuideType()))
			{
				GuideButtons[i].SafeSetActive(false);
			}
			else
			{
				GuideButtons[i].SafeSetActive(true);
				GuideButtons[i].SetType(GuideDataList[i]);
			}
		}

		Grid.RepositionImmediately();
	}

	/// <summary>
	/// endline 컨텐츠 사용가능 체크
	/// </summary>
	bool IsPowerUpEnable(CHAR_POWER_UP_TYPE type)
	{
		bool result = false;

		// DEVA_LEVELUP, ITEM_EQUIP and SHOP are always on, and the two skill types share the
		// SKILL_LEVELUP lock. NONE falls through to false.
		switch (type)
		{
			case CHAR_POWER_UP_TYPE.DEVA_LEVELUP:
			case CHAR_POWER_UP_TYPE.ITEM_EQUIP:		// 데바 아이템 장착 - 데바 장착 무료 개방
			        result = true;
				break;
			case CHAR_POWER_UP_TYPE.NPC_LEVELUP: // NPC 강화
				result = GContentLockHelper.GetContentsLockType(ContentsLock.HELPER_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
			break;
			case CHAR_POWER_UP_TYPE.ITEM_LEVELUP: // 아이템 강화
				result = GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
			break;
			case CHAR_POWER_UP_TYPE.ITEM_GRADEUP: // 아이템 각성
				result = GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_GRADEUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
			break;
			case CHAR_POWER_UP_TYPE.ITEM_COMPOSE: // 아이템 합성
				result = GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_COMPOSE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
			break;
			case CHAR_POWER_UP_TYPE.DEVA_SKILL_UP:	// 데바 스킬 강화
			case CHAR_POWER_UP_TYPE.NPC_SKILL_UP:	// NPC 스킬 강화
				result = GContentLockHelper.GetContentsLockType(ContentsLock.SKILL_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
			break;
			case CHAR_POWER_UP_TYPE.SHOP:
				result = true;
			break;

		}

		return result;
	}

	int GuideSort(PowerUpGuideData x, PowerUpGuideData y)
	{
		// Sorts by ascending Index; equal indexes compare as 0.
		if (x.Index < y.Index)
			return -1;
		else if (x.Index > y.Index)
			return 1;

		return 0;
	}

	public class PowerUpGuideData
	{
		public int Index;
		CHAR_POWER_UP_TYPE mType;
		int mRequireStageId;
		Defeat_Guide_Data mTableData;

		public PowerUpGuideData(Defeat_Guide_Data data)
		{
			mTableData = data;

			// REQUIRE_STAGE is a stage name resolved to its ID. A blank or zero value leaves the
			// ID at 0, which IsEnable treats as no requirement.
			mType = M2EnumHelper.ToEnumFast<CHAR_POWER_UP_TYPE>(data.NAME, CHAR_POWER_UP_TYPE.NONE);
			Index = (int)data.INDEX;
			if (!data.REQUIRE_STAGE.IsNullOrEmtpyOrZero())
				mRequireStageId = (int)M2TableDB.Stage.GetDataByNAME(data.REQUIRE_STAGE).ID;
		}

		public CHAR_POWER_UP_TYPE GetGuideType() { return mType; }

		public bool IsEnable()
		{
			if (mRequireStageId <= 0)
				return true;
			return Player.Instance.IsClearStage(mRequireStageId);
		}

		public void ConfirmPowerUpGuide()
		{
			// With no guide text the action runs at once. Otherwise a one-button dialog shows the
			// text and the action runs on confirm.
			if (mTableData.GUIDE_STRING.IsNullOrEmtpyOrZero())
			{
				ConfirmAction();
			}
			else
			{
				SystemDialogData popupData = new SystemDialogData(M2Util.OutputString(mTableData.GUIDE_STRING, StringType.NORMAL),
					DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, (obj) =>
						{
							ConfirmAction();
						}, null);
				NotifyMgr.Instance.AddNotifyData(popupData);
			}
		}

		public void ConfirmAction()
		{
			// ITEM_EQUIP, NPC_LEVELUP and both skill types open character select, and DEVA_LEVELUP
			// loads the world map at SpotRoot. NONE does nothing.
			switch (mType)
			{
				case CHAR_POWER_UP_TYPE.ITEM_EQUIP:
					M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
					break;
				case CHAR_POWER_UP_TYPE.DEVA_LEVELUP:
					WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
				break;
				case CHAR_POWER_UP_TYPE.ITEM_LEVELUP:
					M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, new PageItemDevelop.PageData(PageItemDevelop.TabType.LEVELUP_TAB, 0));
				break;
				case CHAR_POWER_UP_TYPE.ITEM_COMPOSE:
					M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, new PageItemDevelop.PageData(PageItemDevelop.TabType.COMPOSE_TAB, 0));
				break;
				case CHAR_POWER_UP_TYPE.NPC_LEVELUP:
				case CHAR_POWER_UP_TYPE.DEVA_SKILL_UP:
				case CHAR_POWER_UP_TYPE.NPC_SKILL_UP:
					M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
				break;
				case CHAR_POWER_UP_TYPE.ITEM_GRADEUP:
					M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, new PageItemDevelop.PageData(PageItemDevelop.TabType.GRADEUP_TAB, 0));
				break;
				case CHAR_POWER_UP_TYPE.SHOP:
					M2.UI.PushAdditivePage(UIPageKind.Page_CashShop);
				break;

			}
		}
	}
}
